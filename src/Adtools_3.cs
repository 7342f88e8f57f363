/*
 * Bridges game code to the Android activity through UnityPlayer.currentActivity, and keeps static
 * flags that record the state of ads and reward videos. The static methods call activity methods
 * by name and are skipped in the editor. The public instance methods take one string and report
 * back: whether a reward video is available, whether it was watched, or whether it was cut short.
 * OnEnable keeps the host object alive across scene loads so these callbacks still find it.
 */
using UnityEngine;

public class Adtools_3 : MonoBehaviour {
	/// <summary>
	/// Cleared by DaLiImaVideo before each query and set to true only by IzAS_statusRewardVideo.
	/// </summary>
	public  static bool imaRewardVideo = false;
	/// <summary>
	/// Chooses which object IZ_AS_OdgledanVideo notifies. It is reset to true after every watched
	/// video, so setting it to false affects only the next video.
	/// </summary>
	public  static bool pozivZaZvezdicu = true;
	public  static bool odgledanVideo = false;
	public  static bool isBannerLoaded = false;
	public  static bool canShowBanner = false;
	public static void showInterstitial(string lokacija)
	{
		// In the editor nothing happens; on a device the location string is passed to the
		// activity's Eclipse_Reklame method.
		if(!Application.isEditor)
		{

			// The using blocks release the Java class and activity references as soon as the call
			// returns.
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					currentActivity.Call("Eclipse_Reklame",lokacija);
				}
			}
		}
	}
	public static bool DaLiImaVideo(){
		Debug.Log ("DaLiImaVideo");
		// In the editor the flag is not cleared, so the method returns whatever value the flag
		// last held.
		if(!Application.isEditor)
		{
			imaRewardVideo = false;
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					currentActivity.Call("ImaLiVideoReward", string.Empty);
				}
			}
		}
		Debug.Log ("Bool promenljiva za video: "+imaRewardVideo);
		// Cleared before each query, so it holds this query's answer: IzAS_statusRewardVideo sets
		// it during the call when a video is ready.
		return imaRewardVideo;
	}
	public static void PrikaziRewardVideo(){
		if(!Application.isEditor)
		{
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					currentActivity.Call("ShowRewardVide0", string.Empty);
				}
			}
		}
		// odgledanVideo is cleared after the request and becomes true again only through
		// IZ_AS_OdgledanVideo.
		odgledanVideo = false;
	}
	
	/// <summary>
	/// Same request as PrikaziRewardVideo, but it forwards videoPozicija so the activity can tell
	/// apart what the video is for.
	/// </summary>
	public static void PrikaziRewardVideo2(string videoPozicija){
		if(!Application.isEditor)
		{
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					currentActivity.Call("ShowRewardVide0", videoPozicija);
				}
			}
		}
		odgledanVideo = false;
	}

	/// <summary>
	/// The argument is ignored; any call at all means a reward video is ready.
	/// </summary>
	public void IzAS_statusRewardVideo(string test){
		imaRewardVideo=true;
		Debug.Log("IZ_AS_DaLiImaVideo u da grani imaVideo: "+imaRewardVideo);
	}
	
	/// <summary>
	/// For example, ima "treci" calls GlavnaBiranje.Instance.Kupljen3. Any value other than drugi,
	/// treci or cetvrti unlocks nothing but still runs the notification below.
	/// </summary>
	public void  IZ_AS_OdgledanVideo(string ima){
		if (ima == "drugi") 
		{
			odgledanVideo = true;
			GlavnaBiranje.Instance.Kupljen2 ();
			Debug.Log ("Odgledan Drugi");
		} else if (ima == "treci") 
		{
			odgledanVideo = true;
			GlavnaBiranje.Instance.Kupljen3 ();
			Debug.Log ("Odgledan Treci");
		} else if (ima == "cetvrti") 
		{
			odgledanVideo = true;
			GlavnaBiranje.Instance.Kupljen4 ();
			Debug.Log ("Odgledan Cetvrti");
		}
		Debug.Log("IZ_AS_OdgledanVideo");
		// Either branch finds its target by name, so an object called "Main Camera" or "Skripta"
		// must be active, or Find returns null.
		if(pozivZaZvezdicu)
		{
			GameObject.Find("Main Camera").SendMessage("OdgledanVideo",ima);
			
			Debug.Log("OdgledanVideo  pozivZaZvezdicu");
			
			ButtonManager.Instance.NastaviKlikIzAS();

		}else
		{
			
			GameObject.Find("Skripta").SendMessage("nastaviSaKlikPosleVidea",ima);
			Debug.Log("nastaviSaKlikPosleVidea   u else pozivZaZvezdicu");

		}
		 // Restored to the default so the next video again notifies the camera path.
		 pozivZaZvezdicu=true;

		odgledanVideo = true;
		Debug.Log("IZ_AS_OdgledanVideo  odgledanVideo   "+odgledanVideo);

	}
	public void PrekinuoVideo(string ima)
	{
		// Called when a video is cut short; it only clears the flag and notifies no one.
		odgledanVideo = false;
		Debug.Log("NIJE ODGLEDAN VIDEO!!!!!!!!  "+odgledanVideo);
	}
	public static void ShowBanner()
	{
		if(!Application.isEditor)
		{
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					currentActivity.Call("ShowBanner", string.Empty);
				}
			}
		}
			
	}
	public static void HideBanner()
	{
		if(!Application.isEditor)
		{
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					currentActivity.Call("HideBanner", string.Empty);
				}
			}
		}
	}
	void Start () {
	}
	void OnEnable(){
		// Keeps this object, and so the callback target, alive through later scene loads.
		DontDestroyOnLoad (this.gameObject);
	}
}
