/*
 * Each test starts the game through Play.Start, moves it on by host commands or by EngineHost.Run
 * and EngineHost.Step, and then checks manager singletons, the calls IMobileSdkAdsUnityPlugin
 * records, object liveness and transforms. Child, Names and Row build and read the small
 * hierarchies that the helper tests use. Receiver records what SendMessageCW delivers. Assert.True
 * and Assert.False on an engine object use its bool conversion. After a destroy, that conversion
 * gives false, so these asserts test whether the object is still alive, not only whether it is
 * non-null.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The ads (banner, interstitials, the WallScene sample) and the helpers src offers its callers, in the running host.
public class AdsHelpersTests
{
	/// <summary>
	/// Tapping KiyakuBtn and waiting 2 seconds moves to Title, and the banner manager is still the
	/// very same instance, so it outlives the scene change. Pause and resume toggle the banner's
	/// stopped flag, and ShowBanner and HideBanner toggle its shown flag.
	/// </summary>
	[Fact]
	public void BannerIsKeptAcrossScenesShowsHidesAndFollowsThePause ()
	{
		Host host = Play.Start();
		AndCBannerManager first = AndCBannerManager.Instance;
		host.Command("tap KiyakuBtn");
		host.Command("wait 2");
		Assert.Equal("Title", EngineHost.activeScene);
		Assert.Same(first, AndCBannerManager.Instance);
		Assert.True(first);
		AndcAdBanner banner = first.myAndcAdBanner;
		first.ShowBanner();
		Assert.True(banner.shown);
		host.Command("pause");
		Assert.True(banner.stopped);
		host.Command("resume");
		Assert.False(banner.stopped);
		first.HideBanner();
		Assert.False(banner.shown);
	}

	/// <summary>
	/// With no argument, ShowInterstitial waits: nothing shows after 0.2 s, but the ad is up by 0.3
	/// s in total. With 0 the ad shows within the call, before any frame runs.
	/// </summary>
	[Fact]
	public void InterstitialShowsAfterTheDelayOrAtOnce ()
	{
		Play.Start();
		AndcAdInterstitial ad = AndCInterstitialManager.Instance.myAndcInterstitial;
		AndCInterstitialManager.Instance.ShowInterstitial();
		EngineHost.Run(0.2f);
		Assert.False(ad.shown);
		EngineHost.Run(0.1f);
		Assert.True(ad.shown);
		// The flag is cleared so that the last assert can only pass through the second call.
		ad.shown = false;
		AndCInterstitialManager.Instance.ShowInterstitial(0);
		Assert.True(ad.shown);
	}

	/// <summary>
	/// Once a user name is set, the Result scene asks IMobileManager for exactly one interstitial
	/// within its first second.
	/// </summary>
	[Fact]
	public void ResultAsksIMobileForAnInterstitialWhenOneIsThere ()
	{
		Play.Start();
		OideGlobal.user_name = "Tester";
		EngineHost.StartScene("Result");
		EngineHost.Run(1);
		Assert.Equal(1, IMobileManager.Instance.interstitialCount);
	}

	/// <summary>
	/// Starting in WallScene registers the full-screen ad and then starts it, with the test ids.
	/// The on-screen button shows the ad, and Back loads Blank.
	/// </summary>
	[Fact]
	public void WallSceneRegistersOnceShowsTheAdAndGoesBack ()
	{
		Host host = Play.Start("--scene", "WallScene");
		Assert.Equal(new[] { "registerFullScreen test-pid test-mid test-sid", "start test-sid" }, IMobileSdkAdsUnityPlugin.calls);
		host.Command("gui FullScreen広告を表示します");
		Assert.Equal("show test-sid", IMobileSdkAdsUnityPlugin.calls[2]);
		host.Command("gui Back");
		Assert.Equal("Blank", EngineHost.activeScene);
		// Coming back to WallScene makes no new plugin call within a second, so the count stays at
		// the register, start and show from before.
		EngineHost.StartScene("WallScene");
		host.Command("wait 1");
		Assert.Equal(3, IMobileSdkAdsUnityPlugin.calls.Count);
	}

	/// <summary>
	/// DestroyChildren removes the whole subtree under root, including the material and the mesh on
	/// the grandchild, but keeps root itself. DestroyAll on a transform removes the object together
	/// with its children.
	/// </summary>
	[Fact]
	public void DestroyTakesChildrenMaterialsAndMeshesAndSendMessageCWSendsAValue ()
	{
		Play.Start();
		GameObject root = new GameObject("Root");
		GameObject child = Child("Child", root);
		GameObject grand = Child("Grand", child);
		Material mat = new Material();
		grand.AddComponent<SpriteRenderer>().materials = new Material[] { mat };
		Mesh mesh = new Mesh();
		grand.AddComponent<MeshFilter>().mesh = mesh;
		root.DestroyChildren();
		// Destruction takes effect only after a frame, so each liveness check comes after a Step.
		EngineHost.Step();
		Assert.True(root);
		Assert.False(child || grand || mat || mesh);
		GameObject other = Child("Other", root);
		root.transform.DestroyAll();
		EngineHost.Step();
		Assert.False(root || other);

		GameObject go = new GameObject("Receiver", typeof(Receiver));
		// Take is private on Receiver and is still reached by its name. The call with no value
		// delivers -100, as the expected list shows. A null GameObject gives false instead of
		// throwing.
		Assert.True(go.SendMessageCW("Take", "a"));
		Assert.True(go.transform.SendMessageCW("Take"));
		Assert.Equal(new object[] { "a", -100 }, go.GetComponent<Receiver>().got);
		Assert.False(((GameObject)null).SendMessageCW("Take"));
	}

	/// <summary>
	/// GetChildren returns every descendant depth first, so Hand comes right after Arm. Inactive
	/// objects are skipped unless it is called with true. GetFullPath joins the names from the root
	/// with slashes.
	/// </summary>
	[Fact]
	public void TransformHelpersFindCopyNameAndPlace ()
	{
		Play.Start();
		GameObject root = new GameObject("Root");
		root.transform.position = new Vector3(10, 0, 0);
		GameObject arm = Child("Arm", root);
		GameObject hand = Child("Hand", arm);
		Child("Off", root).SetActive(false);
		Assert.Equal("Arm Hand", Names(root.transform.GetChildren()));
		Assert.Equal("Arm Hand Off", Names(root.transform.GetChildren(true)));
		Assert.Equal("Root/Arm/Hand", hand.transform.GetFullPath());

		GameObject prefab = new GameObject("Coin");
		prefab.transform.position = new Vector3(1, 2, 0);
		// InstantiateChild keeps the prefab's name and world position: the copy sits at (1, 2, 0)
		// even though Arm's parent Root is at x 10. InstantiateBrother puts the copy under the
		// same parent and renames it when a name is given. For a root object, its copy has no
		// parent.
		GameObject coin = arm.transform.InstantiateChild(prefab);
		GameObject gem = arm.transform.InstantiateBrother(prefab, "Gem");
		Assert.Equal("Root/Arm/Coin", coin.transform.GetFullPath());
		Assert.Equal("Root/Gem", gem.transform.GetFullPath());
		Assert.Equal(new Vector3(1, 2, 0), coin.transform.position);
		Assert.Null(root.transform.InstantiateBrother(prefab).transform.parent);

		arm.transform.localPosition = new Vector3(1, 2, 3);
		// SetPositionX writes the local x and returns the new local position. Local (1, 2, 3)
		// becomes (5, 2, 3), which is world x 5 + 10 = 15. The flag passed to SetPositionY cannot
		// change the result here, because Root sits at y 0.
		Assert.Equal(new Vector3(5, 2, 3), arm.transform.SetPositionX(5));
		arm.transform.SetPositionY(7, false);
		arm.transform.SetPositionZ(-1);
		Assert.Equal(new Vector3(15, 7, -1), arm.transform.position);
		arm.transform.SetScaleX(2);
		// The scale setters work the same way from the default scale (1, 1, 1): x 2 and then y 3
		// give (2, 3, 1).
		Assert.Equal(new Vector3(2, 3, 1), arm.transform.SetScaleY(3));
	}

	/// <summary>
	/// Pin i uses pivot i. i % 3 picks left, centre or right (x -1, 0, 1), and i / 3 picks top,
	/// middle or bottom (y 1, 0, -1). So pin 0 is top left and pin 8 is bottom right.
	/// </summary>
	[Fact]
	public void TransformSetterPinsToTheNineAnchorsScaledToTheScreenWidth ()
	{
		Play.Start("--screen", "1280x2272");
		List<TransformSetter> pins = new List<TransformSetter>();
		for (int i = 0; i < 9; i++) {
			TransformSetter ts = new GameObject("Pin" + i).AddComponent<TransformSetter>();
			ts.pivotPos = (TransformSetter.PivotPos)i;
			ts.pixelPos = new Vector2(10, -20);
			ts.scale = new Vector3(1, 0.5f, 1);
			pins.Add(ts);
		}
		EngineHost.Step();
		for (int i = 0; i < 9; i++) {
			// 1 unit = 100 px: the screen is 12.8 x 22.72 units, and the offset doubles with the width.
			Transform t = pins[i].transform;
			// For pin 0, x = -6.4 + 10 px × 2 / 100 = -6.2 and y = 11.36 - 20 px × 2 / 100 =
			// 10.96. The scale doubles too, from (1, 0.5) to (2, 1), and z is -9 for every pin.
			Assert.Equal((i % 3 - 1) * 6.4 + 0.2, t.position.x, 3);
			Assert.Equal((1 - i / 3) * 11.36 - 0.4, t.position.y, 3);
			Assert.Equal(-9, t.position.z, 3);
			Assert.Equal(2, t.localScale.x, 3);
			Assert.Equal(1, t.localScale.y, 3);
		}
	}

	/// <summary>
	/// Digits sit 0.35 apart on x. With the anchor it starts with, the first digit is at 0 and the
	/// row grows to the right. Center balances the row about 0. Right ends the row at 0, and the
	/// comma takes a slot of its own, so 1234 lays out 1, comma, 2, 3, 4 from -1.4 to 0, each at
	/// the parent's y of 2.
	/// </summary>
	[Fact]
	public void SpriteNumberDrawsDigitsWithCommasAnchored ()
	{
		Play.Start();
		SpriteNumber sn = new GameObject("Number").AddComponent<SpriteNumber>();
		// Every non-public Sprite field of SpriteNumber is filled with the art named after that
		// field, which gives the digit objects the sprite names that Row prints.
		foreach (FieldInfo f in typeof(SpriteNumber).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)) {
			if (f.FieldType == typeof(Sprite)) {
				f.SetValue(sn, Scenes.Art(f.Name));
			}
		}
		sn.transform.position = new Vector3(1, 2, 0);
		EngineHost.Step();
		sn.Value = 907;
		// 907 is read with no Step after Value is set, so the setter lays out the digits at once.
		Assert.Equal("_9:0 _0:0.35 _7:0.7", Row(sn));
		sn.numberAnchor = SpriteNumber.Anchor.Center;
		sn.Value = 12;
		EngineHost.Step();
		Assert.Equal("_1:-0.175 _2:0.175", Row(sn));
		sn.numberAnchor = SpriteNumber.Anchor.Right;
		sn.useComma = true;
		sn.Value = 1234;
		EngineHost.Step();
		Assert.Equal("_1:-1.4 _comma:-1.05 _2:-0.7 _3:-0.35 _4:0", Row(sn));
		Assert.Equal(2.0f, sn.transform.GetChild(4).position.y);
	}

	static GameObject Child (string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		// Passing false keeps the local position at zero, so a child starts exactly where its
		// parent is.
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	static string Names (Transform[] list)
	{
		return string.Join(" ", System.Array.ConvertAll(list, t => t.name));
	}

	static string Row (SpriteNumber sn)
	{
		List<string> row = new List<string>();
		foreach (Transform t in sn.transform) {
			// The x is rounded to three places, and 0 is added so that a -0 prints as 0, as it
			// does for the last digit of the right-anchored row.
			row.Add(t.GetComponent<SpriteRenderer>().sprite.name + ":" + (System.Math.Round(t.localPosition.x, 3) + 0).ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
		return string.Join(" ", row);
	}

	public class Receiver : MonoBehaviour
	{
		/// <summary>
		/// Collects every value delivered to Take, in order of arrival.
		/// </summary>
		public List<object> got = new List<object>();

		void Take (object value)
		{
			got.Add(value);
		}
	}
}
