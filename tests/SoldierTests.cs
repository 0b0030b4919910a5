/*
 * Tests the soldier AI in the level scenes. MarineTroopHitDownToRun runs to the van and attacks it
 * at close range, and MarineTroopHitDownToRun2 moves to an attack point and fires at the player.
 * The tests watch GamePlay.playerHealth, soldier positions, spawned effects and the audio entries
 * in the host log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoldierTests
{
	[Fact]
	public void ChargerRunsAtTheVanAndAttacksIt ()
	{
		Game.Start (0);
		Host.Load (2);
		// Turning off the second soldier leaves the charger as the only source of damage.
		Game.Find<MarineTroopHitDownToRun2> ().enabled = false;
		MarineTroopHitDownToRun charger = Game.Find<MarineTroopHitDownToRun> ();
		Transform van = GameObject.Find ("Van_Damage_Level_02").transform;
		// No footstep sounds before 1.9 s and exactly one by 2.1 s.
		Host.Run (1.9f);
		Assert.Equal (0, Game.Logged ("Audio footstep"));
		Host.Run (0.2f);
		Assert.Equal (1, Game.Logged ("Audio footstep"));
		// The Time.time limit of 20 stops the loop from running forever if the charger never
		// attacks.
		while (!charger.attack && Time.time < 20)
			Host.Step ();
		Assert.True (Vector3.Distance (charger.transform.position, van.position) <= charger.attackDist);
		Host.Run (3);
		float health = GamePlay.playerHealth;
		Host.Step ();
		// While attacking, one step removes 0.1 health, checked to three decimals.
		Assert.Equal (0.1f, health - GamePlay.playerHealth, 3);
		Host.Run (4);
		// Over 4 s of attacking there are 6 to 8 attack sounds and at least 4 player-hit sounds.
		Assert.InRange (Game.Logged ("Audio attack1"), 6, 8);
		Assert.True (Game.Logged ("Audio playerHit1") + Game.Logged ("Audio playerHit2") >= 4);
		Game.NoErrors ();
	}

	[Fact]
	public void ChargerIdlesBeyondItsActivationDistance ()
	{
		Game.Start (0);
		Host.Load (2);
		// With the van 500 units away the charger stays idle, so its position does not change.
		GameObject.Find ("Van_Damage_Level_02").transform.position = new Vector3 (0, 0, -500);
		Host.Step (2);
		Vector3 at = Game.Find<MarineTroopHitDownToRun> ().transform.position;
		Host.Run (2);
		Assert.Equal (at, Game.Find<MarineTroopHitDownToRun> ().transform.position);
	}

	[Fact]
	public void SoldierTakesAnAttackPointFiresAtThePlayerAndStopsWhenDying ()
	{
		Game.Start (3);
		MarineTroopHitDownToRun2 soldier = Game.Find<MarineTroopHitDownToRun2> ();
		// The chosen destination is one of the attack points after the first.
		Assert.Contains (soldier.destPoint, soldier.AttackingPoints.Skip (1));
		Host.Run (10);
		Transform player = GameObject.Find ("Player").transform;
		Assert.True (Vector3.Distance (soldier.transform.position, soldier.destPoint.position) <= soldier.attackDist);
		// A dot product above 0.9 means the soldier faces within about 26 degrees of the player.
		Assert.True (Vector3.Dot (soldier.transform.forward, (player.position - soldier.transform.position).normalized) > 0.9f);
		Assert.True (GamePlay.playerHealth < 1000);
		Assert.NotNull (GameObject.Find ("MuzzleFlame(Clone)"));
		// Once the dying animation plays, the soldier stops moving and stops dealing damage.
		soldier.animation.Play ("Dying_squat");
		float health = GamePlay.playerHealth;
		Vector3 at = soldier.transform.position;
		Host.Run (2);
		Assert.Equal (health, GamePlay.playerHealth);
		Assert.Equal (at, soldier.transform.position);
		Game.NoErrors ();
	}

	[Fact]
	public void SoldiersDamageByLevelUnlessPaused ()
	{
		// Health lost per step under fire is 0.3 in scene 2 and 0.35 in scenes 3 to 5; the charger
		// is turned off in scene 2 so only gunfire counts.
		foreach (var (scene, loss) in new[] { (2, 0.3f), (3, 0.35f), (4, 0.35f), (5, 0.35f) }) {
			Game.Start (scene);
			if (scene == 2)
				Game.Find<MarineTroopHitDownToRun> ().enabled = false;
			Host.Run (12);
			float health = GamePlay.playerHealth;
			Host.Step ();
			Assert.Equal (loss, health - GamePlay.playerHealth, 3);
		}
		// This runs in scene 5, the last one loaded; while paused, a step deals no damage.
		GamePlay.isPause = true;
		float paused = GamePlay.playerHealth;
		Host.Step ();
		Assert.Equal (paused, GamePlay.playerHealth);
	}
}
