// The level select, a level and the results screen, run through the example's scenes.
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test changes static state (PlayerPrefs, GameParameters, InterstitialClient.shown, the
/// loaded level), so the assembly attribute above runs them one at a time and each test starts
/// through Load or Host.Reset.
/// </summary>
public class SceneTests
{
	/// <summary>
	/// GameObject.Find matches active objects only, so a destroyed or inactive object comes back
	/// null, which the tests use to check that pickups and panels are gone.
	/// </summary>
	static GameObject Go(string name) => GameObject.Find(name);

	static T Get<T>(string name) where T : Component => (T)Go(name).GetComponent(typeof(T));

	/// <summary>
	/// Get throws if the named object is missing, so Text only suits labels known to exist in the
	/// loaded scene.
	/// </summary>
	static string Text(string name) => Get<UILabel>(name).text;

	/// <summary>A fresh run with the given prefs, in the scene loaded and started.</summary>
	static void Load(string scene, params (string key, int value)[] prefs)
	{
		// Prefs are set after the reset but before the level loads, so scene start-up code reads
		// them; the two frames let the new scene finish starting.
		Host.Reset();
		Scenes.Register();
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
		Application.LoadLevel(scene);
		Host.Frames(2);
	}

	/// <summary>
	/// Uses activeSelf, so a child counts as shown even when its parent is inactive.
	/// </summary>
	static bool Shown(string level, string child) => Go(level).transform.Find(child).gameObject.activeSelf;

	[Fact]
	public void LevelListShowsPricesLocksStarsAndTotal()
	{
		// With 25 bullets and no Level2Unlocked pref, Level2 shows its buy button, locker and
		// price of 10, while Level1 shows none; each saved star pref lights only that star.
		Load("LevelSelect", ("bullets", 25), ("Level2Star1", 1), ("Level1Star0", 1));
		Assert.Equal("25", Text("bulletLabel"));
		Assert.Equal("10", Text("priceLabel"));
		Assert.True(Shown("Level2", "buttonBuy") && Shown("Level2", "locker") && Shown("Level2", "priceLabel"));
		Assert.False(Shown("Level1", "buttonBuy") || Shown("Level1", "locker") || Shown("Level1", "priceLabel"));
		Assert.Equal(new[] { false, true, false }, new[] { "Star0", "Star1", "Star2" }.Select(s => Shown("Level2", s)));
		Assert.True(Shown("Level1", "Star0"));
	}

	[Fact]
	public void BuyingNeedsEnoughBulletsAndUnlocksForGood()
	{
		// 9 bullets is below the price of 10, so the click changes nothing; with 25 it spends 10,
		// leaving 15.
		Load("LevelSelect", ("bullets", 9));
		Go("Level2").SendMessage("OnClick");
		Assert.Equal(9, PlayerPrefs.GetInt("bullets"));
		Assert.True(Shown("Level2", "locker"));

		PlayerPrefs.SetInt("bullets", 25);
		Go("Level2").SendMessage("OnClick");
		Assert.Equal(15, PlayerPrefs.GetInt("bullets"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level2Unlocked"));
		Assert.Equal("15", Text("bulletLabel"));
		Assert.False(Shown("Level2", "locker"));

		// Reloading proves the unlock lives in the Level2Unlocked pref and not just in the open
		// scene.
		Application.LoadLevel("LevelSelect");
		Host.Frames(2);
		Assert.False(Shown("Level2", "buttonBuy"));
	}

	[Fact]
	public void PlayingShowsLoadingThenLoadsTheLevelASecondLater()
	{
		Load("LevelSelect");
		Go("Level1").SendMessage("OnClick");
		Assert.Equal("Level1", GameParameters.SELECTED_LEVEL);
		// One frame after the click the loading view replaces the grid, but the level switch only
		// lands between 41 and 61 frames in.
		Host.Frame();
		Assert.NotNull(Go("loading"));
		Assert.Null(Go("Grid"));
		Host.Frames(40);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Host.Frames(20);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void PedalsAndSteeringReachTheWheels()
	{
		Load("Level1");
		WheelCollider front = (WheelCollider)Go("truck").transform.Find("wheel0").GetComponent(typeof(WheelCollider));
		WheelCollider rear = (WheelCollider)Go("truck").transform.Find("wheel3").GetComponent(typeof(WheelCollider));
		Go("truck").SendMessage("startAccelerate");
		Go("truck").SendMessage("startLeft");
		Host.Frames(2);
		// Only the rear wheel takes motor torque, and only the front wheel steers.
		Assert.Equal(100f, rear.motorTorque);
		Assert.Equal(0f, front.motorTorque);
		float angle = front.steerAngle;
		// Holding left grows the negative steer angle by a factor of 1.1 each frame.
		Host.Frame();
		Assert.True(angle < 0 && rear.steerAngle == 0);
		Assert.Equal(angle * 1.1f, front.steerAngle, 3);

		Go("truck").SendMessage("stopAccelerate");
		Go("truck").SendMessage("startBrake");
		Go("truck").SendMessage("stopLeft");
		Host.Frames(2);
		// Braking sets the rear torque to -100, and releasing left returns the front steer angle
		// to 0.
		Assert.Equal(-100f, rear.motorTorque);
		Assert.Equal(0f, front.steerAngle);
	}

	[Fact]
	public void BulletsAreCountedAndHidden()
	{
		Load("Level1");
		// The counter is static and outlives scenes, so it is zeroed here; the label pads to three
		// digits, giving 1 as "x001" and 42 as "x042".
		GameParameters.BULLET_COLECTED = 0;
		Assert.Equal("x000", Text("bulletCount"));
		Assert.False(Get<AudioSource>("bulletCount").isPlaying);
		Quaternion before = Go("bullet1").transform.rotation;
		Host.Frame();
		Assert.NotEqual(before, Go("bullet1").transform.rotation);

		// A bullet trigger destroys the bullet, bumps the static count and plays the label's
		// sound.
		Go("truck").SendMessage("OnTriggerEnter", Get<Collider>("bullet1"));
		Assert.Null(Go("bullet1"));
		Assert.Equal("x001", Text("bulletCount"));
		Assert.True(Get<AudioSource>("bulletCount").isPlaying);
		Assert.Equal(1u, GameParameters.BULLET_COLECTED);
		Go("truck").SendMessage("setBulletCount", 42);
		Assert.Equal("x042", Text("bulletCount"));
	}

	[Fact]
	public void StarsAreSavedAndStayCollected()
	{
		Load("Level1");
		// A star pickup is saved as a pref, so reloading leaves out that star alone.
		Go("truck").SendMessage("OnTriggerEnter", Get<Collider>("Level1Star1"));
		Assert.Null(Go("Level1Star1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1Star1"));

		Application.LoadLevel("Level1");
		Host.Frames(2);
		Assert.Null(Go("Level1Star1"));
		Assert.NotNull(Go("Level1Star0"));
	}

	[Fact]
	public void TheClockRunsDownToTheTimeoutScene()
	{
		Load("Level1");
		// The clock starts at 119 and still shows Level1 near 118.9 seconds; six more frames reach
		// Timeout.
		Assert.Equal("119", Text("time"));
		while (Time.time < 118.9f) Host.Frame();
		Assert.Equal("Level1", Application.loadedLevelName);
		Host.Frames(6);
		Assert.Equal("Timeout", Application.loadedLevelName);
	}

	[Fact]
	public void ResetPutsTheTruckBackAtRest()
	{
		Load("Level1");
		Transform truck = Go("truck").transform;
		truck.position = new Vector3(5f, 2f, 7f);
		truck.Rotate(new Vector3(10f, 20f, 30f));
		Get<Rigidbody>("truck").velocity = new Vector3(1f, 0f, 0f);
		Get<Rigidbody>("truck").angularVelocity = new Vector3(0f, 1f, 0f);
		// The truck goes back to (0, 1, 0) with no rotation, no velocity and a sleeping body.
		Go("truck").SendMessage("resetPositionStart");
		Assert.Equal(new Vector3(0f, 1f, 0f), truck.position);
		Quaternion r = truck.localRotation;
		Assert.True(r.x == 0 && r.y == 0 && r.z == 0 && r.w != 0);
		Assert.Equal(Vector3.zero, Get<Rigidbody>("truck").velocity);
		Assert.Equal(Vector3.zero, Get<Rigidbody>("truck").angularVelocity);
		Assert.True(Get<Rigidbody>("truck").IsSleeping());
	}

	[Fact]
	public void ResultsAddTheRunCountItAndShowTheAd()
	{
		Host.Reset();
		// Stored 10 plus 3 collected is saved as 13 at once and the counter clears. The labels
		// still show x3/x10 after 50 frames, x2/x11 after 75 and x0/x13 after 135, and the ad
		// shows once only after the count ends.
		GameParameters.BULLET_COLECTED = 3;
		InterstitialClient.shown = 0;
		Load("Timeout", ("bullets", 10));
		Assert.Equal(13, PlayerPrefs.GetInt("bullets"));
		Assert.Equal(0u, GameParameters.BULLET_COLECTED);
		Assert.Equal(("x3", "x10"), (Text("collected"), Text("total")));
		Host.Frames(50);
		Assert.Equal(("x3", "x10"), (Text("collected"), Text("total")));
		Host.Frames(25);
		Assert.Equal(("x2", "x11"), (Text("collected"), Text("total")));
		Assert.Equal(0, InterstitialClient.shown);
		Host.Frames(60);
		Assert.Equal(("x0", "x13"), (Text("collected"), Text("total")));
		Assert.Equal(1, InterstitialClient.shown);
	}

	[Fact]
	public void ResultButtonsLoadTheLevelSelectAndOpenTheStore()
	{
		Load("Timeout");
		Go("rate").SendMessage("OnClick");
		Assert.StartsWith("market://details?id=", Application.openedURL);
		Go("play").SendMessage("OnClick");
		Host.Frame();
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.NotNull(Go("admobDisplayer"));
	}

	[Fact]
	public void QuitPopupOpensAndCloses()
	{
		Load("LevelSelect");
		UIPanel panel = Get<UIPanel>("quitPopup");
		// Escape toggles the panel and sets timeScale to 0, which also stops Time.time. Pausing
		// the app opens the popup, resuming closes it, btnNo closes it without quitting and btnYes
		// quits.
		Assert.Equal(0f, panel.alpha);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal((1f, 0f), (panel.alpha, Time.timeScale));
		float paused = Time.time;
		Host.Frame();
		Assert.Equal(paused, Time.time);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal((0f, 1f), (panel.alpha, Time.timeScale));

		Go("quitPopup").SendMessage("OnApplicationPause", true);
		Host.Frame();
		Assert.Equal(1f, panel.alpha);
		Go("quitPopup").SendMessage("OnApplicationPause", false);
		Host.Frame();
		Assert.Equal(0f, panel.alpha);

		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Go("quitPopup").transform.Find("quitContainer/btnNo").gameObject.SendMessage("OnClick");
		Host.Frame();
		Assert.Equal(0f, panel.alpha);
		Assert.False(Application.quitCalled);
		Go("quitPopup").transform.Find("quitContainer/btnYes").gameObject.SendMessage("OnClick");
		Assert.True(Application.quitCalled);
	}
}
