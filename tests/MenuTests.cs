/*
 * Tests for menus, settings and on-screen buttons. Each test builds the script's objects, calls
 * its button handlers directly or runs frames, and checks which objects are active or which level
 * is loaded. The Ads helper also keeps the menu objects in fields so the ad tests can inspect
 * them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Menus and buttons.
public class MenuTests : Scene
{
	GameObject menu;
	GameObject loadmenu;
	GameObject graphicMenu;

	/// <summary>
	/// Builds AddMobTest with its menus: GraphicMenu and ChangeLevelMenu start hidden, and menu and
	/// loadmenu are stored in the fields.
	/// </summary>
	AddMobTest Ads()
	{
		AddMobTest ads = new GameObject("Ads").AddComponent<AddMobTest>();
		ads.menu = menu = new GameObject("Menu");
		ads.loadmenu = loadmenu = new GameObject("LoadMenu");
		ads.GraphicMenu = graphicMenu = new GameObject("GraphicMenu");
		ads.ChangeLevelMenu = new GameObject("ChangeLevelMenu");
		ads.ChangeLevelMenu.SetActive(false);
		graphicMenu.SetActive(false);
		return ads;
	}

	[Fact]
	public void AddMobTestShowsTheLoadedInterstitialThenTheMenu()
	{
		// In the first frame the loading menu is shown. By the second frame the loaded
		// interstitial has run and the main menu replaces it.
		Ads();
		Engine.Frame();
		Assert.True(loadmenu.activeSelf);
		Assert.False(menu.activeSelf);
		Engine.Frame();
		Assert.False(loadmenu.activeSelf);
		Assert.True(menu.activeSelf);
	}

	[Fact]
	public void AddMobTestSwapsAfterTwelveSecondsWithoutAnAdButNotWhileGraphicMenuIsOpen()
	{
		AddMobTest ads = Ads();
		Engine.Frame();
		// With no ad, the swap waits twelve seconds: loading is still shown after 590 frames and
		// gone by 605.
		ads.DestroyBanner();
		Frames(590);
		Assert.True(loadmenu.activeSelf);
		Frames(15);
		Assert.False(loadmenu.activeSelf);
		Assert.True(menu.activeSelf);

		// Engine.Clear empties the scene so the second case starts fresh.
		Engine.Clear();
		ads = Ads();
		Engine.Frame();
		ads.DestroyBanner();
		graphicMenu.SetActive(true);
		// While GraphicMenu is open, the swap is held back well past the timeout. It happens one
		// frame after GraphicMenu is closed.
		Frames(700);
		Assert.True(loadmenu.activeSelf);
		graphicMenu.SetActive(false);
		Engine.Frame();
		Assert.True(menu.activeSelf);
	}

	[Fact]
	public void BoolUniversalFlipsTheNumberedFlagAndTheCarFollowsCarOn()
	{
		BoolUniversal button = new GameObject("Button").AddComponent<BoolUniversal>();
		System.Func<bool>[] flags = { () => BoolUniversal.fire, () => BoolUniversal.brosit, () => BoolUniversal.gravy,
			() => BoolUniversal.froze, () => BoolUniversal.delete, () => BoolUniversal.screplenie, () => BoolUniversal.hide,
			() => BoolUniversal.duplicate, () => BoolUniversal.Truster };
		// Each number from 1 to 9 sets only its own flag, in the order of the flags array, and a
		// second press clears it.
		for (int number = 1; number <= 9; number++)
		{
			button.number = number;
			button.BoolActive();
			for (int i = 0; i < 9; i++)
				Assert.Equal(i == number - 1, flags[i]());
			button.BoolActive();
			Assert.False(flags[number - 1]());
		}
		// A number outside 1 to 9 sets no flag.
		button.number = 10;
		button.BoolActive();
		Assert.DoesNotContain(flags, flag => flag());
		button.TrustOn();
		button.FireOn();
		Assert.True(BoolUniversal.TrusterOn && BoolUniversal.fireWepon);
		button.TrustOff();
		button.FireOff();
		Assert.False(BoolUniversal.TrusterOn || BoolUniversal.fireWepon);

		BoolUniversal carButton = new GameObject("CarButton").AddComponent<BoolUniversal>();
		carButton.Car = new GameObject("Car");
		// The car object follows CarOn once per frame and is hidden while the flag is false.
		Engine.Frame();
		Assert.False(carButton.Car.activeSelf);
		BoolUniversal.CarOn = true;
		Engine.Frame();
		Assert.True(carButton.Car.activeSelf);
		BoolUniversal.CarOn = false;
		Engine.Frame();
		Assert.False(carButton.Car.activeSelf);
	}

	[Fact]
	public void GraphicSettingSwitchesTheQualityLevel()
	{
		GraphicSetting setting = new GameObject("Low").AddComponent<GraphicSetting>();
		setting.number = 1;
		setting.SetQuality();
		Assert.Equal(1, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void GuIActiveAlternatesWithIsBoolAndOtherwiseAlwaysShowsObjectTrue()
	{
		GuIActive gui = new GameObject("Toggle").AddComponent<GuIActive>();
		gui.ObjectTrue = new[] { new GameObject("Shown") };
		gui.ObjectFalse = new[] { new GameObject("Hidden") };
		gui.IsBool = true;
		gui.GUIActive();
		Assert.True(gui.ObjectTrue[0].activeSelf && !gui.ObjectFalse[0].activeSelf);
		gui.GUIActive();
		Assert.True(!gui.ObjectTrue[0].activeSelf && gui.ObjectFalse[0].activeSelf);
		gui.IsBool = false;
		// With IsBool off, ObjectTrue stays shown however many times GUIActive is called.
		gui.GUIActive();
		gui.GUIActive();
		Assert.True(gui.ObjectTrue[0].activeSelf && !gui.ObjectFalse[0].activeSelf);
	}

	[Fact]
	public void LoadGameLoadsMap1AndMap2()
	{
		LoadGame load = new GameObject("Load").AddComponent<LoadGame>();
		load.Start1Map();
		Assert.Equal("Map1", Application.loadedLevelName);
		// Loading a level removes the objects of the old scene, this component included, so a
		// fresh LoadGame is made for Map2.
		Assert.True(load == null);
		new GameObject("Load").AddComponent<LoadGame>().Start2Map();
		Assert.Equal("Map2", Application.loadedLevelName);
	}

	[Fact]
	public void PauseMEnuResumesRespawnsRestartsAndGoesToTheMenu()
	{
		// MenuStyle is level 0, so loading level 1 starts in Map1.
		Application.levels = new[] { "MenuStyle", "Map1" };
		Application.LoadLevel(1);
		PauseMEnu pause = new GameObject("Pause").AddComponent<PauseMEnu>();
		pause.panelpause = new GameObject("Panel");
		pause.pricel = new GameObject("Crosshair");
		pause.pricel.SetActive(false);
		pause.player = Thing("Player", V(5, 3, 5));
		pause.Resume();
		// Resume shows the crosshair and hides the pause panel; Spawn puts the player back at (0,
		// 1, 0).
		Assert.True(pause.pricel.activeSelf && !pause.panelpause.activeSelf);
		pause.Spawn();
		Assert.Equal(V(0, 1, 0), pause.player.transform.position);
		pause.Menu();
		Assert.Equal("MenuStyle", Application.loadedLevelName);
		Application.LoadLevel("Map1");
		pause.Restart();
		Assert.Equal("Map1", Application.loadedLevelName);
		// Restart reloads Map1, which removes the player made in the old scene.
		Assert.True(pause.player == null);
	}

	[Fact]
	public void SpriteGUIAlternatesTheSprites()
	{
		SpriteGUI button = new GameObject("Button").AddComponent<SpriteGUI>();
		button.gameObject.AddComponent<Image>();
		button.sprite1 = new Sprite();
		button.sprite2 = new Sprite();
		// One frame runs before the first ChangeSprite call, which then shows sprite1; the next
		// call shows sprite2.
		Engine.Frame();
		button.ChangeSprite();
		Assert.Same(button.sprite1, button.image.sprite);
		button.ChangeSprite();
		Assert.Same(button.sprite2, button.image.sprite);
	}

	[Fact]
	public void WeaponMenegerShowsOnlyTheCurrentWeaponAndWraps()
	{
		WeaponMeneger weapons = new GameObject("Weapons").AddComponent<WeaponMeneger>();
		weapons.weapons = new[] { new GameObject("Ak"), new GameObject("GravyGun"), new GameObject("ToolGun") };
		// The fourth expected index, 0, checks that NextWep wraps from the last weapon back to the
		// first.
		foreach (int current in new[] { 0, 1, 2, 0 })
		{
			Engine.Frame();
			for (int i = 0; i < 3; i++)
				Assert.Equal(i == current, weapons.weapons[i].activeSelf);
			weapons.NextWep();
		}
	}

	[Fact]
	public void PlayerHpShowsDamageAndRespawnsAtZero()
	{
		PlayerHp hp = Thing("Player", V(4, 2, 4)).AddComponent<PlayerHp>();
		hp.Hp = 100;
		hp.text = hp.gameObject.AddComponent<Text>();
		hp.TakeDamagePlayer(30);
		Engine.Frame();
		// After 30 damage the text shows the remaining 70 and the player has not moved.
		Assert.Equal("70", hp.text.text);
		Assert.Equal(V(4, 2, 4), hp.transform.position);
		hp.TakeDamagePlayer(70);
		Engine.Frame();
		// Reaching 0 HP resets HP to 100, updates the text, and moves the player to (0, 1, 0).
		Assert.Equal(100, hp.Hp);
		Assert.Equal("100", hp.text.text);
		Assert.Equal(V(0, 1, 0), hp.transform.position);
	}
}
