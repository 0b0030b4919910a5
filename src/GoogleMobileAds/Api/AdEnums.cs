namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender enum.
    /// </summary>
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    };
	
	/// <summary>
	/// Ad custom company
	/// </summary>
	public enum AdCompany
	{
		/// <summary>
		/// Values start at 1, so a default 0 matches no AdCompany member.
		/// </summary>
		Admob = 1,
		HeyzapInter = 2,
		Chartboost = 3,
		HeyzapVid = 4,
		UnityVid = 5,
		ChartboostReward = 6,
		HeyzapReward = 7,
	};
	
	/// <summary>
	/// Ad position
	/// </summary>
	public enum AdPosition
	{
		Top		= 0,
		Bottom	= 1,
		TopLeft	= 2,
		TopRight= 3,
		BottomLeft= 4,
		BottomRight= 5,
	};
}
