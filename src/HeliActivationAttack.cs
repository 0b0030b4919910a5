/*
 * Drives an attacking helicopter toward the object tagged Player, then circles and fires once
 * inside attackDistance. Beyond that range it flies forward while turning toward the target.
 * Inside it, a raycast from gunEnd decides whether the player is in sight, and a frame counter
 * spaces out the shots. A strafe pattern held in randfor changes every four seconds through an
 * Invoke of ChangeMove. Start must run first, since Update reads the target and the transform that
 * it caches.
 */
using UnityEngine;

public class HeliActivationAttack : MonoBehaviour {
	private HeliMovements helimove;
	private Transform myTransform;
	private Transform target;
	public Transform gunEnd;
	public Transform MuzzlePos;
	/// <summary>
	/// Multiplies the gun-to-player vector without normalizing it, so the force grows with
	/// distance: a player 30 units away gets 30 × 16000 = 480000.
	/// </summary>
	public int bulletSpeed=16000;
	public GameObject Muzzle;
	private RaycastHit hit;	
	public Rigidbody bullet;
	public float runningSpeedFactor;
	public float rotationSpeed;
	public float moveSpeed;
	private bool once = true;
	public int apartDistance;
	private Rigidbody clone;
	public GamePlay agent;
	/// <summary>
	/// Counts frames spent inside attackDistance. A shot needs at least 20, and the reset to 0
	/// after each sighted shot makes about 20 frames the firing interval.
	/// </summary>
	private int counter;
	public int attackDistance;
	public int randfor;
	public static bool isDrawBloodTexture1 = false;
	void Start ()
	{
		agent = FindObjectOfType(typeof(GamePlay)) as GamePlay;
		target = GameObject.FindWithTag("Player").transform;
		myTransform = gameObject.transform;
		
	}
	
	void Update () 
	{
		float distance = Vector3.Distance(target.position,myTransform.position);
		// At exactly attackDistance neither block runs, so the helicopter neither moves nor fires
		// that frame.
		if(distance>attackDistance)
		{
			myTransform.position += myTransform.forward*moveSpeed *runningSpeedFactor* Time.deltaTime;
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(target.position-myTransform.position),rotationSpeed*Time.deltaTime);
		}

		if(distance<attackDistance)
		{
			Vector3 fwd = target.transform.position-gunEnd.transform.position;
			// The empty body is intended: the call only fills hit, which the tag check below
			// reads; a miss leaves hit empty, with no transform.
			if(Physics.Raycast(gunEnd.transform.position,fwd,out hit,500))
			{
				
			}
			
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(target.position-myTransform.position),rotationSpeed*Time.deltaTime);
			if(hit.transform != null && hit.transform.tag == "Player" && counter>=20)
			{
							
				if(Application.loadedLevelName=="Level6" && !GamePlay.isPause)
				{
					GamePlay.playerHealth -= 5;
				}
				if(Application.loadedLevelName=="Level7" && !GamePlay.isPause)
				{
					GamePlay.playerHealth -= 5;
				}
				// The damage above still applies once counter has climbed past 39, for example
				// after many frames without sight; only the bullet and flash are skipped then.
				if(counter<40){
					clone = Instantiate(bullet, MuzzlePos.position, MuzzlePos.rotation) as Rigidbody;
					clone.AddForce(fwd*bulletSpeed);
					GameObject fireMuzzle = Instantiate(Muzzle,MuzzlePos.transform.position,MuzzlePos.transform.rotation) as GameObject;
					Destroy(fireMuzzle,.1f);
					isDrawBloodTexture1 = true;	
				}
					counter=0;
				
			}
			if(distance>apartDistance)
			{
				myTransform.position += myTransform.forward*moveSpeed *runningSpeedFactor* Time.deltaTime;
			}
			else{
				// Strafe patterns: 0 goes right and, between 50 and 200 units, forward; 1 goes
				// left and back; 2 goes right and back; any other value goes left and forward.
				if(randfor==0)
				{	
				
					myTransform.position += myTransform.right*moveSpeed *runningSpeedFactor* Time.deltaTime;
					if(distance>50 && distance<200)
					{
						myTransform.position += myTransform.forward*moveSpeed *runningSpeedFactor* Time.deltaTime;
					}
				}
				else if(randfor==1)
			{
				
					myTransform.position -= myTransform.right*moveSpeed *runningSpeedFactor* Time.deltaTime;
					if(distance>50 && distance<200)
					{
						myTransform.position -= myTransform.forward*moveSpeed *runningSpeedFactor* Time.deltaTime;
					}
				}
				
				else if(randfor ==2)
					{
					
					myTransform.position += myTransform.right*moveSpeed *runningSpeedFactor* Time.deltaTime;
					if(distance>50 && distance<200)
					{
						myTransform.position -= myTransform.forward*moveSpeed *runningSpeedFactor* Time.deltaTime;
					}
				}
				else {
					
					myTransform.position -= myTransform.right*moveSpeed *runningSpeedFactor* Time.deltaTime;
					if(distance>50 && distance<200)
					{
						myTransform.position += myTransform.forward*moveSpeed *runningSpeedFactor* Time.deltaTime;
					}
				}
				// once keeps a single ChangeMove pending, so the pattern changes at most every 4
				// seconds while the helicopter stays inside apartDistance.
				if(once)
				{
					once = false;
					Invoke("ChangeMove",4.0f);
				}
			}
			counter++;
		}	
	}

	void ChangeMove()
	{
		randfor = Random.Range(0,4);
		once = true;
	}
}
