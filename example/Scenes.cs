using System.Linq;
using UnityEngine;

/// <summary>
/// The game's scenes in build order, each built with its objects and scripts wired the way their
/// fields and Find calls need. Art is a blank placeholder with a name.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Host.AddScene ("Splash", Splash);
		Host.AddScene ("Menu", Menu);
		Host.AddScene ("Level1", Level1);
		Host.AddScene ("Level9", () => AttackPointLevel (14));
		Host.AddScene ("Level10", () => AttackPointLevel (16));
		Host.AddScene ("Level12", Level12);
	}

	static void Splash ()
	{
		Make ("Splash", Vector3.zero).AddComponent<splashscript> ().TaptoCon = new Texture { name = "TaptoCon" };
		Make ("AdCallerObject", Vector3.zero).AddComponent<AdCallerScript> ();
		Make ("GoogleAnalyticsV3", Vector3.zero).AddComponent<GoogleAnalyticsV3> ();
	}

	static void Menu ()
	{
		GameObject manager = Make ("MenuManager", Vector3.zero);
		AudioSource music = manager.AddComponent<AudioSource> ();
		music.clip = new AudioClip { name = "MenuMusic" };
		MenuManager menu = manager.AddComponent<MenuManager> ();
		menu.music = music;
		menu.guiSkin = Skin (Enumerable.Range (0, 28).Select (i => "Unused" + i).ToArray ());
		string[] styles = { "Play", "Store", "Label", "Title", "Quit", "Cancel", "MusicOff", "MusicOn", "Back", "Level1", "Level2", "Level3", "Level4", "Start" };
		int[] at = { 1, 4, 5, 6, 9, 10, 13, 14, 21, 22, 23, 24, 25, 27 };
		for (int i = 0; i < at.Length; i++)
			menu.guiSkin.customStyles [at [i]].name = styles [i];
		menu.play = new GUIStyle { name = "Logo" };
		menu.p = new Texture { name = "Logo" };
		menu.BG = new Texture { name = "MenuBackground" };
		menu.locked = new Texture { name = "Locked" };
	}

	// Level1 holds every script that has a job: both soldiers, the spawner, both helicopters and
	// the van that the charging soldier runs at.
	static void Level1 ()
	{
		Transform player = Level ();
		Transform zombies = Make ("Zombies", Vector3.zero).transform;
		GameObject fire = Make ("PlayerFire", Vector3.zero);
		PlayerFire3 playerFire = fire.AddComponent<PlayerFire3> ();
		playerFire.zombieCollection = zombies.gameObject;
		playerFire.gameCleardSkin = Skin ();

		GameObject van = Make ("Van_Damage_Level_02", new Vector3 (0, 0, -40), "Player1");
		van.AddComponent<Collider> ().radius = 2;
		VehicleMovement drive = Make ("VanDriver", Vector3.zero).AddComponent<VehicleMovement> ();
		drive.vehicle = van;
		drive.wheels = Make ("Wheels", new Vector3 (0, 0.5f, -40), parent: van.transform);
		drive.timing = 2;

		GameObject charger = Make ("Marine", new Vector3 (15, 0, -45), "Enemy", zombies);
		charger.AddComponent<Rigidbody> ().useGravity = false;
		charger.AddComponent<CapsuleCollider> ();
		charger.AddComponent<AudioSource> ();
		MarineTroopHitDownToRun run = charger.AddComponent<MarineTroopHitDownToRun> ();
		run.moveAnim = Clip (charger, "run");
		run.attackAnim = Clip (charger, "attack");
		run.idleAnim = Clip (charger, "idle");
		run.jumpPose = Clip (charger, "jump");
		run.zombieFootStep = new AudioClip { name = "footstep" };
		run.zombieAttack1 = new AudioClip { name = "attack1" };
		run.playerHit1 = new AudioClip { name = "playerHit1" };
		run.playerHit2 = new AudioClip { name = "playerHit2" };
		run.model = run.zombieForDist = charger.transform;
		run.playerForDist = van.transform;
		run.localSpeed = 3;

		Transform point = Make ("AttackPoint", new Vector3 (8, 0, 14)).transform;
		Soldier (new Vector3 (15, 0, 20), player, zombies).destPoint = point;
		Spawner (player, point, null);

		HeliAttack (player);
		Transform[] patrol = { Make ("PatrolPoint", new Vector3 (60, 40, 0), "PatrolPoint").transform, Make ("PatrolPoint", new Vector3 (-60, 40, 0), "PatrolPoint").transform, Make ("PatrolPoint", new Vector3 (0, 40, 60), "PatrolPoint").transform };
		foreach (Transform p in patrol)
			p.gameObject.AddComponent<Collider> ().radius = 2;
		GameObject patrolHeli = Make ("PatrolHeli", new Vector3 (0, 40, -60));
		patrolHeli.AddComponent<Collider> ().radius = 2;
		HeliMovements moves = patrolHeli.AddComponent<HeliMovements> ();
		moves.target = patrol;
		moves.moveSpeed = 5;
		moves.runningSpeedFactor = 2;
		moves.rotationSpeed = 2;
	}

	// Level9 and Level10: the soldiers take one of the six attack points; the spawner caps by scene.
	static void AttackPointLevel (float distance)
	{
		Transform player = Level ();
		Transform[] points = Enumerable.Range (0, 6).Select (i => Make ("AttackPoint", Quaternion.Euler (0, i * 60, 0) * new Vector3 (0, 0, distance / 2)).transform).ToArray ();
		Soldier (new Vector3 (distance, 0, distance), player, null).AttackingPoints = points;
		Spawner (player, null, points);
	}

	static void Level12 ()
	{
		Transform player = Level ();
		Soldier (new Vector3 (-20, 0, 20), player, null).destPoint = Make ("AttackPoint", new Vector3 (-8, 0, 10)).transform;
	}

	// What every level holds: the ground, the player with its controllers, gun and radar, the
	// level state and the cleared panel.
	static Transform Level ()
	{
		Make ("Terrain", Vector3.zero).AddComponent<Terrain> ();
		GameObject player = Make ("Player", Vector3.zero, "Player");
		player.AddComponent<CapsuleCollider> ();
		player.AddComponent<takeScreenshot> ();
		enimieslength level = Make ("LevelManager", Vector3.zero).AddComponent<enimieslength> ();
		level.fpsController = player.AddComponent<FPSController> ();
		level.fpsInputController = player.AddComponent<FPSInputController> ();
		level.gunHandle = player.AddComponent<GunHanddle> ();
		level.radar = player.AddComponent<RadarSystem> ();
		level.guiSkin2 = Skin ("Next", "Menu", "Restart");
		level.levelCleared = new Texture { name = "LevelCleared" };
		Make ("GamePlay", Vector3.zero).AddComponent<GamePlay> ().guiSkin = Skin ("WatchVideo", "NoThanks");
		Make ("Status", Vector3.zero).AddComponent<Status> ();
		return player.transform;
	}

	// A soldier that runs to an attack point and fires at the player.
	static MarineTroopHitDownToRun2 Soldier (Vector3 at, Transform player, Transform parent)
	{
		GameObject soldier = Make ("Marine", at, "Enemy", parent);
		soldier.AddComponent<Rigidbody> ();
		soldier.AddComponent<CapsuleCollider> ();
		soldier.AddComponent<AudioSource> ();
		MarineTroopHitDownToRun2 marine = soldier.AddComponent<MarineTroopHitDownToRun2> ();
		marine.moveAnim = Clip (soldier, "run");
		marine.attackAnim = Clip (soldier, "fire");
		marine.idleAnim = Clip (soldier, "idle");
		marine.StandToSquadAnim = Clip (soldier, "squat");
		marine.ReloadAnim = Clip (soldier, "reload");
		Clip (soldier, "Dying_squat");
		soldier.GetComponent<Animation> () ["Dying_squat"].wrapMode = WrapMode.ClampForever;
		marine.zombieFootStep = new AudioClip { name = "footstep" };
		marine.zombieAttack1 = new AudioClip { name = "attack1" };
		marine.playerHit1 = new AudioClip { name = "playerHit1" };
		marine.playerHit2 = new AudioClip { name = "playerHit2" };
		marine.model = marine.zombieForDist = soldier.transform;
		marine.playerForDist = player;
		marine.fire = marine.flamePos = Make ("Gun", at + new Vector3 (0, 1.5f, 0), parent: soldier.transform).transform;
		marine.flame = Host.Prefab (Make ("MuzzleFlame", Vector3.zero));
		return marine;
	}

	static void Spawner (Transform player, Transform point, Transform[] points)
	{
		InstantingEnemies spawner = Make ("Spawner", Vector3.zero).AddComponent<InstantingEnemies> ();
		MarineTroopHitDownToRun2 marine = Soldier (Vector3.zero, player, null);
		marine.destPoint = point;
		marine.AttackingPoints = points;
		spawner.marine = Host.Prefab (marine.gameObject);
		spawner.InstantiatingPoints = new[] { new Vector3 (25, 0, 0), new Vector3 (-25, 0, 0), new Vector3 (0, 0, 28) }.Select (p => Make ("SpawnPoint", p).transform).ToArray ();
	}

	// A helicopter that closes in on the player and strafes, with its rotors and its wreck.
	static void HeliAttack (Transform player)
	{
		GameObject heli = Make ("Helicopter", new Vector3 (0, 30, 120));
		heli.transform.rotation = Quaternion.Euler (0, 180, 0);
		Rigidbody body = heli.AddComponent<Rigidbody> ();
		body.useGravity = false;
		heli.AddComponent<Collider> ().radius = 3;
		heli.AddComponent<colliderscript> ();
		HeliActivationAttack attack = heli.AddComponent<HeliActivationAttack> ();
		attack.gunEnd = attack.MuzzlePos = Make ("GunEnd", new Vector3 (0, 29, 116), parent: heli.transform).transform;
		GameObject bullet = Host.Prefab (Make ("Bullet", Vector3.zero));
		attack.bullet = bullet.AddComponent<Rigidbody> ();
		attack.Muzzle = Host.Prefab (Make ("HeliMuzzleFlash", Vector3.zero));
		attack.bulletSpeed = 16000;
		attack.moveSpeed = 5;
		attack.runningSpeedFactor = 2;
		attack.rotationSpeed = 1;
		attack.apartDistance = 40;
		attack.attackDistance = 60;
		HeliDestroy wreck = heli.AddComponent<HeliDestroy> ();
		wreck.heliattack = attack;
		wreck.fire = Make ("HeliFire", heli.transform.position, parent: heli.transform);
		wreck.smoke = Make ("HeliSmoke", heli.transform.position, parent: heli.transform);
		wreck.smoke.SetActive (false);
		wreck.forMaterial = Make ("HeliBody", heli.transform.position, parent: heli.transform);
		wreck.forMaterial.AddComponent<Renderer> ().material = new Material { name = "HeliPaint" };
		wreck.newone = new Material { name = "HeliBurnt" };
		Make ("MainRotor", new Vector3 (0, 32, 120), parent: heli.transform).AddComponent<mainRotateHeli> ().heliD = wreck;
		Make ("BackRotor", new Vector3 (0, 31, 126), parent: heli.transform).AddComponent<backRotateHeli> ().heliD = wreck;
	}

	static GameObject Make (string name, Vector3 at, string tag = "Untagged", Transform parent = null)
	{
		var g = new GameObject (name) { tag = tag };
		g.transform.position = at;
		g.transform.parent = parent;
		return g;
	}

	static AnimationClip Clip (GameObject owner, string name)
	{
		Animation animation = owner.GetComponent<Animation> () ?? owner.AddComponent<Animation> ();
		var clip = new AnimationClip { name = name };
		animation.AddClip (clip, name);
		return clip;
	}

	static GUISkin Skin (params string[] styles) => new GUISkin { customStyles = styles.Select (s => new GUIStyle { name = s }).ToArray () };
}
