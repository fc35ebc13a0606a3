// The ad, camera and scenery scripts, each on objects set up as its scene would hold them.
using System;
using System.IO;
using System.Reflection;
using Prime31.WinPhoneAdMob;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance per test, so Host.Reset runs before each one. It leaves Screen,
/// Input.acceleration and the ad stubs' counters as they are, so tests that change those set them
/// back themselves.
/// </summary>
public class ComponentTests
{
	public ComponentTests() => Host.Reset();

	/// <summary>
	/// The GameObject constructor adds the object to the scene list, so Host.Frame runs its
	/// behaviours.
	/// </summary>
	static T Add<T>(string name = "obj") where T : Component => new GameObject(name).AddComponent<T>();

	/// <summary>
	/// Compares the squared distance, so the two vectors must lie within 0.001 of each other.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Dot(expected - actual, expected - actual) < 1e-6f, expected + " != " + actual);

	[Fact]
	public void CampaignBannerDownloadsAndOpensTheMarketOnAClickInsideTheScaledRect()
	{
		string root = Path.Combine(Path.GetTempPath(), "www-" + Guid.NewGuid());
		Directory.CreateDirectory(Path.Combine(root, "ads.example/advertising/frame"));
		// A 3x2 24-bit BMP: the 54-byte header, then two rows of 3 pixels padded to 12 bytes.
		byte[] bmp = new byte[54 + 24];
		"BM"u8.CopyTo(bmp);
		foreach (var (at, value) in new[] { (2, bmp.Length), (10, 54), (14, 40), (18, 3), (22, 2), (26, 1), (28, 24), (34, 24) }) BitConverter.GetBytes(value).CopyTo(bmp, at);
		File.WriteAllBytes(Path.Combine(root, "ads.example/advertising/frame/k1"), bmp);
		// WWW answers a URL from root/HOST/PATH, so this file serves a request for
		// http(s)://ads.example/advertising/frame/k1.
		Environment.SetEnvironmentVariable("WWW_ROOT", root);
		Screen.width = 1600;
		Screen.height = 1200;
		try
		{
			CampaignManager banner = Add<CampaignManager>();
			banner.KEY = "k1";
			// Host.Frame clears the click at its end, so each click is seen only by the frame that
			// follows it.
			Host.Click(20, 700);
			Host.Frame();
			Assert.Null(Application.openedURL);
			Host.Frame();
			// tex is private, so it is read by reflection. Its 3x2 size shows that the BMP was
			// downloaded and read.
			Texture2D tex = (Texture2D)typeof(CampaignManager).GetField("tex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(banner);
			Assert.Equal((3, 2), (tex.width, tex.height));
			Host.Click(600, 700);
			Host.Frame();
			Assert.Null(Application.openedURL);
			Host.Click(400, 1000);
			Host.Frame();
			Assert.Equal("https://ads.example/advertising/market/k1", Application.openedURL);
		}
		finally
		{
			// Screen and the environment are process-wide and Host.Reset leaves them alone, so
			// they are restored here.
			Environment.SetEnvironmentVariable("WWW_ROOT", null);
			(Screen.width, Screen.height) = (800, 600);
			Directory.Delete(root, true);
		}
	}

	[Fact]
	public void WindowsPhoneInterstitialShowsOnceWhenItArrives()
	{
		// The counter is static and Host.Reset does not clear it.
		WinPhoneAdMob.interstitialsShown = 0;
		Add<WP8Admob>();
		Host.Frame();
		Assert.Equal(1, WinPhoneAdMob.interstitialsShown);
		// The stub raises the received event again at once. The count staying at 1 shows that no
		// second ad is shown.
		WinPhoneAdMob.loadInterstitial("another", false);
		Assert.Equal(1, WinPhoneAdMob.interstitialsShown);
	}

	[Fact]
	public void CameraZoneSwitchesForThePlayerOnly()
	{
		CameraChanger zone = Add<CameraChanger>();
		zone.defaultCamera = Add<Camera>("default");
		zone.activeCamera = Add<Camera>("active");
		// Lets CameraChanger's Awake and Start run before the triggers.
		Host.Frame();
		Collider player = Add<Collider>("truck");
		player.gameObject.tag = "Player";
		Collider other = Add<Collider>("rock");
		// The rock is not tagged Player, so neither its enter nor its exit may switch cameras.
		zone.gameObject.SendMessage("OnTriggerEnter", other);
		Assert.Equal((true, false), (zone.defaultCamera.enabled, zone.activeCamera.enabled));
		zone.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.Equal((false, true), (zone.defaultCamera.enabled, zone.activeCamera.enabled));
		zone.gameObject.SendMessage("OnTriggerExit", other);
		Assert.Equal((false, true), (zone.defaultCamera.enabled, zone.activeCamera.enabled));
		zone.gameObject.SendMessage("OnTriggerExit", player);
		Assert.Equal((true, false), (zone.defaultCamera.enabled, zone.activeCamera.enabled));
	}

	[Fact]
	public void FollowersTrackTheirTarget()
	{
		Transform target = new GameObject("target").transform;
		FollowTransform follow = Add<FollowTransform>();
		follow.targetTransform = target;
		follow.faceForward = true;
		SmoothFollow2D smooth = Add<SmoothFollow2D>();
		smooth.target = target;
		smooth.transform.position = new Vector3(0f, 0f, -10f);
		target.position = new Vector3(4f, 2f, 3f);
		target.forward = new Vector3(1f, 0f, 0f);
		Host.Frame();
		Near(target.position, follow.transform.position);
		Near(new Vector3(1f, 0f, 0f), follow.transform.forward);
		Vector3 first = smooth.transform.position;
		Assert.True(first.x > 0f && first.x < 4f && first.y > 0f && first.y < 2f && first.z == -10f);
		Host.Frames(200);
		Near(new Vector3(4f, 2f, -10f), smooth.transform.position);
	}

	[Fact]
	public void PlatformTurnsAndCarriesThePlayer()
	{
		MovingPlatform platform = Add<MovingPlatform>();
		Host.Frames(45);
		Near(new Vector3(1f, 0f, 0f), platform.transform.forward);
		Transform rider = new GameObject("rider").transform;
		rider.gameObject.tag = "Player";
		Transform crate = new GameObject("crate").transform;
		// Only the Player-tagged object is expected to become a child of the platform.
		platform.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = rider.gameObject });
		platform.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = crate.gameObject });
		Assert.Same(platform.transform, rider.parent);
		Assert.Null(crate.parent);
		// 0.15625 is 10/2 × (2 × 0.25)^5, and 9.84375 is 10 − 0.15625, so the curve is symmetric
		// about its midpoint.
		Assert.Equal(0.15625f, platform.easeInOutQuint(0f, 10f, 0.25f), 4);
		Assert.Equal(9.84375f, platform.easeInOutQuint(0f, 10f, 0.75f), 4);
	}

	[Fact]
	public void BallIsPushedByTiltAndRollsByItsTravel()
	{
		RollABall ball = Add<RollABall>();
		ball.gameObject.AddComponent<Collider>().bounds = new Bounds(Vector3.zero, new Vector3(1f, 1f, 1f));
		ball.speed = 50f;
		// The test fixes only the push's direction: x and z are both positive, with x twice z.
		Input.acceleration = new Vector3(0.5f, -1f, 0f);
		Host.Frame();
		Input.acceleration = Vector3.zero;
		Vector3 push = ball.rigidbody.velocity;
		Assert.True(push.x > 0f && push.z > 0f && push.x == 2f * push.z);
		// π/4 of travel over the ball's 0.5 extent is π/2, a quarter turn, which carries the
		// ball's up to +z.
		ball.transform.position = new Vector3(0f, 0f, (float)Math.PI / 4f);
		Host.Frame();
		Near(new Vector3(0f, 0f, 1f), ball.transform.rotation * Vector3.up);
	}

	[Fact]
	public void ObliqueNearPutsThePlaneOnTheNearPlane()
	{
		ObliqueNear oblique = Add<ObliqueNear>();
		Camera camera = oblique.gameObject.AddComponent<Camera>();
		// Indices are column-major (i = row + 4 × column): 10 is row 2 column 2, 14 is row 2
		// column 3 and 11 is row 3 column 2, so this is a perspective projection with w = −z.
		Matrix4x4 perspective = new Matrix4x4();
		float near = 0.3f, far = 100f;
		perspective[0] = 1f;
		perspective[5] = 1f;
		perspective[10] = -(far + near) / (far - near);
		perspective[14] = -2f * far * near / (far - near);
		perspective[11] = -1f;
		camera.projectionMatrix = perspective;
		oblique.plane = new GameObject("water").transform;
		oblique.plane.position = new Vector3(0f, -2f, 0f);
		Host.Frame();
		// Both points lie on the plane at y = −2, at different depths. Each must map to z = −1,
		// the near clip plane.
		foreach (Vector3 p in new[] { new Vector3(1f, -2f, -5f), new Vector3(-3f, -2f, -40f) })
		{
			Assert.Equal(-1f, camera.projectionMatrix.MultiplyPoint(p).z, 3);
		}
	}

	[Fact]
	public void SharedMaterialIsGivenOnStart()
	{
		sharedMaterial shared = Add<sharedMaterial>();
		Renderer renderer = shared.gameObject.AddComponent<Renderer>();
		shared.material = new Material();
		// One frame runs Start, after which the renderer must hold the same Material instance.
		Host.Frame();
		Assert.Same(shared.material, renderer.sharedMaterial);
	}
}
