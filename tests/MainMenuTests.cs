/*
 * Checks the splash and character menu: launch counting and the rating prompt, language choice,
 * the intro slide of the character scrollbar, snapping to character stops, locked characters
 * unlocked by reward video, global unlock and lock, music and sound switches, the About and Shop
 * dialogs, and the back key. Tests drive the game through the Play harness and read state from
 * active objects, PlayerPrefs, AndroidActivity flags and console output. Restarts keep what the
 * game saved, so the tests can check that settings and unlocks are remembered.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MainMenuTests
{
	/// <summary>
	/// Scrollbar whose value picks the character: stops at 0, 0.33 and 0.66 light dots Krug1 to
	/// Krug3.
	/// </summary>
	const string Bar = "Characters/Holder/ScrollRect/Scrollbar";

	[Fact]
	public void Launches_AreCounted_SplashOpensMainMenuAfterTwoSeconds_ThirdLaunchAsksForRating()
	{
		using Play p = new Play();
		Assert.Equal(At(0.52f, 0.52f, 1), Get<Transform>("Splash").localScale.ToString());
		// The splash holds for about two seconds: still shown at 1.9, gone by 2.1.
		p.Do("wait 1.9");
		Assert.Equal("Splash", Application.loadedLevelName);
		p.Do("wait 0.2", "wait 3.5");
		Assert.Equal("ScenaMain", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("brUlaza"));
		Assert.False(Shown("RateDialog"));
		// Going into play and back home does not count as another launch.
		p.Do("tap Button1", "wait 4", "tap btnHome", "wait 3", "wait 1.6");
		Assert.Equal("ScenaMain", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("brUlaza"));
		Assert.False(Shown("RateDialog"));

		// Two more splash starts bring the count to 4, and the rating dialog shows on reaching the
		// menu.
		p.Restart("Splash");
		p.Do("wait 0.1");
		p.Restart("Splash");
		p.Do("wait 2.1", "wait 3.5");
		Assert.True(Shown("RateDialog"));
		Assert.Equal(4, PlayerPrefs.GetInt("brUlaza"));
	}

	[Fact]
	public void SpanishLanguage_IsKept_AndPutsCharactersInItsGroupsOrder()
	{
		using Play p = new Play();
		// The Spanish choice is kept across a restart of the menu.
		p.Do("tap local_es", "wait 2");
		Assert.Equal("ScenaMain", Application.loadedLevelName);
		p.Restart("ScenaMain");
		float[] x = new float[4];
		for (int i = 0; i < 4; i++)
			x[i] = Get<Transform>("ScrollRect/Holder/Button" + (i + 1)).localPosition.x;
		// Spanish order puts the buttons 400 apart: Button3 at -600, Button2 at -200, Button1 at
		// 200, Button4 at 600.
		Assert.Equal(new float[] { 200, -200, -600, 600 }, x);
	}

	[Fact]
	public void IntroSlide_RunsFromOneToZero_CharactersUntappableMeanwhile_ThenFirstIsIntroduced()
	{
		using Play p = new Play("ScenaMain");
		// Half a second into the intro the bar has slid from 1 to between 0.6 and 0.72.
		p.Do("wait 0.5");
		Assert.InRange(Get<Scrollbar>(Bar).value, 0.6f, 0.72f);
		// A tap during the slide neither loads a scene nor gets reported.
		p.Do("tap Button1", "wait 1.1");
		Assert.Equal("ScenaMain", Application.loadedLevelName);
		Assert.DoesNotContain("Character1", p.Output);
		// Once the slide ends at 0 the first dot lights and the first character speaks.
		Assert.Equal(0f, Get<Scrollbar>(Bar).value);
		Assert.True(Shown("Kruzici/Krug1"));
		Assert.True(Get<AudioSource>("Holder/Button1").isPlaying);
	}

	[Fact]
	public void DragSnapsToNearestStop_LightsItsDotAndIntroducesThatCharacter_DotsJumpToStops()
	{
		using Play p = new Play("ScenaMain");
		// Dropped at 0.35, the bar snaps to the nearest stop, 0.33, and introduces character 2.
		p.Do("wait 1.6", "scroll " + Bar + " 0.35", "wait 0.5");
		Assert.Equal(0.33f, Get<Scrollbar>(Bar).value);
		Assert.True(Shown("Krug2"));
		Assert.False(Shown("Krug1"));
		Assert.True(Get<AudioSource>("Holder/Button2").isPlaying);

		// Dot buttons jump straight to their stop: BtnK3 to 0.66, BtnK1 to 0.
		p.Do("tap BtnK3");
		Assert.Equal(0.66f, Get<Scrollbar>(Bar).value);
		Assert.True(Shown("Krug3"));
		Assert.True(Get<AudioSource>("Holder/Button3").isPlaying);
		p.Do("tap BtnK1");
		Assert.Equal(0f, Get<Scrollbar>(Bar).value);
		Assert.True(Shown("Krug1"));
	}

	[Fact]
	public void LockedCharacter_WithoutVideoStaysLocked_WatchedVideoUnlocksItForGood()
	{
		using Play p = new Play();
		p.Do("wait 2", "wait 1.6", "tap Button2");
		// Without a ready video the dialog only says locked, hides Watch and keeps the padlock.
		Assert.Equal("L O C K E D !", Get<Text>("Image/WatchText").text);
		Assert.False(Shown("Image/Watch"));
		Assert.True(Shown("Button2/Katanac2"));
		p.Do("wait 1");
		Assert.Equal("ScenaMain", Application.loadedLevelName);

		// The 0.4-second wait follows closing the dialog, before the next tap.
		p.Do("tap VideoClose", "wait 0.4");
		AndroidActivity.rewardVideoReady = true;
		p.Do("tap Button2");
		Assert.Equal("W a t c h  v i d e o \n a n d  u n l o c k ?", Get<Text>("Image/WatchText").text);
		// Watching hides the prompt and removes the padlock without an exception trace from
		// Character2Click.
		p.Do("tap Watch");
		Assert.False(Shown("PitalicaVideo"));
		Assert.False(Shown("Button2/Katanac2"));
		Assert.DoesNotContain("at GlavnaBiranje.Character2Click", p.Output);

		p.Restart("ScenaMain");
		// The unlock survives a restart and covers character 2 only; tapping it now opens
		// character index 1.
		Assert.False(Shown("Button2/Katanac2"));
		Assert.True(Shown("Button3/Katanac3"));
		p.Do("wait 1.6", "tap Button2");
		Assert.False(Shown("PitalicaVideo"));
		Assert.Equal(1, ButtonManager.redBrojLika);
	}

	[Fact]
	public void UnlockAll_OpensEveryCharacter_LockAll_LocksThemAgain_BothKept()
	{
		using Play p = new Play("ScenaMain");
		// OtkljucajSve removes every padlock and is remembered across the restart.
		GlavnaBiranje.Instance.OtkljucajSve();
		p.Restart("ScenaMain");
		Assert.False(Shown("Katanac2") || Shown("Katanac3") || Shown("Katanac4"));
		p.Do("wait 1.6", "tap Button4");
		Assert.False(Shown("PitalicaVideo"));
		// Button4 opens the last character, index 3.
		Assert.Equal(3, ButtonManager.redBrojLika);

		// ZakljucajSve brings back all three padlocks, also remembered.
		GlavnaBiranje.Instance.ZakljucajSve();
		p.Restart("ScenaMain");
		Assert.True(Shown("Katanac2") && Shown("Katanac3") && Shown("Katanac4"));
	}

	[Fact]
	public void Settings_SlideTheButtons_MusicAndSoundSwitchOffAndAreRemembered()
	{
		using Play p = new Play("ScenaMain");
		AudioSource music = Get<AudioSource>("HomeSound");
		Assert.True(music.isPlaying);
		p.Do("wait 1.6", "tap btnSettings");
		// Settings fires the "dole" trigger on each button that slides down.
		Assert.Equal("dole", Get<Animator>("DugmiciDesno/btnMusic").lastTrigger);
		Assert.Equal("dole", Get<Animator>("DugmiciDesno/btnAbout").lastTrigger);
		p.Do("tap btnMusicON", "tap btnSoundON");
		Assert.False(music.isPlaying);
		Assert.True(Shown("btnMusicOFF") && Shown("btnSoundOFF"));

		p.Restart("ScenaMain");
		// With music saved off, HomeSound starts inactive and the ON switches are hidden.
		Assert.False(Shown("HomeSound"));
		Assert.False(Shown("btnMusicON") || Shown("btnSoundON"));
		// With sound saved off, character voices get volume 0; switching sound on gives 0.9.
		Assert.Equal(0f, Get<AudioSource>("Holder/Button1").volume);
		p.Do("tap btnMusicOFF");
		Assert.True(Get<AudioSource>("HomeSound").isPlaying);
		p.Do("wait 1.6", "tap btnSoundOFF", "tap BtnK2");
		Assert.True(Get<AudioSource>("Holder/Button2").isPlaying);
		Assert.Equal(0.9f, Get<AudioSource>("Holder/Button2").volume);
	}

	[Fact]
	public void About_HidesBannerAndOpensLinks_ClosingShowsBanner_ShopOpensAndCloses()
	{
		using Play p = new Play("ScenaMain");
		p.Do("wait 1.6");
		// The banner shows once the menu has run 1.6 seconds.
		Assert.True(AndroidActivity.bannerShown);
		p.Do("tap btnAbout");
		Assert.False(AndroidActivity.bannerShown);
		p.Do("tap Site", "tap Facebook", "tap Youtube", "tap GooglePlay", "tap PrivacyPolicy", "tap RateUs");
		Assert.Contains("OpenURL: " + GlavnaBiranje.linkSite, p.Output);
		// Facebook and YouTube links go through the Android activity; the other links open as
		// URLs, GooglePlay through linkMoreGames.
		Assert.Contains("Android activity: FaceLike(" + GlavnaBiranje.linkFB + ")", p.Output);
		Assert.Contains("Android activity: Youtube(" + GlavnaBiranje.linkYT + ")", p.Output);
		Assert.Contains("OpenURL: " + GlavnaBiranje.linkMoreGames, p.Output);
		Assert.Contains("OpenURL: " + GlavnaBiranje.linkPP, p.Output);
		Assert.Contains("OpenURL: " + GlavnaBiranje.linkRateUs, p.Output);
		p.Do("tap AboutClose");
		Assert.False(Shown("AboutDialog"));
		Assert.True(AndroidActivity.bannerShown);
		Assert.Contains("Android activity: Eclipse_Reklame(Ulaz)", p.Output);

		// The 0.4-second wait follows closing About, before the Shop is opened.
		p.Do("wait 0.4", "tap btnShop");
		Assert.True(Shown("ShopDialog"));
		p.Do("tap btnCloseShop");
		Assert.False(Shown("ShopDialog"));
	}

	[Fact]
	public void BackKey_ClosesOpenDialogFirst_ThenAsksToQuit_AndQuitEndsTheGame()
	{
		using Play p = new Play("ScenaMain");
		// Escape first closes an open dialog; only a second Escape opens the quit prompt.
		p.Do("wait 1.6", "tap btnAbout", "key Escape");
		Assert.False(Shown("AboutDialog"));
		Assert.False(Shown("QuitDialog"));
		p.Do("key Escape");
		Assert.True(Shown("QuitDialog"));
		p.Do("tap QuitYes");
		Assert.True(Runtime.quit);
		Assert.Contains("Application.Quit", p.Output);
	}
}
