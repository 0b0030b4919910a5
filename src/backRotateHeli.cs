using UnityEngine;

public class backRotateHeli : MonoBehaviour
{

		public HeliDestroy heliD;
		private float toZero = 10000;

		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (heliD.heliHit) {
			
						// After a hit, spin speed decays toward zero, roughly halving each second
						// at 60 fps.
						toZero = Mathf.Lerp (toZero, 0, 0.7f * Time.deltaTime);
						transform.Rotate (Vector3.right, toZero * Time.deltaTime);
				} else {
						transform.Rotate (Vector3.right, 10000 * Time.deltaTime);
				}
		}


}
