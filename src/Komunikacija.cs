using UnityEngine;

/// <summary>
/// Hands wallpaper, gallery, share and link requests to the Android activity, under the same
/// method names. Every call is skipped in the editor.
/// </summary>
public class Komunikacija : MonoBehaviour {

	public void Wallpaper (string putanja)
	{
		PozoviAktivnost ("Wallpaper", putanja);
	}

	public void SaveImageToGallery (string putanja)
	{
		PozoviAktivnost ("SaveImageToGallery", putanja);
	}

	public void Share (string tekst)
	{
		PozoviAktivnost ("Share", tekst);
	}

	public void FaceLike (string link)
	{
		PozoviAktivnost ("FaceLike", link);
	}

	public void Youtube (string link)
	{
		PozoviAktivnost ("Youtube", link);
	}

	void PozoviAktivnost (string metod, string argument)
	{
		if (!Application.isEditor)
		{
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity"))
				{
					currentActivity.Call (metod, argument);
				}
			}
		}
	}
}
