/*
 * Runs a ranged marine that walks to an assigned destPoint, then holds position and fires at the
 * object named Player. Update may set timeScale to 0 and GamePlay.in_health once, when a reward
 * video is available at health 499 to 500. It stops everything while a dying animation plays. Only
 * while playerForDist is within zombieActivationDistance of zombieForDist does it move toward
 * destPoint or call Attack there; outside that radius the body is frozen. Attack turns to the
 * player, reshapes the model's collider, raycasts from fire for damage and schedules Spark.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MarineTroopHitDownToRun2 : MonoBehaviour {
	public Transform player;
	public AnimationClip ReloadAnim;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;
	public AnimationClip StandToSquadAnim;
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	
	public Transform model;
	private Transform _me;
	public Transform zombieForDist;
	public Transform playerForDist;
	private float tempspeed;
	public float localSpeed=3;
	bool isZombieHit;
	bool isZombieRun;
	public static bool isZombieHitPlayer =false;
	public bool isDrawBloodTexture;
	public static bool isEnemyHitDown;
	bool isEnemyReloadComplete;
	float time;
	float alpha;
	public float attackDist = 5.0f;
	public int zombieActivationDistance = 30;
	public GameObject flame;
	public Transform flamePos;
	public float reloadDistance = 5.0f;
	public Transform destPoint;
	public Transform fire;
	public Transform[] AttackingPoints;
	private float damage = 0.5f;
	private int attackPoint;
	// Use this for initialization
	void Start () {
		// Integer Random.Range gives 1 to 5, so index 0 is never chosen, and AttackingPoints needs
		// at least six entries in level indices 3, 4 and 6; in other levels destPoint must already
		// be assigned.
		attackPoint = Random.Range(1,6);
		if(Application.loadedLevel ==3 || Application.loadedLevel ==4 || Application.loadedLevel == 6)
		{
			destPoint = AttackingPoints[attackPoint];
		}
		player = GameObject.Find("Player").transform;
		tempspeed = localSpeed;
		if(!_me) {
			_me = transform;
		}
		model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		model.animation.Stop(attackAnim.name);
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		model.animation[idleAnim.name].wrapMode = WrapMode.Loop;
	}
	void Spark()
	{
		if(GamePlay.playerHealth>0)
		{
			
		GameObject myEffect = Instantiate(flame,flamePos.transform.position,flamePos.transform.rotation)as GameObject;
		Destroy(myEffect,0.001f);
		}
		
	}
	// Update is called once per frame
	void Update () {
		// && evaluates left to right, so the AdCallerObject lookup runs only at health 499 to 500;
		// setting GamePlay.counter to 1 stops this pause from firing again while the counter stays
		// at 1.
		if(GamePlay.playerHealth<=500 && GamePlay.playerHealth >= 499
			&& GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().isRewardVideo()
			&& GamePlay.counter ==0)
		{
			Time.timeScale = 0;
				GamePlay.in_health=true;
				GamePlay.counter = 1;
		}
		
		// Checks this object's own Animation, not model's; returning early keeps a dying marine
		// from moving or attacking.
		if(animation.IsPlaying("Dying_squat") || animation.IsPlaying("Dying_on_back") || animation.IsPlaying("Dying_on_belt") || animation.IsPlaying("MG_Die_on_belt"))
		{
			model.animation.Stop(attackAnim.name);
			model.animation.Stop(StandToSquadAnim.name);
			model.animation.Stop(moveAnim.name);
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			return;
		}
		
		if(Vector3.Distance(playerForDist.position,zombieForDist.position) <= zombieActivationDistance)
		{
			// Distances here are measured to destPoint, not the player, so the marine stops at its
			// post wherever the player is.
			if(Vector3.Distance(_me.position,destPoint.position) > attackDist && !isEnemyHitDown)
			{									
				rigidbody.useGravity = true;		
				if(!model.transform.animation.IsPlaying("hit1")  && !model.transform.animation.IsPlaying("fallBack") && !model.transform.animation.IsPlaying("fallToFace"))
				{
					model.animation.Stop(attackAnim.name);
				localSpeed = tempspeed;
					rigidbody.constraints = RigidbodyConstraints.None;
				isZombieHitPlayer = false;
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(destPoint.position - _me.position), Time.deltaTime * 9);
				_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
				var dir2 = _me.TransformDirection( 0 , 0 , localSpeed );
				rigidbody.MovePosition( new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z)+ dir2 * Time.deltaTime);
				model.animation.Play(moveAnim.name);
				if(!isZombieRun)
				{
					isZombieRun = true;
					Invoke("ZombieRun",2.0f);
				}
			}	
		}
		else if(Vector3.Distance(_me.position,destPoint.position) <= attackDist)
				{
					localSpeed=0;
					Attack();
					rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				}
				else
				{
					model.animation[attackAnim.name].layer = -1;
					localSpeed = tempspeed;
				}
		}
		else{rigidbody.constraints = RigidbodyConstraints.FreezeAll;}
	}
	
	void Attack()
	{
		_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9);
		_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
	    var dir1 = _me.TransformDirection( 0 , 0 , localSpeed );
		rigidbody.MovePosition( new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z)+ dir1 * Time.deltaTime);
		// Direction 1 aligns the model's capsule with its local Y axis, centered at (0, 1, 0.14).
		model.GetComponent<CapsuleCollider>().direction = 1;
		model.GetComponent<CapsuleCollider>().center = new Vector3(0f,1f,0.14f);
		// PlayMode.StopAll stops the other clips, so IsPlaying below is normally true in the same
		// frame.
		model.animation.Play(attackAnim.name,PlayMode.StopAll);
		isZombieRun = false;
		
		if(model.animation.IsPlaying(attackAnim.name))
		{
			// Scheduled on every firing frame, so a flame spawns about 0.09 s after each frame
			// spent attacking.
			Invoke("Spark",0.09f);
			Vector3 fwd =  player.transform.position- fire.transform.position ;
			RaycastHit hit;
			int num = UnityEngine.Random.Range(0,5);
			// The ray is capped at 300 units; beyond that there is no damage or hit sound.
			if(Physics.Raycast(fire.transform.position,fwd,out hit,300.0f))
			{
				if(GamePlay.playerHealth <0)
				{
					model.animation.Stop(attackAnim.name);
					model.animation.Play(idleAnim.name);
				}
					if(hit.collider.tag =="Player" || hit.collider.tag == "MainCamera")
				{
					// Damage is per frame and is skipped while in_health, show_resume or isPause
					// is set; at 60 frames per second Level1 loses 18 health per second, and
					// Level9, 10 and 12 lose 21.
					if(!GamePlay.in_health && !GamePlay.show_resume && !GamePlay.isPause)
					{
					if(Application.loadedLevelName == "Level1")
					{
						GamePlay.playerHealth -= 0.3f;
					}
					if(Application.loadedLevelName == "Level9")
					{
						GamePlay.playerHealth -= 0.35f;
					}
					if(Application.loadedLevelName == "Level10" || Application.loadedLevelName == "Level12")
					{
						GamePlay.playerHealth -= 0.35f;
					}
					}
				}
				
				// One roll in five starts the hit-sound sequence, whichever collider the ray
				// struck.
				if(num==0)
				{
					isZombieHitPlayer =true;
		         Vector3 direction = hit.point - transform.position;
		 		 Vector3 reflected = Vector3.Reflect(direction, hit.normal);
		         Debug.DrawLine(transform.position, hit.point, Color.red);
		         Debug.DrawRay(hit.point, reflected, Color.green);
					if(!isZombieHit)
					{
						isZombieHit = true;
						Invoke("ZombieHitPlayer",1.3f);
					}
					
				}
			}
		}
	}
	
	IEnumerator AttackAnimation()
	{
		animation.CrossFade(StandToSquadAnim.name);
		yield return new WaitForSeconds(0.6f);
		model.animation.Stop(StandToSquadAnim.name);
		animation.CrossFade(attackAnim.name);
		Invoke("Spark",0.09f);
		yield return new WaitForSeconds(animation[attackAnim.name].length);	
	
	}
	
	void SoliderHitPlayer()
	{
		PlayAudioClip(zombieAttack1,transform.position,.7f);
	}
	
	
	
	// Invoked 2 s into a run: the footstep.
	void ZombieRun()
	{
		audio.PlayOneShot(zombieFootStep,1);
	}
	
	// Invoked 1.3 s after a hit marks the player hit; PlayAudioClip lets the next hit queue another.
	void ZombieHitPlayer()
	{
		PlayAudioClip(Random.Range(0,2) == 0 ? playerHit1 : playerHit2,transform.position,.7f);
	}
	
	void ReloadAnimStop()
	{
		isEnemyHitDown = false;
		model.animation.Stop(ReloadAnim.name);
	}
	
	/// <summary>
	/// Plays the clip twice, from a temporary source at position and on this object's own source at
	/// volume 2; clearing isZombieHit lets Attack queue the next hit sound.
	/// </summary>
	void PlayAudioClip (AudioClip clip, Vector3 position, float volume) {
 
      	GameObject go = new GameObject ("One shot audio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.minDistance = 20;
		source.Play();
		
		audio.PlayOneShot(clip,2);

        Destroy (go, clip.length);
		isZombieHit =false;
    }
}
