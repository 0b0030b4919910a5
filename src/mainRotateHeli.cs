using UnityEngine;

public class mainRotateHeli : MonoBehaviour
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
			
						toZero = Mathf.Lerp (toZero, 0, 0.7f * Time.deltaTime);
						// After a hit, spin speed decays toward zero, roughly halving each second
						// at 60 fps.
						transform.Rotate (Vector3.forward, toZero * Time.deltaTime);
				} else {
						transform.Rotate (Vector3.forward, 10000 * Time.deltaTime);
				}
		}
}
