/*
 * Runs the helicopter's destruction sequence. destroyRalralinHeli switches off
 * HeliActivationAttack, hands the body to gravity and free physics, and starts timed steps. Update
 * spins the wreck for as long as spinning stays set.
 */
using UnityEngine;

/// <summary>
/// Turns a helicopter into a falling, spinning wreck when destroyRalralinHeli is called.
/// </summary>
public class HeliDestroy : MonoBehaviour {
	
	public HeliActivationAttack heliattack;
	private int counter;
	public bool heliHit;
	bool spinning;
	public GameObject fire;
	public GameObject forMaterial;
	public Material newone;
	public GameObject smoke;
	bool onceOnly;
	int counter1 =0;
	private int apachiCount;
	

	void Start () {
		fire.SetActive(false);
		heliHit = false;
		onceOnly = true;
		counter1 =0;
	}
	
	void Update () {
		Debug.Log("Heli moving");
		
		if(spinning)
		{
			Debug.Log("heli Moving");
			// Turns 100 degrees per second about local up and 50 about local right, independent of
			// frame rate.
			transform.Rotate(Vector3.up*100*Time.deltaTime);
			transform.Rotate(Vector3.right*50*Time.deltaTime);
		}
	}
	
	void OnCollisionEnter (Collision other){
		Debug.Log("Heli Going Down");
		if(other.collider.tag == "Rocket")
		{
		}
	}
	
	void Change()
	{
		fire.SetActive(false);
		forMaterial.renderer.material = newone;
		
	}
	void End()
	{
		spinning = false;
	}
	
	void Drags()
	{
		gameObject.rigidbody.angularDrag = 5;		
		gameObject.rigidbody.drag = 5;		
		
	}
	
	public void destroyRalralinHeli()
	{
		heliattack.enabled = false;
	    gameObject.rigidbody.useGravity = true;
		heliHit = true;
		spinning = true;
		fire.SetActive(true);
		smoke.SetActive(true);
		// Change at 5 s hides the fire and swaps the material, End at 6 s stops the spin, and
		// Drags at 8 s slows the fall.
		Invoke("End",6.0f);
		Invoke("Change",5.0f);
		Invoke("Drags",8.0f);
		
		rigidbody.constraints = RigidbodyConstraints.None;
		gameObject.tag = "tower1";
	}	
}
