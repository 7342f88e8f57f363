/*
 * Runs the end screen of the dress-up flow. On enable it shows the banner, freezes the character's
 * animations, makes sure the photo folder exists, and starts Slikaj, which hides the UI, picks an
 * unused photo number, captures the screen and waits for the file to appear. ShowPicture then
 * resizes the watermark to the screen width, stamps it onto the screenshot, overwrites the same
 * file, records its path in masterPath and shows it framed. Update turns taps into button actions
 * by raycasting on both press and release. Reset puts the dress-up scene back and deactivates this
 * object.
 */
using System.Collections;
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using System.Xml.Schema;


public class ZadnjiEkran : MonoBehaviour {

	/// <summary>
	/// Full path of the raw screenshot that Slikaj waits for; Skaliranje reads it.
	/// </summary>
	string putanja = string.Empty;
	/// <summary>
	/// Name of the object under the last press; on release it is compared with the object hit then.
	/// </summary>
	string rez = string.Empty;

	/// <summary>
	/// Starts with a slash because it is appended directly to persistentDataPath and also used as a
	/// relative capture name.
	/// </summary>
	string folderName = "/Baby Dress Up Games";

	/// <summary>
	/// Empty until CombineTexture writes the watermarked photo; the wallpaper and gallery actions
	/// pass this path on.
	/// </summary>
	string masterPath = string.Empty;

	public GameObject buttonKomunikacija;
	public GameObject[] characters;
	public GameObject Glavna;
	public GameObject Komunikacija;
	public GameObject Dugmici;
	public GameObject BtnHolder;
	public Voice sounds;
	private GameObject mainCharacter;
	public GameObject Zatamni;
	public GameObject zatamniGlavni;
	private GameObject KameraSlika;
	/// <summary>
	/// Number of the current photo, persisted under the "brojka" key.
	/// </summary>
	private int brojka;
	private byte[] screenshot;
	public GameObject ram;
	public GameObject buttonsCategories;
	public GameObject menuSlike;
	private Animation[] anim;
	public GameObject loading; 
	public GameObject loadingImage;


	/// <summary>
	/// Resized in place to the screen width every time a picture is shown.
	/// </summary>
	public Texture2D watermark; 
	public Texture2D watermarkUnity;

	void OnPause()
	{
	}

	void Start()
	{
		float aspect = Camera.main.aspect;

		// Same override order as Splash: an aspect of 0.75 ends at 1.95, and an aspect of 0.61
		// keeps the scene scale.
		if(aspect>0.63)
		{
			loadingImage.transform.localScale = new Vector3(1.75f,1.75f,1f);
		}
		if(aspect>0.7)
		{
			loadingImage.transform.localScale = new Vector3(1.95f,1.95f,1f);	
		}
		if(aspect<0.6)
		{
			loadingImage.transform.localScale = new Vector3(1.47f,1.47f,1f);	
		}
	}


	void OnEnable()
	{
		Adtools_3.canShowBanner = true;
		Adtools_3.ShowBanner ();

		// ButtonManager.redBrojLika must be a valid index into characters.
		mainCharacter = characters[ButtonManager.redBrojLika];
		anim = mainCharacter.GetComponentsInChildren<Animation>();
		// Animations stay off so the pose is still for the capture; Reset turns them back on.
		foreach(Animation a in anim)
		{
			a.GetComponent<Animation>().enabled = false;
		}
		// If the folder cannot be created, the method returns before Slikaj starts, so no photo is
		// taken.
		if (!Directory.Exists (Application.persistentDataPath + folderName)) 
		{
			try
			{
				Directory.CreateDirectory (Application.persistentDataPath + folderName);
			}
			catch
			{
				Debug.Log ("Nema dovoljno mesta na uredjaju.");
				return;
			}
		} 

		StartCoroutine(Slikaj());

	}

