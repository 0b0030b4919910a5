/*
 * The helicopters of scene 2 are run through the host's frame loop and checked from outside: route
 * changes, closing in and firing, the muzzle-flash cycle, and a shot-down heli that falls, burns
 * and winds down. Each test restarts the game with Game.Start, then steps single frames or runs
 * seconds of game time.
 */
using System;
using UnityEngine;
using Xunit;

public class HeliTests
{
	/// <summary>
	/// Gives the angle between two rotations in degrees as 2·acos|dot|. The absolute value treats q
	/// and −q as one turn, and Math.Min keeps rounding from passing 1 to acos. Example: identity
	/// against 90° about y gives dot ≈ 0.707, acos 45°, result 90°.
	/// </summary>
	static float Turned (Quaternion a, Quaternion b) => 2 * MathF.Acos (Math.Min (1, Math.Abs (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w))) * Mathf.Rad2Deg;

	[Fact]
	public void PatrolHeliPicksAnotherPointEachTimeItTouchesOne ()
	{
		Game.Start (2);
		HeliMovements heli = Game.Find<HeliMovements> ();
		int first = heli.routeDecision;
		// The 30-second cap ends the loop if the route never changes, so the assertions fail
		// rather than hang.
		while (heli.routeDecision == first && Time.time < 30)
			Host.Step ();
		Assert.NotEqual (first, heli.routeDecision);
		Assert.True (Vector3.Distance (heli.transform.position, heli.target [first].position) < 4);
	}

	[Fact]
	public void AttackHeliClosesInAndFiresAtThePlayer ()
	{
		Game.Start (2);
		Transform heli = Game.Find<HeliActivationAttack> ().transform;
		Transform player = GameObject.Find ("Player").transform;
		Host.Run (8);
		Assert.True (Vector3.Distance (heli.position, player.position) < 60);
		Assert.NotNull (GameObject.Find ("Bullet(Clone)"));
		// In range with nothing for its ray to hit, it still moves.
		UnityEngine.Object.Destroy (player.GetComponent<CapsuleCollider> ());
		Host.Step ();
		Vector3 at = heli.position;
		Host.Step ();
		Assert.NotEqual (at, heli.position);
		Game.NoErrors ();
	}

	[Fact]
	public void HeliFiresOnEveryTwentiethFrameInRange ()
	{
		Game.Start (0);
		Host.Load (2);
		// Loading with no frame in between places the heli 30 up and 30 ahead before its first
		// update, so the frame count starts from this spot.
		Game.Find<HeliActivationAttack> ().transform.position = new Vector3 (0, 30, 30);
		Host.Step (20);
		// Frames 1 to 20 show no flash and frame 21 shows one. Frame 40 shows none and frame 41
		// shows one again, a twenty-frame period.
		Assert.Null (GameObject.Find ("HeliMuzzleFlash(Clone)"));
		Host.Step ();
		Assert.NotNull (GameObject.Find ("HeliMuzzleFlash(Clone)"));
		Host.Step (19);
		Assert.Null (GameObject.Find ("HeliMuzzleFlash(Clone)"));
		Host.Step ();
		Assert.NotNull (GameObject.Find ("HeliMuzzleFlash(Clone)"));
	}

	[Fact]
	public void ShotDownHeliFallsBurnsAndItsRotorsSlow ()
	{
		Game.Start (2);
		HeliDestroy wreck = Game.Find<HeliDestroy> ();
		Transform rotor = Game.Find<mainRotateHeli> ().transform, tail = Game.Find<backRotateHeli> ().transform;
		Quaternion spin = rotor.localRotation, tailSpin = tail.localRotation;
		Host.Step ();
		Assert.True (Turned (spin, rotor.localRotation) > 100 && Turned (tailSpin, tail.localRotation) > 100);
		// A collider tagged Rocket set on the heli's own position makes the next frame register a
		// hit, logged exactly once.
		GameObject rocket = new GameObject ("Rocket") { tag = "Rocket" };
		rocket.AddComponent<Collider> ();
		rocket.transform.position = wreck.transform.position;
		Host.Step ();
		Assert.Equal (1, Game.Logged ("Heli Going Down in collision"));

		wreck.destroyRalralinHeli ();
		Assert.False (wreck.heliattack.enabled);
		Assert.Equal ("tower1", wreck.tag);
		Assert.True (wreck.fire.activeInHierarchy && wreck.smoke.activeInHierarchy);
		float height = wreck.transform.position.y;
		Quaternion turn = wreck.transform.rotation;
		Host.Run (1);
		Assert.True (wreck.transform.position.y < height);
		Assert.NotEqual (turn, wreck.transform.rotation);
		// About 5.1 s after going down the burnt material is on and the fire is out. A second
		// later the body has stopped turning and each rotor moves under 10° per frame.
		Host.Run (4.1f);
		Assert.Equal ("HeliBurnt", wreck.forMaterial.renderer.material.name);
		Assert.False (wreck.fire.activeInHierarchy);
		Host.Run (1);
		turn = wreck.transform.rotation;
		spin = rotor.localRotation;
		tailSpin = tail.localRotation;
		Host.Step ();
		Assert.Equal (turn, wreck.transform.rotation);
		Assert.True (Turned (spin, rotor.localRotation) < 10 && Turned (tailSpin, tail.localRotation) < 10);
		Host.Run (2);
		Assert.Equal (5, wreck.rigidbody.drag);
		Game.NoErrors ();
	}
}
