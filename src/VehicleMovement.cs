using UnityEngine;

public class VehicleMovement : MonoBehaviour
{
		// Use this for initialization
		public float timing;

		public GameObject vehicle;


		float ini;
		public GameObject wheels;
		void Start ()
		{
				ini = 0;
		}
	
		// Update is called once per frame
		void Update ()
		{
				// timing counts down in seconds; the vehicle moves 10 units a second while it is
				// positive.
				timing -= Time.deltaTime;
				if (timing > 0) {
						if (vehicle) {
								vehicle.transform.Translate (0f, 0f, Time.deltaTime * 10f);
						}
						if (wheels) {
								wheels.transform.Rotate (Time.deltaTime * 10, 0f, 0f);
						}
				}
		}
}