	IEnumerator Slikaj()
	{
		Dugmici.transform.localPosition = new Vector3 (0, 0, -20f);
		buttonsCategories.SetActive (false);
		BtnHolder.SetActive (false);
		Zatamni.SetActive (false);

		// Example: with 3 stored, 4 is tried; if Photo04.png already exists it moves on to 5. Note
		// that 12 gives "Photo012".
		if (PlayerPrefs.HasKey ("brojka")) 
		{
			brojka = PlayerPrefs.GetInt ("brojka");
		} else 
		{
			brojka = 0;
		}

		brojka++;

		while (File.Exists (Application.persistentDataPath + folderName + "/Photo0" + brojka.ToString () + ".png")) 
		{
			brojka++;
		}

		sounds.PlaySoundKamera ();
		// The number is saved before capturing, so the next visit starts past it even if this
		// capture fails.
		PlayerPrefs.SetInt ("brojka", brojka);
		putanja = Application.persistentDataPath + folderName + "/Photo0" + brojka.ToString () + ".png";
		yield return new WaitForFixedUpdate();
		Resources.UnloadUnusedAssets ();
		try
		{
			if (Screen.width < 800) 
			{
				try
				{
					// On mobile, Unity writes a relative capture name under persistentDataPath,
					// which is why putanja joins the same pieces to that folder.
					Application.CaptureScreenshot (folderName + "/Photo0" + brojka.ToString () + ".png",1);
				}
				catch
				{
					Debug.Log ("Nije kreirao screenshot");	
				}
			} 
			else 
			{
				try
				{
					Application.CaptureScreenshot (folderName + "/Photo0" + brojka.ToString () + ".png",1);
				}
				catch
				{
					Debug.Log ("Nije kreirao screenshot");	
				}
			}
		}
		catch
		{
			Debug.Log ("Nije kreirao screenshot");	
		}
		// The capture is written later, so this polls every two frames for as long as the file is
		// absent.
		while (!File.Exists (putanja)) 
		{
			Debug.Log ("Petlja");
			yield return null;
			yield return null;
		}

		yield return new WaitForSeconds(0.5f);
		// The character is hidden and its transform zeroed only after the file exists, so it still
		// appears in the capture.
		if(mainCharacter!=null)
		{
			mainCharacter.SetActive(false);
			mainCharacter.transform.position = new Vector3(0,0,0);
			mainCharacter.transform.localScale = new Vector3(1,1,1);
			mainCharacter.transform.rotation = Quaternion.Euler(0,0,0);
		}
		KameraSlika = GameObject.Find ("SlikaKamera");
		if(KameraSlika!=null)
		{
			KameraSlika.SetActive(false);
		}
		Debug.Log ("Ugasio kameru i zatamni");
		loading.SetActive(true);
		yield return new WaitForSeconds (0.5f);

		ShowPicture ();
	}

