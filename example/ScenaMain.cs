/*
 * Builds the main-menu scene around one GlavnaBiranje controller. The scene holds a perspective
 * camera, a background, looping home music, a four-character carousel with its scrollbar and page
 * dots, collider buttons, and dialogs that start inactive. The carousel buttons, the dots and the
 * scrollbar call GlavnaBiranje methods. The objects it switches later go into its fields: toggles,
 * locks, dots and dialogs.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
	static void BuildMain()
	{
		// MainCamera comes first because it resets the Press slot counter, which makes SliderArea
		// below slot 0.
		MainCamera(false, 5f, -25f);
		Picture("Background");
		GlavnaBiranje g = Holder<GlavnaBiranje>("GlavnaBiranje");
		g.komunikacija = Holder<Komunikacija>("Komunikacija").gameObject;
		g.buttonsFlurry = Holder<DugmiciKomunikacija>("DugmiciKomunikacija");
		g.homeSound = Make("HomeSound");
		AudioSource homeMusic = Audio(g.homeSound, 30f);
		homeMusic.playOnAwake = homeMusic.loop = true;

		Transform characters = Ui("Characters", null).transform;
		g.charactersCollider = characters.gameObject.AddComponent<GraphicRaycaster>();
		Transform scrollRect = Ui("ScrollRect", Ui("Holder", characters).transform).transform;
		Transform holder = Ui("Holder", scrollRect).transform;
		Scrollbar scrollbar = Ui("Scrollbar", scrollRect, 0, -250).AddComponent<Scrollbar>();
		scrollbar.onValueChanged.AddListener(value => g.OnSliderChange());
		Transform dots = Ui("Kruzici", characters).transform;
		UnityAction[] clicks = { g.Character1Click, g.Character2Click, g.Character3Click, g.Character4Click };
		Action<Scrollbar>[] stops = { g.BtnK1, g.BtnK2, g.BtnK3, g.BtnK4 };
		AudioSource[] voices = new AudioSource[4];
		g.katanci = new GameObject[3];
		g.kruzici = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// n is a fresh copy on each pass because the lambda below captures it; the single for
			// variable i would be 4 by the time any click runs.
			int n = i + 1;
			GameObject button = UiButton("Button" + n, holder, 0, 0, clicks[i]);
			voices[i] = Audio(button, 2f);
			button.AddComponent<Animator>();
			UiImage("Image" + n, holder);
			// Only characters 2..4 get a lock image, so katanci[i - 1] maps Button2..Button4 to
			// indexes 0..2.
			if (i > 0)
				g.katanci[i - 1] = UiImage("Katanac" + n, button.transform);
			// Each dot button BtnKn sits on its inactive Krug image, at x = -150, -50, 50 or 150
			// and y -350.
			g.kruzici[i] = UiImage("Krug" + n, dots, -150 + 100 * i, -350, false);
			UiButton("BtnK" + n, dots, -150 + 100 * i, -350, () => stops[n - 1](scrollbar));
		}
		g.prica1 = voices[0];
		g.prica2 = voices[1];
		g.prica3 = voices[2];
		g.prica4 = voices[3];
		g.soundHome = Holder<Sound>("SoundHome");
		g.soundHome.klik = Audio(Make("Klik", g.soundHome.transform), 0.3f);
		// The same voices array backs prica1..prica4 and Sound.predstavljanje.
		g.soundHome.predstavljanje = voices;

		Transform canvas = Make("Canvas").transform;
		Press("SliderArea", canvas);
		Transform buttons = Make("Buttons", canvas).transform;
		g.allButtons = buttons.gameObject;
		Presses(buttons, "btnSettings btnSoundSettings btnShop");
		Transform right = Make("DugmiciDesno", buttons).transform;
		Transform music = Sliding("btnMusic", right), sound = Sliding("btnSound", right);
		g.musicON = Press("btnMusicON", music);
		g.musicOFF = Press("btnMusicOFF", music);
		g.soundON = Press("btnSoundON", sound);
		g.soundOFF = Press("btnSoundOFF", sound);
		Press("btnAbout", right).AddComponent<Animator>();

		g.shopDialog = Make("ShopDialog", null, 0, 0, 0, false);
		Press("btnCloseShop", g.shopDialog.transform);
		g.quitDialog = Dialog("QuitDialog");
		// UiButtons pairs names and actions by position, so QuitYes calls QuitGame and QuitNo
		// closes the dialog.
		UiButtons(g.quitDialog.transform, "QuitYes QuitNo", g.QuitGame, () => g.CloseDialogEvent(g.quitDialog));
		g.aboutDialog = Dialog("AboutDialog");
		UiButtons(g.aboutDialog.transform, "AboutClose Site Facebook Youtube GooglePlay PrivacyPolicy RateUs",
			() => g.CloseDialogEvent(g.aboutDialog), g.btnSite, g.btnFacebook, g.btnYoutube, g.btnGooglePlay, g.btnPrivacyPolicy, () => g.btnRateUs(false));
		g.rateDialog = Dialog("RateDialog");
		UiButtons(g.rateDialog.transform, "RateLater RateNow", () => g.CloseDialogEvent(g.rateDialog), () => g.btnRateUs(true));
		g.pitalicaVideo = Dialog("PitalicaVideo");
		UiButtons(g.pitalicaVideo.transform, "VideoClose", () => g.CloseDialogEvent(g.pitalicaVideo));
		Transform prompt = Ui("Image", Ui("Zatamni", Ui("Canvas", g.pitalicaVideo.transform).transform).transform).transform;
		Ui("WatchText", prompt).AddComponent<Text>();
		UiButton("Watch", prompt, 0, -300, g.pustiVideoReweard);
	}
}
