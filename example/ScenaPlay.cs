/*
 * Builds the dress-up scene around a ButtonManager placed on the camera. It creates the
 * Komunikacija, ShopItemsScript, Efekti, Pozadine and Voice holders, then the category bar and the
 * six element buttons with their marks and lock overlays. It also creates four inactive character
 * roots, each with clothing and make-up components, plus collider buttons, hidden menus and
 * dialogs, and the ZadnjiEkran screen. All four characters share the same sprite arrays and the
 * same six marks. ButtonManager and ZadnjiEkran are given the same objects for shared roles, such
 * as the loading panel, the sounds and the character roots.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Holds fourteen part names: indexes 0..6 are the clothing categories and 7..13 the make-up
	/// parts, matching the rows of ShopItemsScript.tabel. Sprites and Parts read the names from
	/// offset 0 or 7.
	/// </summary>
	static readonly string[] parts = { "Ukrasi za kosu", "Majice", "Suknje", "Plast", "Cipele", "Narukvice", "Dodaci", "Usi", "Rukavice", "Oci", "Trepavice", "Usne", "Facepaint", "Ogrlice" };

	static void BuildPlay()
	{
		GameObject camera = MainCamera(true, 14f, -10f);
		ButtonManager bm = camera.AddComponent<ButtonManager>();
		bm.mainCamera = camera;
		bm.komunikacija = Holder<Komunikacija>("Komunikacija").gameObject;
		bm.buttonKomunikacija = Holder<DugmiciKomunikacija>("DugmiciKomunikacija").gameObject;
		Holder<ShopItemsScript>("ShopItemsScript");
		bm.backMusic = Make("BackMusic");
		AudioSource backMusic = Audio(bm.backMusic, 30f);
		backMusic.playOnAwake = backMusic.loop = true;
		bm.efekti = Holder<ParticleSystem>("Efekti");
		bm.efekti.gameObject.AddComponent<CFX3_AutoStopLoopedEffect>();
		bm.efekti.Play();
		bm.menjajPozadinu = Holder<PromeniPozadinu>("Pozadine");
		bm.menjajPozadinu.pozadine = new GameObject[6];
		// Only Pozadina1 starts active, so one background shows before PromeniPozadinu chooses
		// any.
		for (int i = 0; i < 6; i++)
			bm.menjajPozadinu.pozadine[i] = Picture("Pozadina" + (i + 1), bm.menjajPozadinu.transform, i == 0);
		bm.voice = Holder<Voice>("Voice");
		bm.voice.klik = Audio(Make("Klik", bm.voice.transform), 0.3f);
		bm.voice.postaviOdecu = Audio(Make("PostaviOdecu", bm.voice.transform), 0.5f);
		bm.voice.kamera = Audio(Make("Kamera", bm.voice.transform), 0.5f);
		bm.voice.price = new AudioSource[4];
		bm.imgActive = Blank("imgActive");
		bm.imgNormal = Blank("imgNormal");

		Transform canvas = Ui("Canvas", null).transform;
		Transform panel = Ui("Panel", canvas).transform;
		Transform scrollView = Ui("Scroll View", panel).transform;
		Ui("Scrollbar", scrollView, 0, -600).AddComponent<Scrollbar>();
		// Button k+1 calls categories[k], and the list is not in numeric order. Button12 calls
		// ClickButton6, Button13 calls ClickButton11, Button14 calls ClickButton8 and Button15
		// calls ClickChangeBackground.
		UnityAction[] categories = { bm.ClickButton1, bm.ClickButton2, bm.ClickButton3, bm.ClickButton4, bm.ClickButton5, bm.ClickButton7, bm.ClickButton9, bm.ClickButton10,
			bm.ClickButton12, bm.ClickButton13, bm.ClickButton14, bm.ClickButton6, bm.ClickButton11, bm.ClickButton8, bm.ClickChangeBackground };
		Transform content = Ui("ContentPanel", scrollView).transform;
		for (int k = 0; k < categories.Length; k++)
			UiButton("Button" + (k + 1), content, -350 + 50 * k, -550, categories[k]).AddComponent<Image>().sprite = bm.imgNormal;
		bm.buttonsCategories = Ui("ButtonsCategories", canvas);
		Ui("Scrollbar", Ui("ScrollField", bm.buttonsCategories.transform).transform, 0, -650).AddComponent<Scrollbar>();
		bm.elementi = Ui("Elementi", panel);
		bm.katanci = Ui("Katanci", panel);
		UnityAction[] elements = { bm.ClickElement1, bm.ClickElement2, bm.ClickElement3, bm.ClickElement4, bm.ClickElement5, bm.ClickElement6 };
		// One marks array is given to the clothing and the make-up component of every character.
		// Choosing an element on any of them therefore moves the same six marks.
		GameObject[] marks = new GameObject[6];
		bm.zakljucani = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			int n = i + 1;
			// Each lock overlay in Katanci sits at its element button's coordinates (x = -250 +
			// 100*i, y = -400). zakljucani[i], which ShopItemsScript toggles, therefore covers
			// Button(i+1).
			Transform button = UiButton("Button" + n, bm.elementi.transform, -250 + 100 * i, -400, elements[i]).transform;
			UiImage("Image" + n, button);
			marks[i] = UiImage("Oznaka" + n, button, 0, 0, false);
			bm.zakljucani[i] = UiImage("Zakljucan" + n, bm.katanci.transform, -250 + 100 * i, -400, false);
		}

		Glavna glavna = Holder<Glavna>("GlavnaSkripta");
		GameObject[] scenes = new GameObject[4];
		Sprite[] clothes = Sprites(0), makeUp = Sprites(7);
		bm.dressUpTeksture = new MenjajTeksturu[4];
		bm.makeUpTeksture = new MakeUpTeksture[4];
		for (int i = 0; i < 4; i++)
		{
			scenes[i] = Make("Scena" + (i + 1), null, 0, 0, 0, false);
			GameObject character = Make("Character" + (i + 1), scenes[i].transform, 0, 5, 0);
			// A 2x2x1 BoxCollider at the character's local y 5 makes each character a collider tap
			// target.
			character.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
			bm.voice.price[i] = Audio(character, 2f);
			character.AddComponent<Animation>();
			MenjajTeksturu dress = bm.dressUpTeksture[i] = character.AddComponent<MenjajTeksturu>();
			MakeUpTeksture face = bm.makeUpTeksture[i] = character.AddComponent<MakeUpTeksture>();
			// Parts creates seven SpriteRenderer children named after parts[first..first+6], with
			// clothing from 0 and make-up from 7. As a result, delovi[d] lines up with
			// elementi[d*10 + e-1].
			dress.delovi = Parts(character.transform, 0);
			face.delovi = Parts(character.transform, 7);
			dress.elementi = clothes;
			face.elementi = makeUp;
			dress.oznake = face.oznake = marks;
		}
		glavna.scena1 = scenes[0];
		glavna.scena2 = scenes[1];
		glavna.scena3 = scenes[2];
		glavna.scena4 = scenes[3];

		// MainScena sits at z -3 and Buttons at local (0, 25), which is world (0, 0, -3). Press
		// takes z from the parent, so these colliders are 7 units from the camera at z -10.
		bm.dugmiciSvi = Make("MainScena", null, 0, -25, -3);
		Transform buttons = Make("Buttons", bm.dugmiciSvi.transform, 0, 25, 0).transform;
		bm.allButtons = buttons.gameObject;
		// MainCamera reset the slot counter. btnMenu therefore gets slot 0 at (-6.5, 1.5),
		// btnFinish slot 5 at (6.5, 1.5) and btnDressUp slot 6 at (-6.5, 3).
		Presses(buttons, "btnMenu btnHome btnSave btnSettings btnShuffle btnFinish");
		bm.btnDressUp = Press("btnDressUp", buttons);
		bm.btnMakeUp = Press("btnMakeUp", buttons);
		// For e = 7..10 this adds dugmeElem7..dugmeElem10 and elem7_m..elem10_m. Press matches
		// "elem" case-sensitively, so only the _m names get the DugmeAnim Animation.
		for (int e = 7; e <= 10; e++)
			Presses(buttons, "dugmeElem" + e + " elem" + e + "_m");
		Transform more = Make("ostliHolder", Make("btnDesno", buttons).transform).transform;
		more.gameObject.AddComponent<Animator>();
		Presses(more, "btnPozadina btnKamera btnMoreGames");
		Transform right = Make("DugmiciDesno", buttons).transform;
		Transform music = Sliding("btnMusic", right), sound = Sliding("btnSound", right);
		bm.musicON = Press("btnMusicON", music);
		// Unlike the main menu, the OFF buttons start inactive here, so only the ON states show at
		// first.
		bm.musicOFF = Press("btnMusicOFF", music, false);
		bm.soundON = Press("btnSoundON", sound);
		bm.soundOFF = Press("btnSoundOFF", sound, false);
		Press("btnAbout", right).AddComponent<Animator>();

		bm.MenuChoose = Make("MenuChoose", null, 0, 0, -4, false);
		Presses(bm.MenuChoose.transform, "btnCloseMenuChoose btnTakePhoto btnLoadPhoto");
		bm.menuSlikanje = Make("MenuSlikanje", null, 0, 0, 0, false);
		bm.slikanje = Make("Slikanje", bm.menuSlikanje.transform, 0, 0, 0, false);
		bm.ucitajSliku = Make("UcitajSliku", bm.menuSlikanje.transform, 0, 0, 0, false);
		Make("SlikaKamera");
		bm.moreGamesDialog = Make("MoreGamesDialog", null, 0, 0, 0, false);
		Press("btnCloseMoreGames", bm.moreGamesDialog.transform);
		bm.shopDialog = Make("ShopDialog", null, 0, 0, 0, false);
		Press("btnCloseShopDialogSP", bm.shopDialog.transform);
		bm.aboutDialog = Dialog("AboutDialog");
		Press("btnCloseAbout", bm.aboutDialog.transform);
		UiButtons(bm.aboutDialog.transform, "AboutClose Site Facebook YouTube GooglePlay PrivacyPolicy RateUs",
			() => bm.CloseDialogEvent(bm.aboutDialog), bm.btnSite, bm.btnFacebook, bm.btnYouTube, bm.btnGooglePlay, bm.btnPrivacyPolicy, bm.btnRateUs);
		bm.rewardPanel = Dialog("RewardPanel");
		UiButtons(bm.rewardPanel.transform, "RewardWatch RewardClose", bm.RewardPanel, bm.CloseRewardPanel);
		bm.norewardPanel = Dialog("NoRewardPanel");
		UiButtons(bm.norewardPanel.transform, "NoRewardClose", () => bm.CloseDialogEvent(bm.norewardPanel));

		GameObject last = bm.ZadnjiEkran = Make("ZadnjiEkran", null, 0, 0, 0, false);
		ZadnjiEkran ze = last.AddComponent<ZadnjiEkran>();
		Make("Dialog", last.transform, 0, 0, 0, false).AddComponent<Renderer>();
		ze.ram = Make("Ram", last.transform, 0, 0, 1, false);
		ze.BtnHolder = Make("BtnHolder", last.transform, 0, 0, -5);
		Presses(ze.BtnHolder.transform, "btnShareFBZE btnWallpaper btnSaveToGallery btnRestartZE btnHomeZE btnMoreGamesZE btnRateZE btnShareZE");
		ze.Zatamni = Make("Zatamni", last.transform);
		ze.zatamniGlavni = Make("ZatamniGlavni", last.transform);
		// The loading panel is one object shared by ZadnjiEkran and ButtonManager.
		ze.loading = bm.loading = Make("Loading", last.transform, 0, 0, 0, false);
		ze.loadingImage = Picture("LoadingImage", ze.loading.transform);
		ze.watermark = new Texture2D(512, 128) { name = "watermark" };
		ze.characters = scenes;
		ze.Glavna = glavna.gameObject;
		ze.Komunikacija = bm.komunikacija;
		ze.buttonKomunikacija = bm.buttonKomunikacija;
		ze.Dugmici = bm.dugmiciSvi;
		ze.sounds = bm.voice;
		ze.buttonsCategories = bm.buttonsCategories;
		ze.menuSlike = bm.menuSlikanje;
	}

	/// <summary>
	/// Returns 70 sprites, ten for each of seven parts starting at first. Index i is element i%10 +
	/// 1 of parts[first + i/10], so in Sprites(7) index 23 is named "Oci 4".
	/// </summary>
	static Sprite[] Sprites(int first)
	{
		Sprite[] sprites = new Sprite[70];
		for (int i = 0; i < sprites.Length; i++)
			sprites[i] = Blank(parts[first + i / 10] + " " + (i % 10 + 1));
		return sprites;
	}

	static SpriteRenderer[] Parts(Transform character, int first)
	{
		SpriteRenderer[] renderers = new SpriteRenderer[7];
		for (int i = 0; i < renderers.Length; i++)
			renderers[i] = Picture(parts[first + i], character).GetComponent<SpriteRenderer>();
		return renderers;
	}
}
