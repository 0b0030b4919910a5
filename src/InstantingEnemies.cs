/*
 * Spawns the marine prefab one at a time whenever the PlayerPrefs key "Instantiate" holds 1, and
 * clears the key so each setting yields a single spawn. Level index 2 stops after 6 spawns and
 * index 3 after 14, index 4 has no cap, and other levels spawn nothing.
 */
using UnityEngine;


public class InstantingEnemies : MonoBehaviour {

	public GameObject marine;
	public Transform[] InstantiatingPoints;
	public Status HitBody2;
	private int spawnPoint;
	private int counterEnemy;
	// Use this for initialization
	void Start () {
		HitBody2 = FindObjectOfType(typeof(Status)) as Status;
		// Chosen once, so every spawn in this scene uses the same point; InstantiatingPoints needs
		// at least three entries.
		spawnPoint = UnityEngine.Random.Range(0,3);
		counterEnemy = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevel==2)
		{
			if(counterEnemy<6 && PlayerPrefs.GetInt("Instantiate") ==1)
			{
			
		Instantiate(marine,InstantiatingPoints[spawnPoint].position,InstantiatingPoints[spawnPoint].rotation);
			PlayerPrefs.SetInt("Instantiate",0);
				counterEnemy++;
			}
		}
		else if(Application.loadedLevel==3)
		{
			if(counterEnemy<14  && PlayerPrefs.GetInt("Instantiate") ==1)
			{
			
		Instantiate(marine,InstantiatingPoints[spawnPoint].position,InstantiatingPoints[spawnPoint].rotation);
			PlayerPrefs.SetInt("Instantiate",0);
				counterEnemy++;
			}		
		}
		else if(Application.loadedLevel==4)
		{
			if( PlayerPrefs.GetInt("Instantiate") ==1)
			{
			
		Instantiate(marine,InstantiatingPoints[spawnPoint].position,InstantiatingPoints[spawnPoint].rotation);
			PlayerPrefs.SetInt("Instantiate",0);
				counterEnemy++;
			}		
		}
	}
}
