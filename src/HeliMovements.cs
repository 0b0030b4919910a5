/*
 * Flies toward one target transform chosen at random, and picks another each time it collides with
 * an object tagged PatrolPoint.
 */
using UnityEngine;

public class HeliMovements : MonoBehaviour {

	private Transform myTransform;
	public Transform[] target;
	public float moveSpeed;
	public float rotationSpeed;
	public float runningSpeedFactor;
	public bool patrolChange;
	public int routeDecision;
	// Use this for initialization
	void Start () {
		patrolChange = true;
		myTransform = gameObject.transform;
		routeDecision = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		Debug.Log(target.Length);
		if(patrolChange)
		{
			patrolChange = false;	
			int num = Random.Range(0,target.Length);
			if(routeDecision!=num)
			{
				routeDecision = num;
			}
			else{
				// A repeated roll moves to the next index, so the route always changes when there
				// are two or more targets: with three targets, current 2 and a roll of 2, it
				// becomes 0.
				routeDecision = (num+1)%target.Length;
			}
		}
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(target[routeDecision].position-myTransform.position),rotationSpeed*Time.deltaTime);	
			myTransform.position += myTransform.forward*moveSpeed *runningSpeedFactor* Time.deltaTime;
	}
	
	void OnCollisionEnter (Collision other)
	{
		if(other.gameObject.tag == "PatrolPoint")
		{
			patrolChange = true;
		}
	}
}
