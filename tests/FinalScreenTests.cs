/*
 * Checks the end screen that opens after saving or finishing a look: a PNG is written under the
 * harness folder, framed on screen, and the end-screen buttons reach the phone, the store and back
 * home. Saved pixels are read back with Texture2D and compared by row and column, with the screen
 * set to 360 by 640 so the sizes are known. Console output records ad, share, wallpaper, URL and
 * analytics calls.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class FinalScreenTests
{
	/// <summary>
	/// Saved photos go into this subfolder of the per-test folder.
	/// </summary>
	static string Photos(Play p) => Path.Combine(p.Dir, "Baby Dress Up Games");

	/// <summary>
	/// GetPixels is row by row from the bottom, so (359, 89) is index 89 * 360 + 359.
	/// </summary>
	static Color Pixel(Texture2D picture, int x, int y) => picture.GetPixels()[y * picture.width + x];

	static void AssertGrey(float level, Color c)
	{
		Assert.Equal(level, c.r, 2);
		Assert.Equal(level, c.g, 2);
		Assert.Equal(level, c.b, 2);
	}

	[Fact]
	public void Save_WritesNextPhotoWatermarkedAndFramed_SaveToGalleryCopiesIt_RestartReturnsToDressing()
	{
		using Play p = new Play("ScenaPlay", 0, 360, 640);
		Directory.CreateDirectory(Photos(p));
		// An existing Photo01 makes the next save pick Photo02.
		File.WriteAllBytes(Path.Combine(Photos(p), "Photo01.png"), new byte[] { 1 });
		p.Do("wait 1.3", "tap btnSave", "wait 1.5");
		Assert.Contains("Android activity: Eclipse_Reklame(Save!)", p.Output);
		string photo = Path.Combine(Photos(p), "Photo02.png");
		Texture2D saved = new Texture2D(2, 2);
		Assert.True(saved.LoadImage(File.ReadAllBytes(photo)));
		Assert.Equal(360 * 640, saved.GetPixels().Length);
		// In this scene the bottom 90 rows, y 0 to 89, come out 0.3 grey and row 90 upward black.
		AssertGrey(0.3f, Pixel(saved, 0, 0));
		AssertGrey(0.3f, Pixel(saved, 359, 89));
		AssertGrey(0f, Pixel(saved, 180, 90));
		AssertGrey(0f, Pixel(saved, 359, 639));

		Texture2D framed = (Texture2D)Get<Renderer>("ZadnjiEkran/Dialog").material.mainTexture;
		Assert.Equal(saved.GetPixels(), framed.GetPixels());
		// The photo quad keeps the 360:640 ratio: 14 * 0.5625 = 7.875 wide, 14 tall; the frame is
		// 3 wider and 2 taller.
		Assert.Equal(At(14 * 0.5625f, 14, 0.1f), Get<Transform>("ZadnjiEkran/Dialog").localScale.ToString());
		Assert.Equal(At(14 * 0.5625f + 3, 16, 0.1f), Get<Transform>("ZadnjiEkran/Ram").localScale.ToString());

		p.Do("tap btnSaveToGallery");
		// Saving to the gallery copies the PNG byte for byte under the same name.
		Assert.Equal(File.ReadAllBytes(photo), File.ReadAllBytes(Path.Combine(p.Dir, "Gallery", "Photo02.png")));

		p.Do("tap btnRestartZE");
		Assert.False(Shown("ZadnjiEkran"));
		Assert.True(Shown("ButtonsCategories"));
		Assert.Equal(ButtonManager.dressUpPos.ToString(), Get<Transform>("Scena1").localPosition.ToString());
		// A second save after restart continues numbering at Photo03.
		p.Do("tap btnSave", "wait 1.5");
		Assert.True(File.Exists(Path.Combine(Photos(p), "Photo03.png")));
		Assert.DoesNotContain("Exception", p.Output);
	}

	[Fact]
	public void Finish_ButtonsReachPhoneAndStore_HomeGoesThroughLoadingToMainMenu()
	{
		using Play p = new Play("ScenaPlay", 1, 360, 640);
		// Finishing also saves a photo, Photo01 in an empty folder, and requests the GameOver_A
		// ad.
		p.Do("wait 1.3", "tap btnFinish", "wait 1.5");
		Assert.Contains("Android activity: Eclipse_Reklame(GameOver_A)", p.Output);
		Assert.True(File.Exists(Path.Combine(Photos(p), "Photo01.png")));
		p.Do("tap btnWallpaper", "tap btnShareZE", "tap btnShareFBZE", "tap btnMoreGamesZE", "tap btnRateZE");
		// The wallpaper is set at the screen size, 360x640.
		Assert.Contains("Android activity: wallpaper set, 360x640", p.Output);
		Assert.Contains("Android activity: Share()", p.Output);
		Assert.Contains("Android activity: Share(http://link.example/game)", p.Output);
		Assert.Contains("OpenURL: " + GlavnaBiranje.linkMoreGames, p.Output);
		Assert.Contains("OpenURL: " + GlavnaBiranje.linkRateUs, p.Output);

		p.Do("tap btnHomeZE");
		// On the end screen analytics names the scene "zadnjiekran".
		Assert.Contains("Analytics: scene zadnjiekran, button btnHomeZE", p.Output);
		Assert.Equal("ScenaPlay > Loading > ScenaMain", p.Route(3.5f));
	}
}
