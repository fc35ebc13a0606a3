// The scenes, built in code as the editor would have laid them out; Host builds one when
// Application.LoadLevel names it.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Must run before the first Application.LoadLevel: Host builds a level only if its name is a
	/// key here, and any other name loads an empty scene.
	/// </summary>
	public static void Register()
	{
		Host.scenes["LevelSelect"] = LevelSelect;
		Host.scenes["Level1"] = Level1;
		Host.scenes["Timeout"] = Timeout;
	}

	/// <summary>
	/// AddComponent also adds each RequireComponent type first. The parent setter keeps world
	/// position, so a new child's local position is its parent's inverse transform of the origin.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, params Type[] components)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		foreach (Type type in components) obj.AddComponent(type);
		return obj;
	}

	/// <summary>
	/// Null when no component is a T or derives from T.
	/// </summary>
	static T Get<T>(GameObject obj) where T : Component => (T)obj.GetComponent(typeof(T));

	static void LevelSelect()
	{
		GameObject bulletField = Make("bulletField");
		Make("bulletLabel", bulletField.transform, typeof(UILabel));
		Transform grid = Make("Grid").transform;
		LevelItem(grid, "Level1", 0, true);
		LevelItem(grid, "Level2", 10, false);
		Make("loading", null, typeof(UIPanel));
		// Fields wired during a build are set before any Awake or Start. Host builds at the end of
		// a frame and calls those in the next one.
		Get<LevelSelectController>(Make("LevelSelectController", null, typeof(LevelSelectController))).bulletField = bulletField;
		GameObject popup = Make("quitPopup", null, typeof(UIPanel), typeof(QuitManager));
		Transform container = Make("quitContainer", popup.transform).transform;
		Make("btnYes", container, typeof(UIButtonMessage));
		Make("btnNo", container, typeof(UIButtonMessage));
		Get<CampaignManager>(Make("campaign", null, typeof(CampaignManager))).KEY = "demo";
	}

	static void LevelItem(Transform grid, string scene, int price, bool forceUnlock)
	{
		// Named after its scene, which is how Program.cs finds and clicks Level1.
		GameObject item = Make(scene, grid, typeof(LevelItem));
		LevelItem level = Get<LevelItem>(item);
		level.sceneName = scene;
		level.price = price;
		level.forceUnlock = forceUnlock;
		foreach (string child in new[] { "priceLabel", "buttonBuy", "locker", "Star0", "Star1", "Star2" }) Make(child, item.transform);
		item.transform.Find("priceLabel").gameObject.AddComponent<UILabel>();
	}

	static void Level1()
	{
		GameObject truck = Make("truck", null, typeof(carcontrol), typeof(carautomatic_205), typeof(GameParameters), typeof(Rigidbody));
		truck.tag = "Player";
		truck.transform.position = new Vector3(0f, 1f, 0f);
		carcontrol control = Get<carcontrol>(truck);
		control.labelObject = Make("bulletCount", null, typeof(UILabel), typeof(AudioSource));
		control.timeLabel = Make("time", null, typeof(UILabel));
		WheelSet[] wheels = new WheelSet[4];
		for (int i = 0; i < 4; i++)
		{
			wheels[i] = new WheelSet();
			// The truck already sits at (0,1,0), so each wheel keeps the world origin and gets
			// local position (0,-1,0).
			wheels[i].wCollider = Get<WheelCollider>(Make("wheel" + i, truck.transform, typeof(WheelCollider)));
			// Wheels 0 and 1 steer and wheels 2 and 3 are driven. carautomatic_205 sets
			// motorTorque only on driven wheels, so wheel2 is one whose torque it sets.
			wheels[i].steered = i < 2;
			wheels[i].powered = i >= 2;
		}
		Get<carautomatic_205>(truck).wheels = wheels;
		// The Collider lets Program.cs hand each object to the truck's OnTriggerEnter.
		for (int i = 1; i <= 3; i++) Make("bullet" + i, null, typeof(Bullet), typeof(Collider)).tag = "bullet";
		for (int i = 0; i < 3; i++) Make("Level1Star" + i, null, typeof(Star), typeof(Collider)).tag = "star";
	}

	static void Timeout()
	{
		GameObject play = Make("play", null, typeof(UIButton), typeof(LoadLevel));
		Get<LoadLevel>(play).levelName = "LevelSelect";
		GameObject ads = Make("admobDisplayer", null, typeof(AdmobDisplayer));
		// A non-null id makes the stub client report loaded, so DisplayAd shows the interstitial.
		Get<AdmobDisplayer>(ads).adUnitId = "demo-interstitial";
		TimeoutControl results = Get<TimeoutControl>(Make("TimeoutControl", null, typeof(TimeoutControl)));
		results.collectedGameObject = Make("collected", null, typeof(UILabel));
		results.totalGameObject = Make("total", null, typeof(UILabel));
		results.playGameObject = play;
		results.interstitial = ads;
		Make("rate", null, typeof(GoRate));
	}
}
