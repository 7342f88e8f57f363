/*
 * Drives the dress-up scene through text commands (wait, tap, key, scroll) on a Play harness and
 * checks the result in the live scene objects, in static fields of ButtonManager, ShopItemsScript
 * and AndroidActivity, and in captured console output. Each test builds a fresh Play, so static
 * state and saved settings start clean. Most tests first wait 1.3 seconds so the entry slide of
 * the category bar ends before anything is tapped. Small helpers read lock markers, icon sprite
 * names and the sprite worn on each body part, so assertions compare plain bools and strings.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class DressUpTests
{
	/// <summary>
	/// Clothing categories in the order the character's part renderers are checked; each name is
	/// also the sprite name of the bare part.
	/// </summary>
	static readonly string[] clothes = { "Ukrasi za kosu", "Majice", "Suknje", "Plast", "Cipele", "Narukvice", "Dodaci" };
	/// <summary>
	/// Make-up parts; the shuffle test expects index 3 to stay bare and does not check index 5.
	/// </summary>
	static readonly string[] makeUp = { "Usi", "Rukavice", "Oci", "Trepavice", "Usne", "Facepaint", "Ogrlice" };

	/// <summary>
	/// One flag per item slot in the lock list order, true where that slot's lock marker is active.
	/// </summary>
	static bool[] Locks() => ButtonManager.Instance.zakljucani.Select(l => l.activeSelf).ToArray();

	/// <summary>
	/// Range(1, 6) yields 1 to 6, so this reads the six item icons Elementi/Button1/Image1 to
	/// Elementi/Button6/Image6.
	/// </summary>
	static string[] Icons() => Enumerable.Range(1, 6).Select(i => Get<Image>("Elementi/Button" + i + "/Image" + i).sprite.name).ToArray();

	/// <summary>
	/// An item worn on a part gives its sprite name, such as "Majice 3"; a bare part gives the
	/// plain category name.
	/// </summary>
	static string Worn(string character, string part) => Get<SpriteRenderer>(character + "/" + part).sprite.name;

	[Fact]
	public void CharacterPick_GoesThroughLoadingToDressUpWithIt_AndHomeGoesBackToMainMenu()
	{
		using Play p = new Play();
		// The 1.6-second wait lets the menu's intro slide end, since character buttons ignore taps
		// during it.
		p.Do("wait 2", "wait 1.6", "tap Button1");
		Assert.Contains("Android activity: Eclipse_Reklame(Lik 1!)", p.Output);
		// Sampled every 0.1 seconds for 3.5 seconds, so a scene shown for even one tick appears in
		// the route.
		Assert.Equal("ScenaMain > Loading > ScenaPlay", p.Route(3.5f));
		// Character choice is zero-based: Button1 gives 0 and Scena1.
		Assert.Equal(0, ButtonManager.redBrojLika);
		Assert.True(Shown("Scena1/Character1"));
		Assert.False(Shown("Scena2") || Shown("Scena3") || Shown("Scena4"));

		p.Do("wait 1.3", "tap btnMakeUp", "wait 1", "tap btnHome");
		Assert.Equal("ScenaPlay > Loading > ScenaMain", p.Route(3.5f));

		// With all characters unlocked, Button3 opens character index 2, which lives in Scena3.
		GlavnaBiranje.Instance.OtkljucajSve();
		p.Restart("ScenaMain");
		p.Do("wait 1.6", "tap Button3", "wait 3.2");
		Assert.Equal("ScenaPlay", Application.loadedLevelName);
		Assert.Equal(ButtonManager.dressUpPos.ToString(), Get<Transform>("Scena3").localPosition.ToString());
	}

	[Fact]
	public void Entering_ShowsChosenCharacterForDressing_ScrollsCategoryBarIn_OpensFirstCategory()
	{
		using Play p = new Play("ScenaPlay", 2);
		// Character index 2 maps to Scena3/Character3, and only that scene stays active.
		p.Do("wait 0.1");
		Assert.True(Shown("Scena3/Character3"));
		Assert.False(Shown("Scena1") || Shown("Scena2") || Shown("Scena4"));
		Assert.Equal(ButtonManager.dressUpPos.ToString(), Get<Transform>("Scena3").localPosition.ToString());
		Assert.True(Shown("btnMakeUp") && !Shown("btnDressUp"));
		Scrollbar bar = Get<Scrollbar>("Canvas/Panel/Scroll View/Scrollbar");
		// The category bar starts near 1 and slides to 0 over about 1.2 seconds.
		Assert.True(bar.value > 0.9f);

		p.Do("wait 1.2");
		Assert.Equal(0f, bar.value);
		Assert.Equal(0, ButtonManager.komadOdece);
		Assert.Same(ButtonManager.Instance.imgActive, Get<Image>("ContentPanel/Button1").sprite);
		// The icon folder uses the zero-based index, so character 2 (Scena3) loads from
		// Ikone/Character2.
		Assert.Contains("Ikone/Character2/Ukrasi za kosu", p.Output);
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, Icons());
	}

	[Fact]
	public void ClothingCategory_IsHighlighted_LoadsItsIcons_AndLocksOnlyLockedItems()
	{
		using Play p = new Play("ScenaPlay", 1);
		// Category button 2 sets the second clothing category, Majice, highlighted while the first
		// returns to normal.
		p.Do("wait 1.3", "tap ContentPanel/Button2");
		Assert.Same(ButtonManager.Instance.imgActive, Get<Image>("ContentPanel/Button2").sprite);
		Assert.Same(ButtonManager.Instance.imgNormal, Get<Image>("ContentPanel/Button1").sprite);
		Assert.Contains("Ikone/Character1/Majice", p.Output);
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, Icons());
		// For character 1's Majice, item slots 2 and 6 are locked.
		Assert.Equal(new[] { false, true, false, false, false, true }, Locks());
	}

	[Fact]
	public void LockedItemWithVideo_OpensRewardPanel_WatchedItIsOwnedWornAndKept_FreeItemGoesOn()
	{
		using Play p = new Play();
		// Goes the whole way from Splash: 3.5 seconds cover the Loading hop, 1.3 the category bar
		// entry.
		p.Do("wait 2", "wait 1.6", "tap Button1", "wait 3.5", "wait 1.3");
		Assert.Equal(new[] { false, true, false, false, true, false }, Locks());
		// A locked item only offers its reward panel when a reward video is ready; the worn part
		// stays bare meanwhile.
		AndroidActivity.rewardVideoReady = true;
		p.Do("tap Elementi/Button2");
		Assert.True(Shown("RewardPanel"));
		Assert.Equal("Ukrasi za kosu", Worn("Character1", "Ukrasi za kosu"));

		// Watching marks category 0, item index 1 as owned in tabel, puts it on and drops that
		// slot's lock.
		p.Do("tap RewardWatch");
		Assert.False(Shown("RewardPanel"));
		Assert.Equal(1, ShopItemsScript.tabel[0, 1]);
		Assert.Equal("Ukrasi za kosu 2", Worn("Character1", "Ukrasi za kosu"));
		Assert.Equal(new[] { false, false, false, false, true, false }, Locks());

		p.Do("tap Elementi/Button1");
		Assert.Equal("Ukrasi za kosu 1", Worn("Character1", "Ukrasi za kosu"));
		// Putting on a free item also plays the PostaviOdecu voice line.
		Assert.True(Get<AudioSource>("Voice/PostaviOdecu").isPlaying);
		// With no reward video ready, slot 5, still marked locked, opens no panel and goes on at
		// once.
		AndroidActivity.rewardVideoReady = false;
		p.Do("tap Elementi/Button5");
		Assert.False(Shown("RewardPanel"));
		Assert.Equal("Ukrasi za kosu 5", Worn("Character1", "Ukrasi za kosu"));

		// Clearing the in-memory table and restarting shows ownership is restored from saved state
		// when the scene starts.
		ShopItemsScript.tabel = new int[14, 6];
		p.Restart("ScenaPlay");
		p.Do("wait 1.3");
		Assert.Equal(1, ShopItemsScript.tabel[0, 1]);
		Assert.Equal(new[] { false, false, false, false, true, false }, Locks());
	}

	[Fact]
	public void MakeUp_ZoomsIn_ItsCategoriesLoadWithLocks_ItemsGoOn_DressUpZoomsBack()
	{
		using Play p = new Play("ScenaPlay");
		// Make-up mode moves and scales the scene to its make-up position over about a second.
		p.Do("wait 1.3", "tap btnMakeUp", "wait 1");
		Transform scena = Get<Transform>("Scena1");
		Assert.Equal(ButtonManager.makeUpPos.ToString(), scena.localPosition.ToString());
		Assert.Equal(ButtonManager.makeUpZoom.ToString(), scena.localScale.ToString());
		Assert.True(Shown("btnDressUp") && !Shown("btnMakeUp"));
		// Make-up opens on ContentPanel/Button7, which loads Rukavice icons from the zero-based
		// character folder.
		Assert.Same(ButtonManager.Instance.imgActive, Get<Image>("ContentPanel/Button7").sprite);
		Assert.Contains("Ikone/Character0/Rukavice", p.Output);
		Assert.Equal(new[] { false, true, false, false, true, false }, Locks());
		p.Do("tap Elementi/Button1");
		Assert.Equal("Rukavice 1", Worn("Character1", "Rukavice"));

		// ContentPanel/Button14 selects category index 7, which dresses the Usi part; its locks
		// are slots 2 and 6.
		p.Do("tap ContentPanel/Button14", "tap Elementi/Button3");
		Assert.Equal(7, ButtonManager.komadOdece);
		Assert.Equal(new[] { false, true, false, false, false, true }, Locks());
		Assert.Equal("Usi 3", Worn("Character1", "Usi"));

		p.Do("tap btnDressUp", "wait 1");
		Assert.Equal(ButtonManager.dressUpPos.ToString(), scena.localPosition.ToString());
		Assert.Equal(ButtonManager.dressUpZoom.ToString(), scena.localScale.ToString());
		// Going back to dress-up resets the selected category to 0.
		Assert.Equal(0, ButtonManager.komadOdece);
	}

	[Fact]
	public void Backgrounds_ShowSixIconsWithoutLocks_EachSetsIt_SideMenuButtonCyclesThem()
	{
		using Play p = new Play("ScenaPlay");
		// ContentPanel/Button15 is the background category: six icons and every lock marker off.
		p.Do("wait 1.3", "tap ContentPanel/Button15");
		Assert.Equal(new bool[6], Locks());
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, Icons());
		p.Do("tap Elementi/Button3");
		// Picking item 3 leaves exactly Pozadina3 active among the backgrounds.
		Assert.Equal(new[] { "Pozadina3" }, ButtonManager.Instance.menjajPozadinu.pozadine.Where(b => b.activeSelf).Select(b => b.name));
		// Tapped before the side menu opens, btnPozadina leaves Pozadina3 on; after btnMenu the
		// same button moves one step to Pozadina4.
		p.Do("tap btnPozadina");
		Assert.True(Shown("Pozadina3"));
		p.Do("tap btnMenu", "tap btnPozadina");
		Assert.Equal(new[] { "Pozadina4" }, ButtonManager.Instance.menjajPozadinu.pozadine.Where(b => b.activeSelf).Select(b => b.name));
	}

	[Fact]
	public void Shuffle_PutsOnRandomOutfitMakeUpAndBackground()
	{
		using Play p = new Play("ScenaPlay");
		// Shuffle finishes within 1.5 seconds and gives each checked part an item numbered 1 to 7.
		p.Do("wait 1.3", "tap btnShuffle", "wait 1.5");
		foreach (string part in clothes)
			Assert.Matches("^" + part + " [1-7]$", Worn("Character1", part));
		foreach (int part in new[] { 0, 1, 2, 4, 6 })
			Assert.Matches("^" + makeUp[part] + " [1-7]$", Worn("Character1", makeUp[part]));
		// Trepavice is left bare by shuffle.
		Assert.Equal("Trepavice", Worn("Character1", "Trepavice"));
		Assert.Single(ButtonManager.Instance.menjajPozadinu.pozadine, b => b.activeSelf);
	}

	[Fact]
	public void SideMenu_Settings_Music_About_MoreGames_AndBackKeyHome_WithBannerAndAds()
	{
		using Play p = new Play("ScenaPlay");
		// Opening settings fires the "show" trigger on the menu holder and "dole" on the music
		// button.
		p.Do("wait 1.3", "tap btnMenu", "tap btnSettings");
		Assert.Equal("show", Get<Animator>("btnDesno/ostliHolder").lastTrigger);
		Assert.Equal("dole", Get<Animator>("DugmiciDesno/btnMusic").lastTrigger);
		// Music off deactivates BackMusic and stores 0 under "zvuk"; the separate "sound" key
		// covers voices.
		p.Do("tap btnMusicON");
		Assert.False(Shown("BackMusic"));
		Assert.Equal(0, PlayerPrefs.GetInt("zvuk"));

		// The About dialog hides the banner; closing it shows the banner again and requests the
		// "Ulaz" ad.
		p.Do("tap btnAbout");
		Assert.True(Shown("AboutDialog"));
		Assert.False(AndroidActivity.bannerShown);
		p.Do("tap AboutDialog/Site", "tap AboutDialog/YouTube", "tap AboutDialog/AboutClose");
		Assert.Contains("OpenURL: " + GlavnaBiranje.linkSite, p.Output);
		Assert.Contains("OpenURL: " + GlavnaBiranje.linkYT, p.Output);
		Assert.False(Shown("AboutDialog"));
		Assert.True(AndroidActivity.bannerShown);
		Assert.Contains("Android activity: Eclipse_Reklame(Ulaz)", p.Output);
		// About closes through either AboutClose or btnCloseAbout; the 0.4-second waits come after
		// each close, before the next tap.
		p.Do("wait 0.4", "tap btnAbout", "wait 0.4", "tap btnCloseAbout", "wait 0.4", "tap btnAbout");
		Assert.True(Shown("AboutDialog"));
		p.Do("key Escape");

		// More Games hides the item panel; Escape closes the dialog and restores it before a
		// second Escape leaves the scene.
		p.Do("wait 0.4", "tap btnMoreGames");
		Assert.True(Shown("MoreGamesDialog"));
		Assert.False(Shown("Elementi"));
		p.Do("key Escape");
		Assert.False(Shown("MoreGamesDialog"));
		Assert.True(Shown("Elementi"));
		p.Do("key Escape");
		Assert.Equal("ScenaPlay > Loading > ScenaMain", p.Route(3.5f));
		// Leaving the scene resets buttonsDole to 0.
		Assert.Equal(0, ButtonManager.buttonsDole);
	}

	[Fact]
	public void TappedCharacterTalks_UnlessSoundIsOff_AndEveryTapIsReported()
	{
		using Play p = new Play("ScenaPlay", 1);
		p.Do("wait 1.3", "tap Character2");
		AudioSource voice = Get<AudioSource>("Scena2/Character2");
		Assert.True(voice.isPlaying);
		// Every tap is logged to analytics with the scene name as "Scenaplay" and the tapped
		// object's name.
		Assert.Contains("Analytics: scene Scenaplay, button Character2", p.Output);
		// ContentPanel/Button3 reports itself as btnDressUp3.
		p.Do("tap ContentPanel/Button3");
		Assert.Contains("Analytics: scene Scenaplay, button btnDressUp3", p.Output);

		// The 2-second wait gives the first voice line time to end, so the last check shows the
		// new tap with sound off started nothing.
		p.Do("tap btnSettings", "tap btnSoundON", "wait 2", "tap Character2");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.False(voice.isPlaying);
	}

	[Fact]
	public void PhotoMenu_TakeAndLoadPhoto_AskPermissionFirst_ThenOpenTheirPanel()
	{
		using Play p = new Play("ScenaPlay");
		// The photo menu replaces the category buttons.
		p.Do("wait 1.3", "tap btnKamera");
		Assert.True(Shown("MenuChoose"));
		Assert.False(Shown("ButtonsCategories"));
		// Escape closes the photo menu and returns MainScena to (0, -25, -3).
		p.Do("key Escape");
		Assert.False(Shown("MenuChoose"));
		Assert.Equal(At(0, -25, -3), Get<Transform>("MainScena").localPosition.ToString());
		p.Do("tap btnKamera");
		// Load photo asks for read/write permission; the first take-photo tap only asks for the
		// camera and stays in MenuChoose.
		p.Do("tap btnLoadPhoto");
		Assert.True(AndroidActivity.readWriteGranted);
		p.Do("tap btnTakePhoto");
		Assert.True(AndroidActivity.cameraGranted);
		Assert.False(Shown("MenuSlikanje"));
		Assert.True(Shown("MenuChoose"));

		// With the camera granted, a second tap opens the shooting panel and hides the banner.
		p.Do("tap btnTakePhoto");
		Assert.True(Shown("MenuSlikanje/Slikanje"));
		Assert.False(Shown("MenuChoose"));
		Assert.False(AndroidActivity.bannerShown);
	}

	[Fact]
	public void LoopedEffect_StopsItselfAfterItsDuration()
	{
		using Play p = new Play("ScenaPlay");
		ParticleSystem effect = Get<ParticleSystem>("Efekti");
		// The looped Efekti system still plays at 2.4 seconds and has stopped by 2.6.
		p.Do("wait 2.4");
		Assert.True(effect.isPlaying);
		p.Do("wait 0.2");
		Assert.False(effect.isPlaying);
	}
}
