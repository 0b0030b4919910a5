using UnityEngine;

public class colliderscript : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void OnCollisionEnter (Collision other)
		{
				// Logs every collision; the Rocket tag check only adds a second log.
				Debug.Log ("Heli Going Down");
				if (other.collider.tag == "Rocket") {
						Debug.Log ("Heli Going Down in collision");

				}
		}

}
