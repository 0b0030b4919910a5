using UnityEngine;

namespace ChartboostSDK
{
	
	/// <summary>
	/// Progression types for user level with CBProgression type.
	/// </summary>
	
	public enum CBLevelType
	{
		//Highest level reached
		HIGHEST_LEVEL_REACHED = 1,
		//Area reached (i.e., if the levels are 1-3-1, 1-3-2, 1-3-3)
		CURRENT_AREA = 2,
		//Current character level
    	CHARACTER_LEVEL = 3,
		//Other monotonical
		OTHER_SEQUENTIAL = 4,
		//Other non-monotonical (if the user's progress resets for any reason)
		OTHER_NONSEQUENTIAL = 5
	}
}
