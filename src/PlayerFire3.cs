/*
 * Only OnGUI does work. On each GUI pass it applies gameCleardSkin and, while zombieCollection
 * still has any CapsuleCollider among its children, sets the static isLevel2. Start clears
 * isLevel2 and goToNext.
 */
using UnityEngine;

using System.Xml.Serialization;

public class PlayerFire3 : MonoBehaviour
{
		public GameObject zombieCollection;
		public Texture levelClear;
		public Texture restart;
		public Texture menu;
		public Texture next;
		public Texture LevelBreak;
		public int zombieCollectionActive;
		public static bool isLevel2;
		public static bool isLevel2Cleared = false;
		public static bool goToNext;
		
		public GUISkin gameCleardSkin;
		
		public FPSInputController fpsInput;
		public FPSController fpsController;
		public FPSInputController fpsInputController;
		public GunHanddle gunHandle;
		private float SW = Screen.width;
		private float SH = Screen.height;
		// Use this for initialization
	void Start ()
		{
				goToNext = false;
				isLevel2 = false;
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void OnGUI ()
		{
				GUI.skin = gameCleardSkin;
		
				// This overload skips inactive children, so deactivated colliders count as gone;
				// once none are left, isLevel2 keeps whatever value it had.
				if (zombieCollection.GetComponentsInChildren (typeof(CapsuleCollider)).Length == 0) {

						return;
				}
		
				isLevel2 = true;
		}
}
