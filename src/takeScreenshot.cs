using UnityEngine;

public class takeScreenshot : MonoBehaviour
{
		// Use this for initialization
		int i;

		void  Start ()
		{
	
		}
	
		// Update is called once per frame
		void  Update ()
		{
				// Holding F saves a file each frame, at twice the screen resolution.
				if (Input.GetKey (KeyCode.F)) {
						i++;
						Application.CaptureScreenshot ("Screenshot" + i + ".png",2);
				}
		}
}
