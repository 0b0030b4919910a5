/*
 * Scenes 2 to 5 are started with Game.Start and driven frame by frame or by seconds of game time.
 * Each test then checks what the level scripts leave behind: PlayerPrefs keys, Time.timeScale, the
 * loaded scene index, drawn panels, spawned clones, log lines and written files. Buttons are
 * pressed through Host.Click by their names.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void ClearedLevelShowsThePanelPausesAndGoesOn ()
	{
		Game.Start (2);
		enimieslength level = Game.Find<enimieslength> ();
		Game.ClearEnemies ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Enemies"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelClear"));
		Assert.True (Game.Drew ("LevelCleared"));
		Assert.False (level.fpsController.enabled || level.fpsInputController.enabled || level.gunHandle.enabled || level.radar.enabled);
		Assert.True (enimieslength.isHideCrossOver);
		// Time still runs 1.9 s after the clear and has stopped by 2.1 s, so the pause falls
		// between the two.
		Host.Run (1.9f);
		Assert.Equal (1, Time.timeScale);
		Host.Run (0.2f);
		Assert.Equal (0, Time.timeScale);
		Host.Click ("Next");
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelStatus"));
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Game.NoErrors ();
	}

	[Fact]
	public void PanelShowsOnItsThreeLevelsOnlyAndEachButtonLoadsItsScene ()
	{
		// Scene 3 stores status 2 and scene 4 stores 3, each Next loading the scene after it.
		foreach (var (scene, status) in new[] { (3, 2), (4, 3) }) {
			Game.Start (scene);
			Game.ClearEnemies ();
			Host.Click ("Next");
			Assert.Equal (status, PlayerPrefs.GetInt ("LevelStatus"));
			Assert.Equal (scene + 1, Application.loadedLevel);
		}
		// Scene 5 still records the clear in Enemies but draws no panel.
		Game.Start (5);
		Game.ClearEnemies ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Enemies"));
		Assert.False (Game.Drew ("LevelCleared"));
		Game.Start (2);
		Game.ClearEnemies ();
		Host.Click ("Restart");
		// The count is two because scene 2 loads once from Game.Start and once more from Restart.
		Assert.Equal (2, Game.Logged ("Loaded scene 2 Level1"));
		Game.ClearEnemies ();
		Host.Click ("Menu");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void HealthPromptPausesOnceAndAWatchedVideoGivesHealthBack ()
	{
		Game.Start (5);
		// Half a point under 500 raises the prompt on the next frame and stops time.
		GamePlay.playerHealth = 499.5f;
		Host.Step ();
		Assert.True (GamePlay.in_health);
		Assert.Equal (0, Time.timeScale);
		RewardBasedVideoAd.watchesToEnd = true;
		Host.Click ("WatchVideo");
		Assert.Equal (1000, GamePlay.playerHealth);
		Assert.False (GamePlay.in_health);
		Assert.Equal (1, Time.timeScale);

		// Game.Start resets watchesToEnd to false, so an unfinished video and a refusal both leave
		// health at 499.5 and restart time. The frame after the answer does not raise the prompt
		// again, although health is still low.
		foreach (string answer in new[] { "WatchVideo", "NoThanks" }) {
			Game.Start (5);
			GamePlay.playerHealth = 499.5f;
			Host.Step ();
			Host.Click (answer);
			Assert.Equal (499.5f, GamePlay.playerHealth);
			Assert.Equal (1, Time.timeScale);
			Host.Step ();
			Assert.False (GamePlay.in_health);
		}
	}

	[Fact]
	public void SpawnerPutsOneMarineInPerSignal ()
	{
		Game.Start (2);
		PlayerPrefs.SetInt ("Instantiate", 1);
		Host.Step ();
		Host.Step ();
		GameObject marine = GameObject.Find ("Marine(Clone)");
		Assert.NotNull (marine);
		Assert.Equal (0, PlayerPrefs.GetInt ("Instantiate"));
		Assert.Contains (Game.Find<InstantingEnemies> ().InstantiatingPoints, p => Vector3.Distance (p.position, marine.transform.position) < 1);
		Game.NoErrors ();
	}

	[Fact]
	public void SpawnerCapsBySceneIndex ()
	{
		foreach (var (scene, cap) in new[] { (2, 6), (3, 14), (4, 20) }) {
			Game.Start (scene);
			int before = GameObject.FindGameObjectsWithTag ("Enemy").Length;
			// One signal is given per frame for 20 frames. The new Enemy-tagged objects must
			// number the scene's cap: 6 in scene 2, 14 in scene 3, 20 in scene 4.
			for (int i = 0; i < 20; i++) {
				PlayerPrefs.SetInt ("Instantiate", 1);
				Host.Step ();
			}
			Assert.Equal (cap, GameObject.FindGameObjectsWithTag ("Enemy").Length - before);
		}
	}

	[Fact]
	public void ZombieFlagFollowsTheCollidersLeftUnderTheCollection ()
	{
		Game.Start (0);
		// Both flags are set before scene 2 loads, and no frame runs until every marine directly
		// under Zombies is off. That leaves the next frame alone to clear both flags; one marine
		// back on sets isLevel2 again.
		PlayerFire3.goToNext = PlayerFire3.isLevel2 = true;
		Host.Load (2);
		Transform zombies = GameObject.Find ("Zombies").transform;
		GameObject[] marines = GameObject.FindGameObjectsWithTag ("Enemy").Where (e => e.transform.parent == zombies).ToArray ();
		foreach (GameObject marine in marines)
			marine.SetActive (false);
		Host.Step ();
		Assert.False (PlayerFire3.goToNext);
		Assert.False (PlayerFire3.isLevel2);
		marines [0].SetActive (true);
		Host.Step ();
		Assert.True (PlayerFire3.isLevel2);
	}

	[Fact]
	public void VanDrivesForwardWhileTimingLasts ()
	{
		Game.Start (2);
		Transform van = GameObject.Find ("Van_Damage_Level_02").transform;
		Transform wheels = GameObject.Find ("Wheels").transform;
		float z = van.position.z;
		Quaternion turn = wheels.localRotation;
		Host.Run (1);
		// The van covers 10 units of z in the first second, to two decimals. By 2.5 s it has come
		// to rest near z −20.
		Assert.Equal (z + 10, van.position.z, 2);
		Assert.NotEqual (turn, wheels.localRotation);
		Host.Run (1.5f);
		z = van.position.z;
		Host.Run (1);
		Assert.Equal (z, van.position.z);
		Assert.Equal (-20, z, 0);
	}

	[Fact]
	public void HoldingFSavesAScreenshotEachFrameAtTwiceTheScreen ()
	{
		Game.Start (2);
		// F is held for three frames, giving one file per frame numbered from 1 and no fourth.
		Host.Step (3, null, KeyCode.F);
		for (int i = 1; i <= 3; i++) {
			byte[] png = File.ReadAllBytes ($"Screenshot{i}.png");
			File.Delete ($"Screenshot{i}.png");
			// In the PNG format the IHDR width and height are big-endian 32-bit integers at bytes
			// 16 and 20. They follow the 8-byte signature and the chunk's length and type fields.
			Assert.Equal (2 * Screen.width, BinaryPrimitives.ReadInt32BigEndian (png.AsSpan (16)));
			Assert.Equal (2 * Screen.height, BinaryPrimitives.ReadInt32BigEndian (png.AsSpan (20)));
		}
		Assert.False (File.Exists ("Screenshot4.png"));
	}
}
