/*
 * Drives a four-character selection screen in Unity. A scrollbar moves four character holders, the
 * dots in kruzici mark which one is centred, and tapping an unlocked character starts loading the
 * "Loading" scene. While the screen opens, LateUpdate slides the scrollbar from 1 to 0 with
 * character audio and animators off, then turns them back on, enables charactersCollider and
 * starts IntroduceDinah. Update closes dialogs on Escape, snaps the scrollbar to one of four stops
 * after a drag, and routes mouse-up raycast hits by collider name to the settings, shop and audio
 * buttons. Unlocks of characters 2–4 live in static flags, lock icons and PlayerPrefs strings,
 * while music and voice toggles are stored as 0/1 ints under "zvuk" and "sound".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class GlavnaBiranje : MonoBehaviour
{
	/// <summary>
	/// Name returned by the latest mouse-up raycast in Update, or string.Empty when nothing within
	/// range was hit.
	/// </summary>
	private string rez = string.Empty;
	/// <summary>
	/// Set in Awake, so it points at whichever instance woke last.
	/// </summary>
	public static GlavnaBiranje Instance;

	public Transform swapCollider;

	/// <summary>
	/// Link targets opened or forwarded by the about-dialog handlers such as btnSite and btnRateUs.
	/// </summary>
	public static string linkRateUs = "https://play.google.com/store/apps/details?id=com.example.kidsgame";
	public static string linkMoreGames = "https://play.google.com/store/apps/developer?id=Example+Studio";
	public static string linkSite = "http://studio.example/";
	public static string linkFB = "https://www.facebook.com/ExampleStudio";
	public static string linkYT = "https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID";
	public static string linkPP = "http://studio.example/privacy-policy/";

	public GameObject moreGamesDialog;
	public GameObject quitDialog;
	public GameObject shopDialog;
	public Sound soundHome;
	public GameObject allButtons;
	public DugmiciKomunikacija buttonsFlurry;

	public GameObject aboutDialog;
	public GameObject homeSound;
	public GameObject komunikacija;

	public GameObject pitalicaVideo;
	/// <summary>
	/// Static, so they outlive scene loads. Awake sets them from PlayerPrefs, Kupljen2-4 and
	/// OtkljucajSve set them, and ZakljucajSve clears them.
	/// </summary>
	public static bool unlocked2;
	public static bool unlocked3;
	public static bool unlocked4;

	/// <summary>
	/// Lock overlays for characters 2, 3 and 4 at indices 0, 1 and 2. The CharacterNClick methods
	/// decide locked or not from these objects' activeSelf, not from the static flags.
	/// </summary>
	public GameObject[] katanci;
	/// <summary>
	/// Character voice sources. Awake and SoundControl set their volume to 0.9 when voices are on
	/// and to 0 when they are off.
	/// </summary>
	public AudioSource prica1;
	public AudioSource prica2;
	public AudioSource prica3;
	public AudioSource prica4;
	public static string loadingScene;

	/// <summary>
	/// Four page dots. The code keeps exactly one active, at the index of the centred character (0
	/// for scrollbar value 0, up to 3 for value 1).
	/// </summary>
	public GameObject[] kruzici;

	private int clickUlevo = 0;
	private int clickUdesno = 0;
	/// <summary>
	/// 0 while the right-hand button column is up and 1 while it is down. DugmiciLevoAnimacija
	/// flips it and DugmiciLevoReset returns it to 0.
	/// </summary>
	private int isButtonsDown = 0;
	float distance;
	/// <summary>
	/// Slot count and radius used by PostaviPoziciju.
	/// </summary>
	private int brojLikova = 4;
	private int udaljenostOdCentra = 4;
	/// <summary>
	/// zvuk caches the music setting and sound caches the voice setting, both read from PlayerPrefs
	/// in Awake.
	/// </summary>
	private int zvuk;
	private int sound;
	/// <summary>
	/// One-shot gates for the four stops in OnSliderChange. Entering a stop clears its own flag and
	/// arms its neighbours, so staying inside a window does not restart the introduction.
	/// </summary>
	bool test1 = false;
	bool test2 = true;
	bool test3 = false;
	bool test4 = false;
	private int index = 0;
	/// <summary>
	/// True during the opening slide. LateUpdate animates the scrollbar only while it is set, and
	/// OnSliderChange ignores value changes until it is cleared.
	/// </summary>
	bool startingSlider = true;
	/// <summary>
	/// Armed on mouse up and cleared on mouse down, once a stop is reached, or on an exception.
	/// While it is true, Update moves the scrollbar toward a stop each frame.
	/// </summary>
	bool mouseUpCharacter = false;


	float oldValue;
	/// <summary>
	/// Set in Start and cleared by the first IntroduceDinah that reaches its rate check, so that
	/// check runs at most once while this component lives.
	/// </summary>
	bool showAdds = false;
	bool musicTest = true;
	bool soundTest = true;

	void OnGUI() {

	}

	/// <summary>
	/// Scales Background to fit the camera aspect (width/height). The checks run in order and a
	/// later match wins: 0.75 passes both &gt; 0.63 and &gt; 0.7 and ends at 1.95, while 9:16
	/// (0.5625) gets 1.47. Ratios from 0.6 to 0.63 match no branch and keep the scale set in the
	/// scene.
	/// </summary>
	void OnEnable()
	{
		Debug.Log ("MainScena");
		GameObject pozadina = GameObject.Find ("Background");
		float ratio = Camera.main.aspect;
		if (ratio > 0.63f) {
			pozadina.transform.localScale = new Vector3 (1.75f, 1.75f, 1);
		}
		if (ratio > 0.7f) {
			pozadina.transform.localScale = new Vector3 (1.95f, 1.95f, 1);
		}
		if (ratio < 0.6f) {
			pozadina.transform.localScale = new Vector3 (1.47f, 1.47f, 1);
		}
	}
	/// <summary>
	/// A character counts as unlocked only if its stored string equals the exact marker that
	/// Kupljen2-4 write. Any other value, including the empty one from ZakljucajSve, leaves it
	/// locked. soundON, soundOFF, musicON, musicOFF, homeSound and prica1-4 must all be assigned,
	/// or this throws.
	/// </summary>
	void Awake()
	{
		Instance = this;
		if (PlayerPrefs.HasKey ("Otkljucan2") && PlayerPrefs.GetString ("Otkljucan2") == "aaaaa") {
			unlocked2 = true;
			katanci [0].SetActive (false);
		}
		if (PlayerPrefs.HasKey ("Otkljucan3") && PlayerPrefs.GetString ("Otkljucan3") == "aaaaa") {
			unlocked3 = true;
			katanci [1].SetActive (false);
		}
		if (PlayerPrefs.HasKey ("Otkljucan4") && PlayerPrefs.GetString ("Otkljucan4") == "aaaaa") {
			unlocked4 = true;
			katanci [2].SetActive (false);
		}
		// Writing the default of 1 first means the HasKey check below always succeeds, so voices
		// start on when nothing has been stored yet.
		if (!PlayerPrefs.HasKey ("sound")) {
			PlayerPrefs.SetInt ("sound", 1);
		}
		if (PlayerPrefs.HasKey ("sound")) {
			sound = PlayerPrefs.GetInt ("sound");
		}
		if (sound == 1) {
			soundON.SetActive (true);
			soundOFF.SetActive (false);
			
			prica1.volume = 0.9f;
			prica2.volume = 0.9f;
			prica3.volume = 0.9f;
			prica4.volume = 0.9f;
		} else {
			soundON.SetActive (false);
			soundOFF.SetActive (true);

			prica1.volume = 0.0f;
			prica2.volume = 0.0f;
			prica3.volume = 0.0f;
			prica4.volume = 0.0f;
		}
		if (!PlayerPrefs.HasKey ("zvuk")) {
			PlayerPrefs.SetInt ("zvuk", 1);
		}
		if (PlayerPrefs.HasKey ("zvuk")) {
			zvuk = PlayerPrefs.GetInt ("zvuk");
		}
		if (zvuk == 1) {
			musicON.SetActive (true);
			musicOFF.SetActive (false);
			homeSound.SetActive (true);
			homeSound.GetComponent<AudioSource>().enabled = true;
		} else {
			musicOFF.SetActive (true);
			musicON.SetActive (false);
			
			homeSound.SetActive (false);
		}

		// Characters are placed here, before Start and before the first LateUpdate slide.
		StartCharacterPositions();
	}


	/// <summary>
	/// Re-applies the music state read in Awake. It disables the characters' GraphicRaycaster so
	/// that no character can be tapped until LateUpdate ends the opening slide.
	/// </summary>
	void Start()
	{
		Adtools_3.canShowBanner = true;
		Adtools_3.ShowBanner ();

		if (zvuk == 1) {

			homeSound.SetActive (true);
			homeSound.GetComponent<AudioSource>().enabled = true;
		} else {

			homeSound.SetActive (false);
		}
		charactersCollider.enabled = false;
		startingSlider = true;
		showAdds = true;
	}

	/*
	 * 	Ovo je funkcija koja pokrece funkicju Update nakon sto se izvrse sve ostale
	 */
	void LateUpdate()
	{
		// time starts at 0 and rises by deltaTime/1.5 per frame, so the slide takes about 1.5 s
		// (about 90 frames at 60 fps). Mathf.Lerp clamps its factor, so the value first equals 0
		// exactly once time reaches 1.
		if (startingSlider) {
			string path = "Characters/Holder/ScrollRect/Scrollbar";
			string characterHolder = "Characters/Holder/ScrollRect/Holder";
			Scrollbar myScrollbar = GameObject.Find (path).GetComponent<Scrollbar> ();
			// Character voices and animations are switched off on every frame of the slide, so
			// characters passing under the view stay silent and still.
			AudioSource[] withoutAudios = GameObject.Find (characterHolder).GetComponentsInChildren<AudioSource> ();
			Animator[] withoutAnimator = GameObject.Find (characterHolder).GetComponentsInChildren<Animator> ();
			foreach (var item in withoutAnimator) {
				item.enabled = false;
			}
			foreach (var item in withoutAudios) {
				item.enabled = false;
			}
			myScrollbar.numberOfSteps = 1;
			myScrollbar.value = Mathf.Lerp (1f, 0f, time);
			if (time < 1.0f)
				time += Time.deltaTime / 1.5f;

			if (myScrollbar.value == 0) {
				startingSlider = false;
				myScrollbar.numberOfSteps = 1;

				foreach (var item in withoutAudios) {
					item.enabled = true;
				}
				foreach (var item in withoutAnimator) {
					item.enabled = true;
				}
				// The slide ends at value 0, which is the first character, so the first dot is
				// shown.
				kruzici [0].SetActive (true);
				myScrollbar.value = 0;
				// Raycasts to the characters resume only now. The first introduction then starts,
				// and IntroduceDinah's time > 1 check is normally true from here on.
				charactersCollider.enabled = true;
				StartCoroutine (IntroduceDinah ());
			}
		}	
	}


	float time;

	void Update() 
	{
		// Each Escape press closes only the first open dialog in this order: quit, about, shop,
		// rate, video prompt. The quit dialog opens only when none of these is open and
		// AD_tools2.reklamaUToku is false.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			if (quitDialog.activeSelf) {
				quitDialog.SetActive (false);
				charactersCollider.enabled = true;
			} else if (aboutDialog.activeSelf) {
				aboutDialog.SetActive (false);
				Adtools_3.canShowBanner = true;
				Adtools_3.ShowBanner ();
				// Closing about restores the banner and re-enables button colliders after 0.3 s
				// and the character raycaster after 0.5 s, undoing what the btnAbout case did.
				StartCoroutine (ButtonsColliderState (true));
				StartCoroutine (TurnOnCharColliders (true));
			} else if (shopDialog.activeSelf) {
				shopDialog.SetActive (false);
			} else if (rateDialog.activeSelf) {
				rateDialog.SetActive (false);
				StartCoroutine (TurnOnCharColliders (true));
			} else if (pitalicaVideo.activeSelf) {
				pitalicaVideo.SetActive (false);
				StartCoroutine (TurnOnCharColliders (true));
			} else if(!AD_tools2.reklamaUToku) {
				quitDialog.SetActive (true);
				charactersCollider.enabled = false;
			}

		}
		/*
		 * Ovaj if radi kada se podigne prst sa ekrana a zavrsen je deo gde se karakter slajduje to znaci da ce morati da se poravna na 
		 * jednu od 4 pozicije
		*/

		if (mouseUpCharacter && !AD_tools2.reklamaUToku) {
			string path = "Characters/Holder/ScrollRect/Scrollbar";
			float koefPoravnanjaKaraktera = 0;
			// Only drags wider than 3 pixels snap. A tap leaves the flag set but moves nothing.
			if (Mathf.Abs (mouseUp - mouseDown) > 3) {
				try {
					Scrollbar myScrollbar = GameObject.Find (path).GetComponent<Scrollbar> ();
					float scrollbarValue = myScrollbar.value;
					float tmpScrollbarValue = 0f;
					// facingRight is true when the finger moved left or stayed put. With the
					// offset at 0, tmpScrollbarValue equals the current value in both branches.
					if (mouseDown - mouseUp >= 0) {
						facingRight = true;
					} else {
						facingRight = false;
					}
					
					if (facingRight) {
						tmpScrollbarValue = myScrollbar.value + koefPoravnanjaKaraktera;
					} else {
						tmpScrollbarValue = myScrollbar.value - koefPoravnanjaKaraktera;
					}

					// Stops are 0, 0.33, 0.66 and 1. Inside a window the value moves toward its
					// stop by a factor of deltaTime*10, about a sixth of the remaining gap at 60
					// fps. A value outside every window, such as 0.5, is left where it is by this
					// block.
					if (tmpScrollbarValue > 0.3f && tmpScrollbarValue < 0.36f) {
						myScrollbar.value = Mathf.Lerp (tmpScrollbarValue, 0.33f, Time.deltaTime * 10);
					} else if (tmpScrollbarValue <= 0.03f) {
						myScrollbar.value = Mathf.Lerp (tmpScrollbarValue, 0f, Time.deltaTime * 10);
					} else if (tmpScrollbarValue >= 0.63f && tmpScrollbarValue < 0.69f) {
						myScrollbar.value = Mathf.Lerp (tmpScrollbarValue, 0.66f, Time.deltaTime * 10);
					} else if (tmpScrollbarValue >= 0.97f) {
						myScrollbar.value = Mathf.Lerp (tmpScrollbarValue, 1f, Time.deltaTime * 10);
					}

					// Within the tight bands (below 0.01, 0.32–0.34, 0.65–0.67, above 0.99) the
					// value is set exactly to the stop and snapping ends.
					if (tmpScrollbarValue < 0.01f) {
						mouseUpCharacter = false;
						myScrollbar.value = 0f;
					} else if (0.32f < tmpScrollbarValue && tmpScrollbarValue < 0.34f) {
						mouseUpCharacter = false;
						myScrollbar.value = 0.33f;
					} else if (0.65f < tmpScrollbarValue && tmpScrollbarValue < 0.67f) {
						mouseUpCharacter = false;
						myScrollbar.value = 0.66f;
					} else if (tmpScrollbarValue > 0.99f) {
						mouseUpCharacter = false;
						myScrollbar.value = 1f;

					}
				} catch {
					// If the scrollbar lookup or anything else throws, snapping is disarmed so the
					// failure does not repeat every frame.
					mouseUpCharacter = false;
					return;
				}
			}
		}

		// A new touch cancels any snap in progress and records where the drag started.
		if (Input.GetMouseButtonDown (0)) {
			mouseUpCharacter = false;
			mouseDown = Input.mousePosition.x;
		}
		
		// Mouse up records where the drag ended and arms snapping for the next frames, even when
		// the release lands on a button.
		if (Input.GetMouseButtonUp (0)) {
			mouseUpCharacter = true;
			mouseUp = Input.mousePosition.x;
		
			rez = RaycastFunct (Input.mousePosition);
			string respawnTmp = RaycastFunct (Input.mousePosition);
			if (rez != string.Empty && rez != "Zatamni" && rez != "Slider") {
			}

			if (rez == "Zatamni") {
				Debug.Log ("Zatamni");
			}

			// Runs only when the raycast hit something other than "Zatamni" and two raycasts
			// agree. RaycastAll then finds the collider with that name, and the switch runs once
			// for each matching hit. Renaming a button object breaks this routing.
			if (rez != string.Empty && rez != "Zatamni" && rez == respawnTmp) {
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit[] hits = Physics.RaycastAll (ray);
				if (hits != null) {
					foreach (RaycastHit hit in hits) {
						if (hit.collider.gameObject.name == respawnTmp) {
							switch (hit.collider.gameObject.name) {
							case "SliderArea":
								mouseUpCharacter = true;
								mouseUp = Input.mousePosition.x;

								break;		
							// Settings toggles the right-hand button column, and only when no
							// quit, shop or rate dialog is open and no AD_tools2.reklamaUToku is
							// in progress.
							case "btnSettings":
								if (!quitDialog.activeSelf && !shopDialog.activeSelf && !rateDialog.activeSelf && !AD_tools2.reklamaUToku) {
									buttonsFlurry.SendMessage ("ButtonClick", "ScenaBiranje***btnSettings");
									soundHome.PlayClickSound ();
									AnimateButton (GameObject.Find (rez));
									DugmiciLevoAnimacija ();
								}
								break;
							case "btnSoundSettings":
								if (!quitDialog.activeSelf && !shopDialog.activeSelf && !AD_tools2.reklamaUToku) {
									buttonsFlurry.SendMessage ("ButtonClick", "ScenaBiranje***btnSoundSettings");
									soundHome.PlayClickSound ();
									AnimateButton (GameObject.Find (rez));
								}
								break;
							// Opening about disables every BoxCollider under allButtons and the
							// character raycaster, and hides the banner. Escape or
							// CloseDialogEvent restores them.
							case "btnAbout":
								buttonsFlurry.SendMessage ("ButtonClick", "ScenaBiranje***btnAbout");
								soundHome.PlayClickSound ();
								charactersCollider.enabled = false;

								BoxCollider[] tmp = allButtons.GetComponentsInChildren<BoxCollider> ();
								for (int i = 0; i < tmp.Length; i++) {
									tmp [i].enabled = false;
								}

								Adtools_3.HideBanner ();
								Adtools_3.canShowBanner = false;
								aboutDialog.SetActive (true);
								break;
							case "btnShop":
								if(!quitDialog.activeSelf && !shopDialog.activeSelf) {
									AnimateButton (GameObject.Find (rez));
									buttonsFlurry.SendMessage ("ButtonClick", "ScenaBiranje***btnShop");
									soundHome.PlayClickSound ();

									shopDialog.SetActive (true);
								}
								break;
							case "btnCloseShop":
								// Closing the shop puts the camera back at x = 0 and switches it
								// to perspective.
								Camera.main.transform.localPosition = new Vector3 (0f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
								Camera.main.orthographic = false;
								shopDialog.SetActive (false);
								buttonsFlurry.SendMessage ("ButtonClick", "ScenaBiranje***btnCloseShop");	
								break;
							// ON and OFF run the same toggle. MusicControl flips the stored value,
							// so which icon was tapped does not choose the new state. The sound
							// cases below work the same way.
							case "btnMusicON":
								if (!aboutDialog.activeSelf) {
									AnimateButton (GameObject.Find ("Canvas/Buttons/DugmiciDesno/btnMusic"));
									soundHome.PlayClickSound ();
									MusicControl ();
								}
								break;
							case "btnMusicOFF":
								if (!aboutDialog.activeSelf) {
									AnimateButton (GameObject.Find ("Canvas/Buttons/DugmiciDesno/btnMusic"));
									soundHome.PlayClickSound ();
									MusicControl ();
								}
								break;
							case "btnSoundON":
								if (!aboutDialog.activeSelf) {
									AnimateButton (GameObject.Find ("Canvas/Buttons/DugmiciDesno/btnSound"));
									soundHome.PlayClickSound ();	
									SoundControl ();
								}
								break;
							case "btnSoundOFF":
								if (!aboutDialog.activeSelf) {
									AnimateButton (GameObject.Find ("Canvas/Buttons/DugmiciDesno/btnSound"));
									soundHome.PlayClickSound ();	
									SoundControl ();
								}
								break;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Reads the language code (default "local_en") and finds its group by substring Contains on
	/// the comma lists. Each Button1-4 holder then gets an x from likoviPozicija. For "local_es"
	/// (group 2): Button1→200, Button2→-200, Button3→-600, Button4→600. A code in no list gets the
	/// group-1 order. All four holders must exist under the path, or this throws.
	/// </summary>
	private void StartCharacterPositions() {
		string jezik = PlayerPrefs.GetString ("jezik", "local_en");
		string jezici1 = "local_en, local_bl, local_cz, local_de, local_el, local_fr, local_hr, local_hu, local_nl, local_pl, local_ru, local_sr, local_sw";
		string jezici2 = "local_ar, local_es, local_it, local_pt, local_ro, local_tr";
		string jezici3 = "local_in, local_ko, local_ms, local_th, local_vi, local_zh";
		GameObject[] holders = new GameObject[4];
		string locationsHolder = string.Empty;
		for (int j = 0; j < 4; j++) {
			locationsHolder = "Characters/Holder/ScrollRect/Holder/Button" + (j + 1);	
			holders [j] = GameObject.Find (locationsHolder);
		}

		if (jezici1.Contains (jezik)) {
			holders [0].transform.localPosition = new Vector3 (likoviPozicija[0], 0, 0);
			holders [1].transform.localPosition = new Vector3 (likoviPozicija[1], 0, 0);
			holders [2].transform.localPosition = new Vector3 (likoviPozicija[2], 0, 0);
			holders [3].transform.localPosition = new Vector3 (likoviPozicija[3], 0, 0);
		} else if(jezici2.Contains(jezik)) {
			holders [0].transform.localPosition = new Vector3 (likoviPozicija[2], 0, 0);
			holders [1].transform.localPosition = new Vector3 (likoviPozicija[1], 0, 0);
			holders [2].transform.localPosition = new Vector3 (likoviPozicija[0], 0, 0);
			holders [3].transform.localPosition = new Vector3 (likoviPozicija[3], 0, 0);
		} else if(jezici3.Contains(jezik)) {
			holders [0].transform.localPosition = new Vector3 (likoviPozicija[2], 0, 0);
			holders [1].transform.localPosition = new Vector3 (likoviPozicija[1], 0, 0);
			holders [2].transform.localPosition = new Vector3 (likoviPozicija[3], 0, 0);
			holders [3].transform.localPosition = new Vector3 (likoviPozicija[0], 0, 0);
		} else {
			holders [0].transform.localPosition = new Vector3 (likoviPozicija[0], 0, 0);
			holders [1].transform.localPosition = new Vector3 (likoviPozicija[1], 0, 0);
			holders [2].transform.localPosition = new Vector3 (likoviPozicija[2], 0, 0);
			holders [3].transform.localPosition = new Vector3 (likoviPozicija[3], 0, 0);
		}

	}

	#region BUTTON CLICK
	/// <summary>
	/// facingRight is written by the snapping code. mouseDown and mouseUp are screen x positions of
	/// the last press and release.
	/// </summary>
	private bool facingRight = true;
	private float mouseDown;
	private float mouseUp;
	/// <summary>
	/// Local x positions for the four holder slots, 400 units apart and centred on 0.
	/// </summary>
	private float[] likoviPozicija = new float[]{ -600f, -200f, 200f, 600f };
	/// <summary>
	/// BtnK1-4 jump the scrollbar to the same stops the snapping uses (0, 0.33, 0.66, 1) and show
	/// the matching dot.
	/// </summary>
	public void BtnK1(Scrollbar scroll) {
		scroll.value = 0f;
		for (int i = 0; i < 4; i++) {
			if (i == 0)
				kruzici [i].SetActive (true);
			else
				kruzici [i].SetActive (false);
		}
	}
	public void BtnK2(Scrollbar scroll) {
		scroll.value = 0.33f;
		for (int i = 0; i < 4; i++) {
			if (i == 1)
				kruzici [i].SetActive (true);
			else
				kruzici [i].SetActive (false);
		}
	}
	public void BtnK3(Scrollbar scroll) {
		scroll.value = 0.66f;
		for (int i = 0; i < 4; i++) {
			if (i == 2)
				kruzici [i].SetActive (true);
			else
				kruzici [i].SetActive (false);
		}
	}
	public void BtnK4(Scrollbar scroll) {
		scroll.value = 1f;
		for (int i = 0; i < 4; i++) {
			if (i == 3)
				kruzici [i].SetActive (true);
			else
				kruzici [i].SetActive (false);
		}
	}

	/// <summary>
	/// Each about-dialog link opens its target and reports a "ButtonClick" string through
	/// SendMessage on buttonsFlurry.
	/// </summary>
	public void btnSite() {
		Application.OpenURL(linkSite);
		buttonsFlurry.SendMessage ("ButtonClick", "about***linkSite");
	}

	/// <summary>
	/// The Facebook and YouTube links go to komunikacija through SendMessage instead of
	/// Application.OpenURL.
	/// </summary>
	public void btnFacebook() {
		komunikacija.SendMessage ("FaceLike", linkFB);	
		buttonsFlurry.SendMessage ("ButtonClick", "about***linkFacebook");
	}

	public void btnYoutube() {
		komunikacija.SendMessage ("Youtube", linkYT);
		buttonsFlurry.SendMessage ("ButtonClick", "about***linkYoutube");
	}

	public void btnGooglePlay() {
		Application.OpenURL (linkMoreGames);
		buttonsFlurry.SendMessage ("ButtonClick", "about***linkGooglePlay");
	}

	public void btnPrivacyPolicy() {
		Application.OpenURL (linkPP);
		buttonsFlurry.SendMessage ("ButtonClick", "about***linkPrivacyPolicy");
	}

	public GameObject rateDialog;

	/// <summary>
	/// With close true it also hides the rate dialog and re-enables character raycasts after 0.5 s.
	/// </summary>
	public void btnRateUs(bool close) {
		Debug.Log("Rate us");
		Application.OpenURL (linkRateUs);
		buttonsFlurry.SendMessage ("ButtonClick", "about***linkRateUs");
		if (close) {
			rateDialog.SetActive (false);
			StartCoroutine (TurnOnCharColliders (true));
		}
	}

	/// <summary>
	/// Sets every BoxCollider under allButtons after a 0.3 s wait, so the buttons stay inert for a
	/// moment after a dialog closes.
	/// </summary>
	IEnumerator ButtonsColliderState(bool active)
	{
		yield return new WaitForSeconds (0.3f);

		BoxCollider[] tmp = allButtons.GetComponentsInChildren<BoxCollider> ();
		for (int i = 0; i < tmp.Length; i++)  
			tmp [i].enabled = active;
	}

	/// <summary>
	/// Kupljen2-4 each set the static flag, store the marker that Awake checks on the next launch,
	/// hide that character's lock and close the video prompt.
	/// </summary>
	public void Kupljen2() {
		unlocked2 = true;
		PlayerPrefs.SetString ("Otkljucan2", "aaaaa");
		katanci [0].SetActive (false);
		pitalicaVideo.SetActive (false);
	}

	public void Kupljen3() {
		unlocked3 = true;
		PlayerPrefs.SetString ("Otkljucan3", "aaaaa");
		katanci [1].SetActive (false);
		pitalicaVideo.SetActive (false);
	}

	public void Kupljen4() {
		unlocked4 = true;
		PlayerPrefs.SetString ("Otkljucan4", "aaaaa");
		katanci [2].SetActive (false);
		pitalicaVideo.SetActive (false);
	}

	/// <summary>
	/// Clears odgledanVideo and passes Adtools_3.PrikaziRewardVideo2 a label for the character
	/// chosen in otkljucajLika. No unlock is done in this method, and with otkljucajLika at 0 it
	/// only logs.
	/// </summary>
	public void pustiVideoReweard()
	{
		Debug.Log ("pustiVideoReweard1");

		if (otkljucajLika == 2) {
			Adtools_3.odgledanVideo = false;
			Adtools_3.PrikaziRewardVideo2 ("drugi");
			Debug.Log ("otkljucajLika Drugi");
		} else if (otkljucajLika == 3) {
			Adtools_3.odgledanVideo = false;
			Adtools_3.PrikaziRewardVideo2 ("treci");
			Debug.Log ("otkljucajLika Treci");
		} else if (otkljucajLika == 4) {
			Adtools_3.odgledanVideo = false;
			Adtools_3.PrikaziRewardVideo2 ("cetvrti");
			Debug.Log ("otkljucajLika Cetvrti");
		} else {
			Debug.Log ("Video je odgledan ali je doslo do neke greske i nije otkljucan lik!");
		}
		Debug.Log ("pustiVideoReweard2");
	}
		

	/// <summary>
	/// Character number (2, 3 or 4) set by the click handlers only when the prompt offers a video.
	/// It stays at its last value afterwards.
	/// </summary>
	private int otkljucajLika = 0;

	#region BUTTON_FUNCTION

	public void OtkljucajSve() {
		unlocked2 = true;
		unlocked3 = true;
		unlocked4 = true;
		katanci [0].SetActive (false);
		katanci [1].SetActive (false);
		katanci [2].SetActive (false);
		PlayerPrefs.SetString ("Otkljucan2", "aaaaa");
		PlayerPrefs.SetString ("Otkljucan3", "aaaaa");
		PlayerPrefs.SetString ("Otkljucan4", "aaaaa");
	}

	/// <summary>
	/// Writing empty strings fails Awake's marker comparison, so characters stay locked after a
	/// restart as well.
	/// </summary>
	public void ZakljucajSve() {
		unlocked2 = false;
		unlocked3 = false;
		unlocked4 = false;
		katanci [0].SetActive (true);
		katanci [1].SetActive (true);
		katanci [2].SetActive (true);
		PlayerPrefs.SetString ("Otkljucan2", string.Empty);
		PlayerPrefs.SetString ("Otkljucan3", string.Empty);
		PlayerPrefs.SetString ("Otkljucan4", string.Empty);
	}

	IEnumerator MyLoadLevel( string name )
	{
		// The Loading scene's Splash goes on to NextLevel, set before the 1 s wait; the scene named
		// by the argument loads after it.
		Splash.NextLevel = "ScenaPlay";
		yield return  new WaitForSeconds(1);
		Application.LoadLevel(name);
	}


	/// <summary>
	/// Plays the first introduction. When voices are on it waits the clip length minus 0.5 s, so
	/// Button1 needs an AudioSource with a clip. The rate dialog opens only when the stored brUlaza
	/// is exactly 3, and bumping it to 4 means this branch cannot match again.
	/// </summary>
	IEnumerator IntroduceDinah()
	{
		int mySound = PlayerPrefs.GetInt ("sound", 1);
		soundHome.PlayIntroduceDinah ();
		string audioPath = "Characters/Holder/ScrollRect/Holder/Button1";
		GameObject talk1 = GameObject.Find (audioPath);
		AudioSource audioSourceAria = GameObject.Find (audioPath).GetComponent<AudioSource> ();

		if (talk1) {
			if (mySound == 1) {
				yield return new WaitForSeconds (audioSourceAria.clip.length - 0.5f);
			}
		} else {
			yield return null;	
		}
		if (time > 1) {
			yield return new WaitForSeconds (0.2f);
			
			if (showAdds) {
				int brUlaza = PlayerPrefs.GetInt ("brUlaza", 0);
				if (brUlaza == 3) {
					Debug.Log ("RATE US");
					brUlaza++;
					PlayerPrefs.SetInt ("brUlaza", brUlaza);
					charactersCollider.enabled = false;
					rateDialog.SetActive (true);
				}
				showAdds = false;
			}
		}
	}

	/// <summary>
	/// Restores the character raycaster after a 0.5 s delay.
	/// </summary>
	IEnumerator TurnOnCharColliders(bool state)
	{
		yield return new WaitForSeconds (0.5f);
		charactersCollider.enabled = state;
	}

	/// <summary>
	/// Same wait pattern as IntroduceDinah for Button2, without the rate check. The second lookup
	/// only yields one more frame. IntroducePhilip and IntroduceCharacter4 repeat this for Button3
	/// and Button4.
	/// </summary>
	IEnumerator IntroduceAria()
	{
		int mySound = PlayerPrefs.GetInt ("sound", 1);
		soundHome.PlayIntroduceAria ();
		string audioPath = "Characters/Holder/ScrollRect/Holder/Button2";
		GameObject talk2 = GameObject.Find (audioPath);
		AudioSource audioSourceAria = GameObject.Find (audioPath).GetComponent<AudioSource> ();

		if (talk2) {
			if (mySound == 1) {
				yield return new WaitForSeconds (audioSourceAria.clip.length - 0.5f);
			}
		} else {
			yield return null;	
		}

		talk2 = GameObject.Find (audioPath);
		if (talk2) {
			if (mySound == 1) {
				yield return null;
			}
		} else {
			yield return null;	
		}
	}
	IEnumerator IntroducePhilip()
	{
		int mySound = PlayerPrefs.GetInt ("sound", 1);
		soundHome.PlayIntroducePhilip ();
		string audioPath = "Characters/Holder/ScrollRect/Holder/Button3";
		GameObject talk3 = GameObject.Find (audioPath);
		AudioSource audioSourceAria = GameObject.Find (audioPath).GetComponent<AudioSource> ();

		if (talk3) {
			if (mySound == 1) {
				yield return new WaitForSeconds (audioSourceAria.clip.length - 0.5f);
			}
		} else {
			yield return null;	
		}

		talk3 = GameObject.Find (audioPath);
		if (talk3) {
			if (mySound == 1) {
				yield return null;
			}
		} else {
			yield return null;	
		}
	}

	IEnumerator IntroduceCharacter4()
	{
		int mySound = PlayerPrefs.GetInt ("sound", 1);
		soundHome.PlayIntroduceCharacter4 ();
		string audioPath = "Characters/Holder/ScrollRect/Holder/Button4";
		GameObject talk4 = GameObject.Find (audioPath);
		AudioSource audioSourceAria = GameObject.Find (audioPath).GetComponent<AudioSource> ();

		if (talk4) {
			if (mySound == 1) {
				yield return new WaitForSeconds (audioSourceAria.clip.length - 0.5f);
			}
		} else {
			yield return null;	
		}

		talk4 = GameObject.Find (audioPath);
		if (talk4) {
			if (mySound == 1) {
				yield return null;
			}
		} else {
			yield return null;	
		}
	}

	/// <summary>
	/// Point on a circle of radius udaljenostOdCentra at height 1, stepping -2π/brojLikova per
	/// slot. With 4 slots of radius 4: pos 0 → (0, 1, -4), pos 1 → (-4, 1, 0), pos 2 → (0, 1, 4).
	/// </summary>
	Vector3 PostaviPoziciju(int pos) {
		float angle = (-2f * Mathf.PI / brojLikova);
		float x = udaljenostOdCentra * Mathf.Sin (angle * (float)pos);
		float z = udaljenostOdCentra * Mathf.Cos (angle * (float)pos);
		return new Vector3 (x, 1f, -z);
	}

	/// <summary>
	/// Sends "dole" or "gore" to the music, sound and about buttons and flips isButtonsDown, so
	/// repeated taps alternate between lowering and raising.
	/// </summary>
	void DugmiciLevoAnimacija()
	{
		string dugmicDesniPath = "Canvas/Buttons/DugmiciDesno/btnMusic";
		string dugmicDesniPath1 = "Canvas/Buttons/DugmiciDesno/btnSound";
		string dugmicDesniPath2 = "Canvas/Buttons/DugmiciDesno/btnAbout";
		GameObject dugmicDesni = GameObject.Find (dugmicDesniPath);
		GameObject dugmicDesni1 = GameObject.Find (dugmicDesniPath1);
		GameObject dugmicDesni2 = GameObject.Find (dugmicDesniPath2);
		if (isButtonsDown == 0) {
			dugmicDesni.GetComponent<Animator> ().SetTrigger ("dole");
			dugmicDesni1.GetComponent<Animator> ().SetTrigger ("dole");
			dugmicDesni2.GetComponent<Animator> ().SetTrigger ("dole");

			isButtonsDown = 1;
		} else {
			dugmicDesni.GetComponent<Animator> ().SetTrigger ("gore");
			dugmicDesni1.GetComponent<Animator> ().SetTrigger ("gore");
			dugmicDesni2.GetComponent<Animator> ().SetTrigger ("gore");
	
			isButtonsDown = 0;
		}
	}

	/// <summary>
	/// Raises the column only if it is down. When it is already up, no trigger is sent.
	/// </summary>
	void DugmiciLevoReset()
	{
		string dugmicDesniPath = "Canvas/Buttons/DugmiciDesno/btnMusic";
		string dugmicDesniPath1 = "Canvas/Buttons/DugmiciDesno/btnSound";
		string dugmicDesniPath2 = "Canvas/Buttons/DugmiciDesno/btnAbout";
		GameObject dugmicDesni = GameObject.Find (dugmicDesniPath);
		GameObject dugmicDesni1 = GameObject.Find (dugmicDesniPath1);
		GameObject dugmicDesni2 = GameObject.Find (dugmicDesniPath2);
		if (isButtonsDown == 1) {
			dugmicDesni.GetComponent<Animator> ().SetTrigger ("gore");
			dugmicDesni1.GetComponent<Animator> ().SetTrigger ("gore");
			dugmicDesni2.GetComponent<Animator> ().SetTrigger ("gore");
			isButtonsDown = 0;
		}
	}

	/// <summary>
	/// Acts only on objects whose name contains "btn". The object needs an Animation component with
	/// a "DugmeAnim" clip.
	/// </summary>
	void AnimateButton(GameObject btn)
	{
		if (btn.name.Contains ("btn")) {
			btn.GetComponent<Animation> () ["DugmeAnim"].speed = 1.0f;
			btn.GetComponent<Animation> ().Play ("DugmeAnim");
		}
	}

	/// <summary>
	/// Casts from the camera through the given screen point and returns the name of the first hit
	/// within 30 units, or string.Empty if nothing is hit.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit tmp;
		Ray ray;
		ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		if (Physics.Raycast (ray, out tmp, 30.0f)) {
			return tmp.transform.name.ToString ();
		}
		return string.Empty;
	}
	#endregion
	#region UI_QUITING
	/// <summary>
	/// Application.Quit has no effect inside the Unity editor.
	/// </summary>
	public void QuitGame()
	{
		buttonsFlurry.SendMessage ("ButtonClick", "ScenaBiranje***Quit");
		soundHome.PlayClickSound ();
		Resources.UnloadUnusedAssets ();
		Debug.Log ("Izlazim iz igre");
		Application.Quit ();
	}

	/// <summary>
	/// For any dialog, re-enables button colliders after 0.3 s and character raycasts after 0.5 s,
	/// then deactivates it. Only an object named exactly "AboutDialog" also restores the banner and
	/// calls showInterstitial.
	/// </summary>
	public void CloseDialogEvent(GameObject obj)
	{
		if (obj.name.Equals ("AboutDialog")) {
			Adtools_3.canShowBanner = true;
			Adtools_3.ShowBanner ();
			Adtools_3.showInterstitial ("Ulaz");
		}
		buttonsFlurry.SendMessage ("ButtonClick", "ScenaBiranjeShop***Cancel");
		soundHome.PlayClickSound ();
		StartCoroutine (ButtonsColliderState (true));
		StartCoroutine (TurnOnCharColliders (true));
		obj.SetActive (false);
	}
	#endregion

	#region CHARACTER_CLICK
	/// <summary>
	/// Character 1 has no lock. Unless AD_tools2.reklamaUToku is set, it stops all introductions,
	/// stores zero-based index 0 in ButtonManager.redBrojLika and loads "Loading" after
	/// MyLoadLevel's 1 s wait.
	/// </summary>
	public void Character1Click() {
		Adtools_3.DaLiImaVideo ();
		if (!AD_tools2.reklamaUToku) {
			StopIntroduceAll ();
			buttonsFlurry.SendMessage ("ButtonClick", "ScenaBiranje***Character1");
			Adtools_3.canShowBanner = false;
			Adtools_3.showInterstitial ("Lik 1!");
			ButtonManager.redBrojLika = 0;
			ButtonManager.isMakeUp = 0;
			StartCoroutine (MyLoadLevel ("Loading"));
		}
	}
	/// <summary>
	/// A locked character opens the video prompt. When Adtools_3.imaRewardVideo is true the prompt
	/// offers the video with the Watch button shown, and otherwise it shows the locked text with
	/// Watch hidden. An unlocked character loads with redBrojLika 1. Character3Click and
	/// Character4Click follow this with lock indices 1 and 2 and redBrojLika 2 and 3.
	/// </summary>
	public void Character2Click()
	{
		Adtools_3.DaLiImaVideo ();
		Debug.Log ("Character2Click " + Adtools_3.imaRewardVideo);
		if (!AD_tools2.reklamaUToku) {
			if (katanci [0].activeSelf) {

				pitalicaVideo.SetActive (true);
				if (Adtools_3.imaRewardVideo) {
					otkljucajLika = 2;
					Debug.Log ("W a t c h  v i d e o \n a n d  u n l o c k ?");
					GameObject.Find (textpath).GetComponent<Text> ().text = "W a t c h  v i d e o \n a n d  u n l o c k ?";
					GameObject.Find (textpath).GetComponent<Text> ().lineSpacing = 1.5f;
					GameObject.Find (textpath).GetComponent<RectTransform> ().localPosition = new Vector3 (0, 50, 0);
					GameObject.Find (textpath).GetComponent<Text> ().fontSize = 35;
					GameObject.Find (textpath).transform.parent.Find (watchDugme).gameObject.SetActive (true);
				} else {
					Debug.Log ("L O C K E D !");
					GameObject.Find (textpath).GetComponent<Text> ().text = "L O C K E D !";
					GameObject.Find (textpath).GetComponent<Text> ().lineSpacing = 1;
					GameObject.Find (textpath).GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0, 0);
					GameObject.Find (textpath).GetComponent<Text> ().fontSize = 60;
					GameObject.Find (textpath).transform.parent.Find (watchDugme).gameObject.SetActive (false);
				}

			} else {
				Debug.Log ("otkljucan katanac prolazi dalje");
				Adtools_3.canShowBanner = false;
				StopIntroduceAll ();
				buttonsFlurry.SendMessage ("ButtonClick", "ScenaBiranje***Character2");
				ButtonManager.redBrojLika = 1;
				ButtonManager.isMakeUp = 0;
				Adtools_3.showInterstitial ("Ulaz");
				StartCoroutine (MyLoadLevel ("Loading"));
			}
		}
	}

	// The Watch button, found under the prompt's image so that a hidden one is found too.
	private string watchDugme = "Watch";
	/// <summary>
	/// Text is looked up only after pitalicaVideo is activated, because GameObject.Find returns
	/// only active objects.
	/// </summary>
	private string textpath = "PitalicaVideo/Canvas/Zatamni/Image/WatchText";
	public void Character3Click()
	{
		Adtools_3.DaLiImaVideo ();
		Debug.Log ("Character3Click " + Adtools_3.imaRewardVideo);
		if (!AD_tools2.reklamaUToku) {
			if (katanci [1].activeSelf) {

				pitalicaVideo.SetActive (true);
				if (Adtools_3.imaRewardVideo) {
					otkljucajLika = 3;
					Debug.Log ("W a t c h  v i d e o \n a n d  u n l o c k ?");
					GameObject.Find (textpath).GetComponent<Text> ().text = "W a t c h  v i d e o \n a n d  u n l o c k ?";
					GameObject.Find (textpath).GetComponent<Text> ().lineSpacing = 1.5f;
					GameObject.Find (textpath).GetComponent<RectTransform> ().localPosition = new Vector3 (0, 50, 0);
					GameObject.Find (textpath).GetComponent<Text> ().fontSize = 35;
					GameObject.Find (textpath).transform.parent.Find (watchDugme).gameObject.SetActive (true);
				} else {
					Debug.Log ("L O C K E D !");
					GameObject.Find (textpath).GetComponent<Text> ().text = "L O C K E D !";
					GameObject.Find (textpath).GetComponent<Text> ().lineSpacing = 1;
					GameObject.Find (textpath).GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0, 0);
					GameObject.Find (textpath).GetComponent<Text> ().fontSize = 60;
					GameObject.Find (textpath).transform.parent.Find (watchDugme).gameObject.SetActive (false);
				}

			} else {
				Debug.Log ("otkljucan katanac prolazi dalje");
				Adtools_3.canShowBanner = false;
				StopIntroduceAll ();
				buttonsFlurry.SendMessage ("ButtonClick", "ScenaBiranje***Character3");
				ButtonManager.redBrojLika = 2;
				ButtonManager.isMakeUp = 0;
				Adtools_3.showInterstitial ("Ulaz");
				StartCoroutine (MyLoadLevel ("Loading"));
			}
		}
	}
	public void Character4Click()
	{
		Adtools_3.DaLiImaVideo ();
		if (!AD_tools2.reklamaUToku) {
			if (katanci [2].activeSelf) {

				pitalicaVideo.SetActive (true);
				if (Adtools_3.imaRewardVideo) {
					otkljucajLika = 4;
					GameObject.Find (textpath).GetComponent<Text> ().text = "W a t c h  v i d e o \n a n d  u n l o c k ?";
					GameObject.Find (textpath).GetComponent<Text> ().lineSpacing = 1.5f;
					GameObject.Find (textpath).GetComponent<RectTransform> ().localPosition = new Vector3 (0, 50, 0);
					GameObject.Find (textpath).GetComponent<Text> ().fontSize = 35;
					GameObject.Find (textpath).transform.parent.Find (watchDugme).gameObject.SetActive (true);
				} else {
					GameObject.Find (textpath).GetComponent<Text> ().text = "L O C K E D !";
					GameObject.Find (textpath).GetComponent<Text> ().lineSpacing = 1;
					GameObject.Find (textpath).GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0, 0);
					GameObject.Find (textpath).GetComponent<Text> ().fontSize = 60;
					GameObject.Find (textpath).transform.parent.Find (watchDugme).gameObject.SetActive (false);
				}

			} else {
				Adtools_3.canShowBanner = false;
				StopIntroduceAll ();
				buttonsFlurry.SendMessage ("ButtonClick", "ScenaBiranje***Character4");
				ButtonManager.redBrojLika = 3;
				ButtonManager.isMakeUp = 0;
				Adtools_3.showInterstitial ("Ulaz");
				StartCoroutine (MyLoadLevel ("Loading"));
			}
		}
	}

	/// <summary>
	/// Checks Adtools_3.odgledanVideo right after calling PrikaziRewardVideo and unlocks character
	/// 2 or 3 only if it is already true. Every other case, including otkljucajLika 4, lands in the
	/// else branch. odgledanVideo is cleared on every path.
	/// </summary>
	public void PustiVideoReweard()
	{
		Adtools_3.PrikaziRewardVideo ();
		if (otkljucajLika == 2 && Adtools_3.odgledanVideo) {
			Adtools_3.odgledanVideo = false;
			Kupljen2 ();
		} else if(otkljucajLika == 3 && Adtools_3.odgledanVideo) {
			Adtools_3.odgledanVideo = false;
			Kupljen3 ();
		} else {
			Adtools_3.odgledanVideo = false;
			Debug.Log ("Video je odgledan ali je doslo do neke greske i nije otkljucan lik!");
		}
		Debug.Log ("pustiVideoReweard2");
	}

	/// <summary>
	/// Stops all four introductions before a scene load, so no voice keeps playing from this
	/// screen.
	/// </summary>
	void StopIntroduceAll() {
		Debug.Log ("Test: Stop introduce all");
		soundHome.StopIntroduceCharacter1 ();
		soundHome.StopIntroduceCharacter2 ();
		soundHome.StopIntroduceCharacter3 ();
		soundHome.StopIntroduceCharacter4 ();
		Debug.Log ("Test: ZAVRSIO Stop introduce all");
	}
	#endregion
	#region SLIDER_CHANGE_Heart_OF_PROGRAM!
	/// <summary>
	/// Windows are 0–0.15, 0.3–0.35, 0.6–0.7 and 0.8–1. Entering an armed window stops the
	/// neighbours' introductions, starts its own by name and moves the dot. Only test2 starts
	/// armed, so jumping from the first stop straight to the third plays nothing until a neighbour
	/// has been visited.
	/// </summary>
	public void OnSliderChange() {
		string path = "Characters/Holder/ScrollRect/Scrollbar";
		Scrollbar myScrollbar = GameObject.Find (path).GetComponent<Scrollbar> ();
		float scrollbarValue = myScrollbar.value;

		GameObject[] images = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			string pathTmp = "Characters/Holder/ScrollRect/Holder/Image" + (i + 1);
			images [i] = GameObject.Find (pathTmp);
		}
		if (!startingSlider) {
			if (scrollbarValue >= 0 && scrollbarValue < 0.15 && test1) {
				soundHome.StopIntroduceCharacter2 ();
				StartCoroutine ("IntroduceDinah");
				test1 = false;
				test2 = true;
				for (int i = 0; i < 4; i++) {
					if (i == 0)
						kruzici [i].SetActive (true);
					else
						kruzici [i].SetActive (false);
				}
			} else if (scrollbarValue > 0.3 && scrollbarValue < 0.35 && test2) {
				soundHome.StopIntroduceCharacter3 ();
				soundHome.StopIntroduceCharacter1 ();
				StartCoroutine ("IntroduceAria");
				test2 = false;
				test1 = true;
				test3 = true;
				for (int i = 0; i < 4; i++) {
					if (i == 1)
						kruzici [i].SetActive (true);
					else
						kruzici [i].SetActive (false);
				}
			} else if (scrollbarValue > 0.6 && scrollbarValue < 0.7 && test3) {
				soundHome.StopIntroduceCharacter2 ();
				soundHome.StopIntroduceCharacter4 ();
				StartCoroutine ("IntroducePhilip");
				test3 = false;
				test2 = true;
				test4 = true;
				for (int i = 0; i < 4; i++) {
					if (i == 2)
						kruzici [i].SetActive (true);
					else
						kruzici [i].SetActive (false);
				}
			} else if (scrollbarValue > 0.8 && scrollbarValue <= 1 && test4) {
				soundHome.StopIntroduceCharacter3 ();
				StartCoroutine ("IntroduceCharacter4");
				test4 = false;
				test3 = true;
				for (int i = 0; i < 4; i++) {
					if (i == 3)
						kruzici [i].SetActive (true);
					else
						kruzici [i].SetActive (false);
				}
			}
		}
	}
	#endregion
	#region MUSIC_AND_SOUND
	/// <summary>
	/// Paired icons. Exactly one of each ON/OFF pair is kept active.
	/// </summary>
	public GameObject musicON;
	public GameObject musicOFF;
	public GameObject soundON;
	public GameObject soundOFF;

	/// <summary>
	/// A missing "zvuk" key counts as 0, so the first call turns music on. A stored 0 turns music
	/// on and stores 1; any other value turns it off and stores 0, swapping the icons and
	/// activating or deactivating homeSound.
	/// </summary>
	public void MusicControl() {
		int neki;
		int zvukTmp;
		if (PlayerPrefs.HasKey ("zvuk")) {
			zvukTmp = PlayerPrefs.GetInt ("zvuk");
		} else{
			zvukTmp = 0;
		}

		if (zvukTmp == 0) {
			musicTest = true;
		} else{
			musicTest = false;
		}
		Debug.Log ("#zvukTmp" + zvukTmp);
		if (musicTest) {
			musicON.SetActive (true);
			musicOFF.SetActive (false);
			
			homeSound.SetActive (true);
			neki = 1;
		} else {
			musicOFF.SetActive (true);
			musicON.SetActive (false);
		
			homeSound.SetActive (false);
			neki = 0;
		}
		PlayerPrefs.SetInt ("zvuk", neki);
	}

	/// <summary>
	/// A missing "sound" key counts as 0, so the first call turns voices on.
	/// </summary>
	public void SoundControl() {
		int neki;
		int soundTmpKarakteri;
		if (PlayerPrefs.HasKey ("sound")) {
			soundTmpKarakteri = PlayerPrefs.GetInt ("sound");
		} else{
			soundTmpKarakteri = 0;
		}

		// Same flip for character voices: icons, voice volumes and the stored value.
		if (soundTmpKarakteri == 0) {
			soundTest = true;
		} else{
			soundTest = false;
		}
		Debug.Log ("#soundTmp" + soundTmpKarakteri);
		if (soundTest) {
			soundON.SetActive (true);
			soundOFF.SetActive (false);
			prica1.volume = 0.9f;
			prica2.volume = 0.9f;
			prica3.volume = 0.9f;
			prica4.volume = 0.9f;
			neki = 1;
		} else {
			soundON.SetActive (false);
			soundOFF.SetActive (true);
			
			prica1.volume = 0.0f;
			prica2.volume = 0.0f;
			prica3.volume = 0.0f;
			prica4.volume = 0.0f;
			neki = 0;
		}
		PlayerPrefs.SetInt ("sound", neki);
	}
	#endregion
	#endregion
	/// <summary>
	/// Raycaster for the character buttons. It is turned off while dialogs or the opening slide
	/// would otherwise let character taps through.
	/// </summary>
	public UnityEngine.UI.GraphicRaycaster charactersCollider;
}
