/*
 * Runs a melee marine that chases the object named Van_Damage_Level_02 and attacks it at close
 * range. Update first walks it toward the player on the terrain. Then, only while playerForDist is
 * within zombieActivationDistance of zombieForDist, it picks one of four actions: a one-time
 * hit-down pause, a chase, an attack or a speed reset. Outside that radius the body is frozen.
 * Attack raycasts at the player for damage and sometimes queues a hit sound, and Invoke callbacks
 * reopen the audio and state gates it closes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MarineTroopHitDownToRun : MonoBehaviour {
	public Transform player;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;
	public AnimationClip jumpPose;
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	
	public Transform model;
	private Transform _me;
	public Transform zombieForDist;
	public Transform playerForDist;
	/// <summary>
	/// Keeps the starting localSpeed so it can be restored after an attack sets localSpeed to 0.
	/// </summary>
	private float tempspeed;
	public float localSpeed;
	bool isZombieHit;
	bool isZombieRun;
	public static bool isZombieHitPlayer =false;
	public bool isDrawBloodTexture;
	/// <summary>
	/// Static, so one marine's hit-down keeps every instance of this class out of the first two
	/// branches below until ReloadAnimStop clears it 2 s later.
	/// </summary>
	public static bool isEnemyHitDown;
	public static bool isAttck;
	public static bool isEnemyAttack;
	/// <summary>
	/// Set once and not cleared in this class, so each marine gets the hit-down pause only on its
	/// first approach.
	/// </summary>
	bool isEnemyReloadComplete;
	float time;
	float alpha;
	public bool attack;
	public float attackDist = 5.0f;
	public int zombieActivationDistance = 60;
	bool checkAudio = true;
	private float damage = 0.5f;
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Van_Damage_Level_02").transform;
		tempspeed = localSpeed;
		if(!_me) {
			_me = transform;
		}
		model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		model.animation[idleAnim.name].wrapMode = WrapMode.Once;
	}
	
	// Update is called once per frame
	void Update () {
		// Resets the time scale every frame, so the level-1 slow motion set below lasts only while
		// the marine stays within attackDist; Invoke delays run on this scaled time.
		Time.timeScale = 1f;
		if(Vector3.Distance(_me.position,player.position) >= attackDist)
		{
			model.animation.Play(moveAnim.name);
			attack = false;
			isAttck  = false;
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9);
    	    _me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
			var dir = _me.TransformDirection( 0 , 0 , localSpeed );
    	    // Takes the height from the active terrain's SampleHeight at the body's position, then
    	    // adds the forward step.
    	    rigidbody.MovePosition(new Vector3(rigidbody.position.x,Terrain.activeTerrain.SampleHeight(rigidbody.position),rigidbody.position.z) + dir * Time.deltaTime);
			model.animation[attackAnim.name].wrapMode = WrapMode.Loop;	
			
		}
		else{
			if(Application.loadedLevel == 1)
			{
				Time.timeScale= 0.2f;
				model.animation.Play(jumpPose.name);
				model.animation.Play(attackAnim.name);
				model.animation.Stop(moveAnim.name);
			}
			if(Application.loadedLevel == 2 || Application.loadedLevel ==4)
			{
				model.animation.Play(attackAnim.name);
				model.animation.Stop(moveAnim.name);
			}

			attack = true;
			
		}
		if(Vector3.Distance(playerForDist.position,zombieForDist.position) <= zombieActivationDistance)
		{
			if(Vector3.Distance(_me.position,player.position) <= attackDist && !isEnemyHitDown && !isEnemyReloadComplete)
			{
			isEnemyHitDown = true;
				model.animation.Stop(attackAnim.name);
				Invoke("ReloadAnimStop",2.0f);
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				rigidbody.useGravity = false;
				isEnemyReloadComplete = true;
			}		
			else if(Vector3.Distance(_me.position,player.position) > attackDist && !isEnemyHitDown)
			{									
				rigidbody.useGravity = false;		
				if(!model.transform.animation.IsPlaying("hit1")  && !model.transform.animation.IsPlaying("fallBack") && !model.transform.animation.IsPlaying("fallToFace"))
				{
					model.animation.Stop(attackAnim.name);
				localSpeed = tempspeed;
					rigidbody.constraints = RigidbodyConstraints.None;
				isZombieHitPlayer = false;
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9);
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
		else if(Vector3.Distance(_me.position,player.position) <= attackDist && !GamePlay.isPause)
				{
					localSpeed=0;
					isAttck = true;
						StartCoroutine(AttackAnimation());
					isEnemyAttack = true;
					// checkAudio lets the attack cry play at most once per 2 s; SoliderHitPlayer
					// reopens it.
					if(checkAudio)
					{
						PlayAudioClip(zombieAttack1,transform.position,1);
						checkAudio = false;
						Invoke("SoliderHitPlayer",2.0f);
					}
					Attack();
					rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				}
				else
				{
					// Reached when out of range during a hit-down, or in range while paused.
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
	    // localSpeed is 0 when Update calls this, so this step only turns the marine to face the
	    // player.
	    var dir1 = _me.TransformDirection( 0 , 0 , localSpeed );
		rigidbody.MovePosition( new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z)+ dir1 * Time.deltaTime);
		isZombieRun = false;
		
		if(model.animation.IsPlaying(attackAnim.name))
		{
			
			Vector3 fwd =  player.transform.position- transform.position;
			RaycastHit hit;
			int num = UnityEngine.Random.Range(0,5);
			if(Physics.Raycast(transform.position,fwd,out hit))
			{
				// Damage is per frame: at 60 frames per second, while the ray reaches the player,
				// level 1 costs 720 health per second and level 2 costs 6.
				if(hit.collider.tag =="Player" || hit.collider.tag == "Player1")
				{
					if(Application.loadedLevel == 1)
					{
						GamePlay.playerHealth -= 12;
					}
					if(Application.loadedLevel == 2)
					{
			GamePlay.playerHealth -= 0.1f;
						Debug.Log(GamePlay.playerHealth);
					}
				}
				
				// One roll in five (0 out of 0 to 4) starts the hit sequence, whichever collider
				// the ray struck, not only the player.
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
		animation.CrossFade(attackAnim.name);
		yield return new WaitForSeconds(animation[attackAnim.name].length);	
	
	}
	IEnumerator delaySound()
	{
		
		yield return new WaitForSeconds(3.0f);
		
		
	}
	
	void SoliderHitPlayer()
	{
		checkAudio = true;
		print("invoke called");
	}
	
	// Invoked 2 s into a run: the footstep.
	void ZombieRun()
	{
		audio.PlayOneShot(zombieFootStep,1);
	}
	
	// Invoked 1.3 s after a hit marks the player hit; PlayAudioClip lets the next hit queue another.
	void ZombieHitPlayer()
	{
		PlayAudioClip(UnityEngine.Random.Range(0,2) == 0 ? playerHit1 : playerHit2,transform.position,1);
	}
	
	void ReloadAnimStop()
	{
		isEnemyHitDown = false;
	}
	
	void PlayAudioClip (AudioClip clip, Vector3 position, float volume) {
 
        // Plays the clip from a temporary object at position, at full volume up to 20 units, and
        // once more on this object's own source at volume 2; the temporary object is destroyed
        // when the clip ends.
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