	/// <summary>
	/// If masterPath does not exist, the method returns early, leaving the loading screen on and
	/// the buttons hidden.
	/// </summary>
	void ShowPicture()
	{
		transform.GetChild (0).gameObject.SetActive (true);
		GameObject go_Dialog = GameObject.Find("ZadnjiEkran/Dialog");
		Texture2D spriteTexture = null;
		Skaliranje(Screen.width,putanja);
		if (File.Exists(masterPath))
		{
			// The 2x2 size is only a placeholder; LoadImage resizes the texture to the PNG's
			// dimensions.
			spriteTexture = new Texture2D (2, 2,TextureFormat.ARGB32,false);
			
			spriteTexture.LoadImage (File.ReadAllBytes (masterPath));
			int w =spriteTexture.width;
			int h =spriteTexture.height;

			// Example: a 720x1280 photo gives an aspect of 0.5625, so Dialog becomes 7.875 wide
			// and the frame 10.875 by 16.
			float aspect = (float)w/(float)h;
			go_Dialog.transform.localScale = new Vector3(14*aspect,14f,.1f);
			ram.transform.localScale = new Vector3(14*aspect+3f,16f,0.1f);
			go_Dialog.GetComponent<Renderer>().material.mainTexture =spriteTexture;
		}else
		{
			Debug.Log ("---> Putanja ne postiji"+ masterPath.ToString());
			return;
		}
		loading.SetActive (false);
		ram.SetActive (true);
		BtnHolder.SetActive (true);
		Zatamni.SetActive (true);

	}


	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(gameObject.activeSelf)
			{
				Reset ();
			}
		}

		// On press the object's name is stored and, if it is a button, it plays its press
		// animation.
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if(rez!=string.Empty)
			{
				if(rez!="Zatamni")
				{
					AnimateButton(GameObject.Find(rez));
				}
			}

		}

		// Releases are ignored while an ad is running. An action fires only if the release lands
		// on the same object as the press, so dragging off a button cancels it.
		if(Input.GetMouseButtonUp(0))
		{
			if(!AD_tools2.reklamaUToku)
			{
				if(rez!=string.Empty)
				{
					if(rez!="Zatamni")
					{
						AnimateButton(GameObject.Find(rez));
						string rez2 = RaycastFunct(Input.mousePosition);
						if (rez == rez2) 
						{

							if (rez2 == "btnShareFBZE") 
							{
								sounds.PlaySoundKlik();
								string com = "http://link.example/game";
								Debug.Log (com);
								if(!Application.isEditor)
								{
									using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
									{
										using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
										{
											currentActivity.Call("Share",com);
										}
									}
								}
							}
							else if (rez2 == "btnWallpaper")
							{
								buttonKomunikacija.SendMessage("ButtonClick" , "zadnjiekran***Wallpaper" );
								sounds.PlaySoundKlik();
								// Sends masterPath, the watermarked copy, not the raw capture.
								Komunikacija.SendMessage ("Wallpaper",masterPath);
							} 
							else if (rez2 == "btnSaveToGallery") 
							{
								buttonKomunikacija.SendMessage("ButtonClick" , "zadnjiekran***btnSaveToGallery" );
								sounds.PlaySoundKlik();
								Komunikacija.SendMessage ("SaveImageToGallery",masterPath);
							} 
							else if (rez2 == "btnRestartZE") 
							{
								buttonKomunikacija.SendMessage("ButtonClick" , "zadnjiekran***btnRestartZE" );
								sounds.PlaySoundKlik();
								Reset();
							} 
							else if (rez2 == "btnHomeZE") 
							{
								buttonKomunikacija.SendMessage("ButtonClick" , "zadnjiekran***btnHomeZE" );
								sounds.PlaySoundKlik();
								StartCoroutine(NaPocetak());
							} 
							else if (rez2 == "btnMoreGamesZE") 
							{
								buttonKomunikacija.SendMessage("ButtonClick" , "zadnjiekran***btnMoreGamesZE" );
								sounds.PlaySoundKlik();
								try
								{
									Application.OpenURL (GlavnaBiranje.linkMoreGames);
								}
								catch
								{
									Debug.LogError ("Greska more games");
								}
							} 
							else if (rez2 == "btnRateZE") 
							{
								buttonKomunikacija.SendMessage("ButtonClick" , "zadnjiekran***btnRateZE" );
								sounds.PlaySoundKlik();
								try
								{
									Application.OpenURL (GlavnaBiranje.linkRateUs);
								}
								catch
								{
									Debug.LogError ("Greska rate us");
								}
							} 
							else if (rez2 == "btnShareZE") 
							{
								Komunikacija.SendMessage ("Share",string.Empty);
								buttonKomunikacija.SendMessage("ButtonClick" , "zadnjiekran***btnShareZE" );
								sounds.PlaySoundKlik();

							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// The one-second wait lets the click sound play. NextLevel is set first so it holds ScenaMain
	/// when the Loading scene starts.
	/// </summary>
	IEnumerator NaPocetak()
	{
		yield return new WaitForSeconds (1f);
		Splash.NextLevel = "ScenaMain";
		Application.LoadLevel ("Loading");
	}


	public void  Share(string subject)
	{
		Debug.Log (subject);

		if(!Application.isEditor)
		{
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					currentActivity.Call("Share",subject);
				}
			}
		}

	}

	/// <summary>
	/// Only objects whose name contains "btn" are animated, at normal forward speed; this runs on
	/// both press and release.
	/// </summary>
	void AnimateButton(GameObject btn)
	{
		if(btn.name.Contains("btn"))
		{
			btn.GetComponent<Animation>()["DugmeAnim"].speed = 1f;
			btn.GetComponent<Animation>().Play("DugmeAnim");
		}
	}

	/// <summary>
	/// Restores the dress-up view: UI back on, animations re-enabled, and the character returned to
	/// ButtonManager.dressUpPos.
	/// </summary>
	void Reset()
	{
		Glavna.SetActive (true);
		ram.SetActive (false);
		Zatamni.SetActive (false);
		zatamniGlavni.SetActive(false);
		loading.SetActive (false);
		buttonsCategories.SetActive (true);
		Dugmici.transform.localPosition = new Vector3(0,-25f,-3f);
		foreach(Animation a in anim)
		{
			a.GetComponent<Animation>().enabled = true;
		}
		if(mainCharacter!=null)
		{
			mainCharacter.SetActive(true);
		}
		GameObject go_Dialog = GameObject.Find("ZadnjiEkran/Dialog");
		// Swapping in the "prazno" resource drops the reference to the photo texture before
		// UnloadUnusedAssets runs.
		go_Dialog.GetComponent<Renderer>().material.mainTexture = Resources.Load ("prazno") as Texture2D;
		mainCharacter.transform.localPosition = ButtonManager.dressUpPos;
		mainCharacter.transform.rotation = Quaternion.Euler (0,0,0);
		Resources.UnloadUnusedAssets ();
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Returns the name of the first collider hit within 30 units along the ray through the touch
	/// point, or an empty string if nothing is hit.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach+Vector3.forward*4.71f); 
		
		if(Physics.Raycast (ray, out hit, 30))
		{
			return hit.transform.name;
		}
		else
		{
			return string.Empty;
		}
	}


	/// <summary>
	/// Keeps the watermark's proportions. Example: a 512x256 watermark on a 720-wide screen gives a
	/// ratio of 0.5, so the requested size is 720x360; no resize is requested when the widths
	/// already match.
	/// </summary>
	void Skaliranje(int newWidth,string photoPath){
		//need to match height so image doesnt stretch
		float ratio = (float)watermark.height/(float)watermark.width;
		float newHeight = ratio * newWidth;
		//watermark
		if (watermark.width != newWidth) {
			TextureScale.Bilinear (watermark, newWidth, (int)newHeight);
		}

		Screenshot (photoPath);
	}

	void Screenshot(string photoPath)
	{
		Texture2D spriteTexture = null;
		#region screenshot
		byte[] fileData = File.ReadAllBytes(photoPath);
		// The size given here is replaced by the PNG's own size when LoadImage runs.
		spriteTexture = new Texture2D(Screen.width, Screen.height,TextureFormat.ARGB32,false );
		spriteTexture.LoadImage(fileData);
		spriteTexture.Apply();



		#endregion screenshot
		CombineTexture (watermark, spriteTexture);
	}

		
	/// <summary>
	/// Copies the screenshot pixels into a new screen-sized texture, since cols1 must hold exactly
	/// Screen.width times Screen.height pixels.
	/// </summary>
	void CombineTexture(Texture2D watermark,Texture2D screen)
	{
		Texture2D tempTex = new Texture2D (Screen.width, Screen.height, TextureFormat.ARGB32, true);
		//centering image on x axis 
		int dodatakX = 0;

		//centering on y axis (if watermark and tempTex have different heights
		int dodatakY = -((tempTex.height - watermark.height) / 2);

		Color[] cols1 = screen.GetPixels ();
		Color[] cols2 = watermark.GetPixels ();
		Color siva = new Color (0.3f, 0.3f, 0.3f, 1f);
		// Row offset example: height 1280 and watermark height 360 give dodatakY -460, so the row
		// is 640-180-460+i = i. The watermark therefore sits on the bottom rows (GetPixels starts
		// at the bottom) and, at full width, column = j.
		for (int i = 0; i < watermark.height; i++) 
		{
			for (int j = 0; j < watermark.width; j++) 
			{
				int indeks = (tempTex.width / 2) - (watermark.width / 2) + dodatakX + j + tempTex.width * ((tempTex.height / 2) - (watermark.height / 2) + dodatakY + i);
				// Watermark pixels that are not fully opaque add a 0.3 gray to the photo pixel;
				// fully opaque ones replace it.
				if (cols2 [j + i * watermark.width].a < 1f)
				{
					cols1 [indeks] = siva + cols1 [indeks];
				}
				else
				{
					cols1 [indeks] = cols2 [j + i * watermark.width];
				}
			}
		}
		tempTex.SetPixels (cols1);
		tempTex.Apply ();
		byte[] bytes = tempTex.EncodeToPNG();
		// This is the same path as putanja, so the raw capture is overwritten by the stamped
		// image, which ShowPicture then loads through masterPath.
		string saveFilePath = Application.persistentDataPath + folderName + "/Photo0" + brojka.ToString () + ".png";
		File.WriteAllBytes (saveFilePath, bytes);
		masterPath = saveFilePath;
	}
}
