using UnityEngine;

/// <summary>
/// Has no effect: Update only calls istrue, whose body is empty.
/// </summary>
public class ShowPlayerHealth : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
				istrue ();
		}
	
		void istrue ()
		{
				

		}
}
