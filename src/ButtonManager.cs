/*
 * Runs the play scene of a dress-up and make-up game. Start shows the character picked by the
 * static redBrojLika and frames it for clothing or make-up, then Update plays the opening scroll
 * animation, eases the character between the two framings, handles Escape and turns mouse releases
 * into raycast hits. Those hits and the public ClickElement, ClickButton and Click handlers all
 * lead to ButtonClickEvent, a switch on button name that changes clothes or make-up, records
 * unlocks and opens dialogs. The category handlers must run first, because they set komadOdece,
 * makeUpDeo and isDressUpButtons, and these decide what the six element buttons change.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine.UI;


public class ButtonManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts can reach the scene's manager after its Awake has run.
    /// </summary>
    public static ButtonManager Instance = null;

    /// <summary>
    /// A 0/1 flag for the right-side button holder: DugmiciDesnoAnimacija flips it,
    /// DugmiciDesnoReset clears it, and btnPozadina only acts while it is 1. Start resets it to 0
    /// because it is static and would otherwise carry over from an earlier visit.
    /// </summary>
    public static int buttonsDole = 0;
    /// <summary>
    /// A 0/1 flag flipped by DugmiciSettingsAnimacija to choose between its "dole" and "gore"
    /// triggers.
    /// </summary>
    public static int settingsDole = 0;

    /// <summary>
    /// Target position and scale for the make-up framing. Update eases the character toward them
    /// while goMakeUp is set.
    /// </summary>
    public static Vector3 makeUpPos = new Vector3(0, -7, 0);
    public static Vector3 makeUpZoom = new Vector3(2, 2, 1);
    /// <summary>
    /// Target position and scale for the dress-up framing. Start applies them directly when
    /// isMakeUp is 0, and the goDressUp easing ends on them.
    /// </summary>
    public static Vector3 dressUpPos = new Vector3(0, 2, 0);
    public static Vector3 dressUpZoom = new Vector3(1, 1, 1);

    //---> LISTA ODE>OCAKLJAVANIH ITEMA
    //***************************************************************************************
    public static string lockedItems = "00dugmeElem5*00dugmeElem2*01dugmeElem5*01dugmeElem1*02dugmeElem4*02dugmeElem6" +
        "*03dugmeElem4*03dugmeElem1*04dugmeElem6*04dugmeElem2*06dugmeElem1*06dugmeElem5*08elem2_m*08elem5_m*09elem5_m*09elem1_m" +
        "*011elem4_m*011elem6_m*012elem2_m*012elem6_m*013elem4_m*013elem1_m*05dugmeElem4*05dugmeElem6*010elem4_m*010elem1_m" +
        "*07elem2_m*07elem6_m10dugmeElem3*10dugmeElem6*11dugmeElem6*11dugmeElem2*12dugmeElem2*12dugmeElem6*13dugmeElem5*13dugmeElem2" +
        "*14dugmeElem3*14dugmeElem6*16dugmeElem1*16dugmeElem4*18elem2_m*18elem6_m*19elem2_m*19elem6_m*111elem6_m" +
        "*111elem2_m*112elem3_m*112elem6_m*113elem1_m*113elem4_m*15dugmeElem6*15dugmeElem2*110elem2_m*110elem4_m" +
        "*17elem4_m*17elem2_m20dugmeElem3*20dugmeElem1*21dugmeElem3*21dugmeElem6*22dugmeElem1*22dugmeElem3*23dugmeElem5*23dugmeElem2" +
        "*24dugmeElem6*24dugmeElem3*26dugmeElem2*26dugmeElem5*28elem3_m*28elem1_m*29elem3_m*29elem1_m*211elem3_m" +
        "*211elem6_m*212elem6_m*212elem1_m*213elem3_m*213elem5_m*25dugmeElem5*25dugmeElem2*210elem5_m" +
        "*210elem3_m*27elem5_m*27elem1_m30dugmeElem6*30dugmeElem2*31dugmeElem3*31dugmeElem1*32dugmeElem4*32dugmeElem6" +
        "*33dugmeElem1*33dugmeElem3*34dugmeElem4*34dugmeElem1*36dugmeElem5*36dugmeElem2*38elem6_m*38elem2_m" +
        "*39elem6_m*39elem3_m*311elem1_m*311elem5_m*312elem4_m*312elem2_m*313elem3_m*313elem6_m*35dugmeElem3*35dugmeElem1" +
        "*310elem6_m*310elem2_m*37elem2_m*37elem5_m";

    //***************************************************************************************


    public GameObject komunikacija;
    /// <summary>
    /// Every handled click is reported to this object with SendMessage("ButtonClick",
    /// "Scene***button"), so it must have a receiver named ButtonClick.
    /// </summary>
    public GameObject buttonKomunikacija;
    public GameObject mainCamera;
    /// <summary>
    /// Changes the scene background: Promeni(false) at start, Promeni(true) after a shuffle,
    /// SetBackground(1..6) for the background buttons.
    /// </summary>
    public PromeniPozadinu menjajPozadinu;
    /// <summary>
    /// One particle system for all feedback. PlayEfects moves it to a point that depends on the
    /// character and slot before playing it.
    /// </summary>
    public ParticleSystem efekti;
    public Voice voice;
    public GameObject loading;
    /// <summary>
    /// The closing screen shown by btnSave and btnFinish. While it is active, Escape does nothing.
    /// </summary>
    public GameObject ZadnjiEkran;

    // PHOTO SEASSION PANELI
    public GameObject menuSlikanje;
    /// <summary>
    /// The camera or load-photo chooser. Several buttons (background, save, character talk) are
    /// ignored while it is open.
    /// </summary>
    public GameObject MenuChoose;
    public GameObject slikanje;
    public GameObject ucitajSliku;

    public GameObject aboutDialog;
    public GameObject dugmiciSvi;

    public GameObject rewardPanel;
    public GameObject norewardPanel;
    /// <summary>
    /// Lock markers for the six element buttons. Shuffle reads them in order and keeps the first
    /// active one.
    /// </summary>
    public GameObject[] zakljucani;
    /// <summary>
    /// The 1-based position of the first active lock in zakljucani, or -1 when none is active.
    /// Shuffle sets it and then reads it.
    /// </summary>
    private int indexZakljucanog;

    //**********************************
    public MenjajTeksturu[] dressUpTeksture;
    /// <summary>
    /// Make-up controllers indexed by redBrojLika, so the array needs one entry per character (0 to
    /// 3).
    /// </summary>
    public MakeUpTeksture[] makeUpTeksture;
    /// <summary>
    /// The character picked before the scene loads, 0 to 3. It indexes the karakteri,
    /// dressUpTeksture and makeUpTeksture arrays and is the first part of the lockedItems key.
    /// </summary>
    public static int redBrojLika;
    /// <summary>
    /// The name of the object hit by the latest mouse-release raycast. Many cases call
    /// AnimateButton(GameObject.Find(rez)), so they animate the object that was last hit by a tap,
    /// not the button named in the call.
    /// </summary>
    private string rez = string.Empty;
    public GameObject shopDialog;
    /// <summary>
    /// The make-up slot 0 to 6, set by ClickButton8 to ClickButton14. It picks the Kupljen method
    /// group (70s to 130s) and the part passed to MakeUp.
    /// </summary>
    private int makeUpDeo;
    private int zvuk;
    /// <summary>
    /// The current category. Values 0 to 6 are clothing categories and 7 to 13 are make-up
    /// categories. It indexes the rows of ShopItemsScript.tabel and the gadgets names in
    /// GetIconPath, and is the second part of the lockedItems key.
    /// </summary>
    public static int komadOdece;
    private int brElem;
    private bool niziElem = true;
    private bool menuOdeca = true;
    private bool btnPoz = true;
    /// <summary>
    /// One highlight flag per category. A category button highlights itself only while its flag is
    /// true, then flips it and sets every other flag to true, so pressing the same category twice
    /// in a row skips the second highlight.
    /// </summary>
    private bool[] dressUpBtnStatus;
    private bool[] makeUpBtnStatus;
    private Vector3 camScena_dress = new Vector3(0f, -30f, -10f);
    /// <summary>
    /// The active character object, chosen in Start. Every framing move and StartPhotoSeassion
    /// moves this object.
    /// </summary>
    private GameObject vilaPlay;
    /// <summary>
    /// Each flag runs an easing move in Update until it ends. Each mode's category handlers check
    /// the other flag, so a category for the other mode can't be picked mid-move.
    /// </summary>
    private bool goMakeUp = false;
    private bool goDressUp = false;
    /// <summary>
    /// 1 starts in make-up framing and 0 in dress-up. It is set before the scene loads and updated
    /// by btnDressUp and btnMakeUp.
    /// </summary>
    public static int isMakeUp;
    public static int isPhotoSeassion;
    public GameObject btnMakeUp;
    public GameObject btnDressUp;
    private bool isMakeUpShuffle = false;
    /// <summary>
    /// Found by name in OnEnable. It holds the unlock table, the Kupljen unlock methods and the
    /// lock markers.
    /// </summary>
    ShopItemsScript itemsScript;
    /// <summary>
    /// Holds the lock icons. Category buttons show it when they highlight, and More Games hides it
    /// until that dialog closes.
    /// </summary>
    public GameObject katanci;
    private bool swipeElem = false;
    private Vector3 mouseStart = Vector3.zero;
    private Vector3 colliderPocetak = Vector3.zero;
    /// <summary>
    /// Compared with 0.5 before elements 7 to 10 are applied. It starts at 0.
    /// </summary>
    private float rastojanjeElem;
    private GameObject tmpObj;
    private float height;

    
    /// <summary>
    /// PHOTO SESSION
    /// </summary>
    /// 
    public GameObject buttonsCategories;
    /// <summary>
    /// Drives the opening scroll animation. Update raises it from 0 by deltaTime / 1.2, so it
    /// reaches 1 after about 1.2 seconds.
    /// </summary>
    private float time;
    /// <summary>
    /// Set at the end of Start and cleared when the opening scroll reaches 0 or the scrollbar can't
    /// be found.
    /// </summary>
    private bool startingSlider;
    /// <summary>
    /// A 0/1 flag that DugmiciLevoAnimacija flips to alternate between its "dole" and "gore"
    /// triggers.
    /// </summary>
    private int isButtonsDown;

    /// <summary>
    /// Working copies read from PlayerPrefs in MusicControl and SoundControl. They are recomputed
    /// on every call, so their starting values are never read.
    /// </summary>
    private bool music = true;
    private bool sound = true;

    //ostali dialozi
    public GameObject moreGamesDialog;
    public GameObject elementi;
    public GameObject allButtons;
    //*****************************************************************
    public Sprite imgActive;
    public Sprite imgNormal;
    public GameObject musicON;
    public GameObject musicOFF;
    public GameObject soundON;
    public GameObject soundOFF;
    public GameObject backMusic;
    //*****************************************************************
    public string isClicked = string.Empty;
    /// <summary>
    /// Picks what ClickElement1 to ClickElement6 do: 0 sends clothing buttons, 1 make-up buttons,
    /// any other value background buttons. The category handlers and ClickChangeBackground set it.
    /// </summary>
    private int isDressUpButtons = 0;



    #region PremissionFlags

    /// <summary>
    /// Read from the Android activity on every btnTakePhoto click. GivePremissionToCameraFromAS can
    /// also set it, and the photo menu opens only while it is true.
    /// </summary>
    public static bool hasCameraPremission;
    /// <summary>
    /// The read/write counterpart used by btnLoadPhoto and set by GivePremissionRWToCameraFromAS.
    /// </summary>
    public static bool HasReadWritePremission;
    #endregion premissionFlags

    #region privateStatic
    private static Dictionary<string, int> az;
    #endregion privateStatic

    /// <summary>
    /// Stores the instance before any Start runs, so scripts that look up ButtonManager.Instance in
    /// their own Start see this object.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    void OnGUI(){
        
    }


    /// <summary>
    /// Looks up ShopItemsScript here because OnEnable runs before Start, and Start ends up calling
    /// ShowIcons and the element handlers, which both use itemsScript. Find throws if no object of
    /// that name is active.
    /// </summary>
    void OnEnable()
    {
        Debug.Log("***OnEnable_buttonManager");
        itemsScript = GameObject.Find("ShopItemsScript").GetComponent<ShopItemsScript>();
    }

    /// <summary>
    /// Resets per-visit state and shows the chosen character framed for the current mode. The last
    /// step starts the scroll animation, which selects the first clothing category when it ends.
    /// </summary>
    void Start()
    {
        Debug.Log("*** usao u scenaplay");
        Glavna glavna = GameObject.Find("GlavnaSkripta").GetComponent<Glavna>();
        // Seven entries each, one per clothing category (ClickButton1 to 7) and per make-up slot
        // (ClickButton8 to 14). All start true, so the first press of any category highlights it.
        dressUpBtnStatus = new bool[7];
        makeUpBtnStatus = new bool[7];

        for (int i = 0; i < 7; i++)
        {
            dressUpBtnStatus[i] = true;
            makeUpBtnStatus[i] = true;
        }
        // The four character roots come from Glavna in a fixed order, and redBrojLika indexes them
        // directly.
        GameObject[] karakteri = new GameObject[4];
        karakteri[0] = glavna.GetScena1();
        karakteri[1] = glavna.GetScena2();
        karakteri[2] = glavna.GetScena3();
        karakteri[3] = glavna.GetScena4();

        // Puts the category scrollbar at 1 so the Update animation scrolls from 1 down to 0.
        string sliderPath = "Canvas/Panel/Scroll View/Scrollbar";
        GameObject sliderI = GameObject.Find(sliderPath);
        Scrollbar slider = sliderI.GetComponent<Scrollbar>();
        slider.value = 1;

        buttonsDole = 0;
        // Only the character at redBrojLika is switched on. When isMakeUp is 2, no character is
        // picked and vilaPlay stays unset.
        for (int i = 0; i < 4; i++)
        {
            if (i == redBrojLika && isMakeUp != 2)
            { 
                vilaPlay = karakteri[i];
                vilaPlay.SetActive(true);
            }
        }

        // Make-up start: the position is set to the local origin rather than makeUpPos, the zoom
        // is makeUpZoom, the category scrollbar is centred and only the button that returns to
        // dress-up is shown.
        if (isMakeUp == 1)
        {
            vilaPlay.transform.localPosition = new Vector3(0, 0, 0);
            vilaPlay.transform.localScale = makeUpZoom;
            GameObject i = GameObject.Find("Canvas/ButtonsCategories/ScrollField/Scrollbar");
            i.GetComponent<Scrollbar>().value = 0.5f;
            btnDressUp.SetActive(true);
            btnMakeUp.SetActive(false);
        }

        // Dress-up start: dress-up framing, with only the button that switches to make-up shown.
        if (isMakeUp == 0)
        {
            vilaPlay.transform.localPosition = dressUpPos;
            vilaPlay.transform.localScale = dressUpZoom;
            btnMakeUp.SetActive(true);
            btnDressUp.SetActive(false);
        }

        menjajPozadinu.Promeni(false);
        // Hands over to Update, which animates the scrollbar and then calls ClickButton1.
        startingSlider = true;

    }

    /// <summary>
    /// Runs every frame in this order: the opening scroll, the two framing moves, Escape handling,
    /// then mouse-release hit testing. A tap therefore sees any framing change already made in the
    /// same frame.
    /// </summary>
    void Update()
    {

        // The value is Lerp(1, 0, time), and Lerp clamps time at 1, so the value ends at exactly
        // 0. At 60 fps each frame adds about 0.0139 to time, so the value reaches 0 after about 72
        // frames. At that point the flag is cleared and ClickButton1 selects the first clothing
        // category once.
        if (startingSlider)
        {
            Scrollbar slider;
            string sliderPath = "Canvas/Panel/Scroll View/Scrollbar";
            GameObject sliderI = GameObject.Find(sliderPath);

            if (sliderI)
            {
                slider = sliderI.GetComponent<Scrollbar>();
                slider.value = Mathf.Lerp(1, 0, time);

                if (time < 1)
                {
                    time += Time.deltaTime / 1.2f;
                }

                if (slider.value == 0)
                {
                    startingSlider = false;
                    ClickButton1();
                }
            }
            else
            {
                // If the scrollbar is missing, the animation stops for good and ClickButton1 is
                // not called from here.
                Debug.LogError("Slider not found.");
                startingSlider = false;
            }
        }

        // Moves the character toward the make-up framing. Each frame covers Time.deltaTime * 10 of
        // the remaining distance, about one sixth at 60 fps. From y 2 to y -7 the gap is 9, and 9
        // * (5/6)^n drops below 0.1 after about 25 frames, when the move snaps to the exact
        // target. Both toggle buttons lose their colliders until then, so the opposite move can't
        // start halfway.
        if (goMakeUp)
        {
            btnDressUp.GetComponent<BoxCollider>().enabled = false;
            btnMakeUp.GetComponent<BoxCollider>().enabled = false;
            Vector3 velicina = new Vector3();
            Vector3 skaliranje = new Vector3();

            velicina = makeUpPos;
            skaliranje = makeUpZoom;

            btnDressUp.SetActive(true);
            btnMakeUp.SetActive(false);

            // The easing moves the world position, but the final snap sets localPosition. The two
            // only match when the character's parent sits at the origin.
            vilaPlay.transform.position = Vector3.Lerp(vilaPlay.transform.position, velicina, Time.deltaTime * 10f);
            vilaPlay.transform.localScale = Vector3.Lerp(vilaPlay.transform.localScale, skaliranje, Time.deltaTime * 10f);

            if (Mathf.Abs(vilaPlay.transform.position.y - velicina.y) < 0.1)
            {
                goMakeUp = false;
                vilaPlay.transform.localPosition = velicina;
                vilaPlay.transform.localScale = skaliranje;
                btnDressUp.GetComponent<BoxCollider>().enabled = true;
                btnMakeUp.GetComponent<BoxCollider>().enabled = true;
            }
        }

        // The same easing toward dressUpPos and dressUpZoom, with the toggle buttons swapped.
        // ClickButton1 to 7, 13 and 14 also start this move.
        if (goDressUp)
        {
            btnDressUp.GetComponent<BoxCollider>().enabled = false;
            btnMakeUp.GetComponent<BoxCollider>().enabled = false;
            Vector3 velicina = new Vector3();
            Vector3 skaliranje = new Vector3();

            velicina = dressUpPos;
            skaliranje = dressUpZoom;

            btnMakeUp.SetActive(true);
            btnDressUp.SetActive(false);

            vilaPlay.transform.position = Vector3.Lerp(vilaPlay.transform.position, velicina, Time.deltaTime * 10f);
            vilaPlay.transform.localScale = Vector3.Lerp(vilaPlay.transform.localScale, skaliranje, Time.deltaTime * 10f);

            if (Mathf.Abs(vilaPlay.transform.position.y - velicina.y) < 0.1)
            {
                goDressUp = false;
                vilaPlay.transform.localPosition = velicina;
                vilaPlay.transform.localScale = skaliranje;
                btnDressUp.GetComponent<BoxCollider>().enabled = true;
                btnMakeUp.GetComponent<BoxCollider>().enabled = true;
            }
        }

        // Ends any element swipe on release, before this frame's tap is handled further down.
        if (Input.GetMouseButtonUp(0))
        {
            swipeElem = false;
        }

        // Escape closes one thing per press, in priority order: nothing while the photo menu or
        // the closing screen is open, then the chooser, shop, More Games and About dialogs. Only
        // when none of those is open, and no ad is playing, does it return to the main scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (menuSlikanje.activeSelf)
            {
                return;
            }
            if (this.ZadnjiEkran.activeSelf)
            {
                return;
            }
            if (MenuChoose.activeSelf)
            {
                // y -25 is where every close path puts the button bar back. Opening the chooser or
                // More Games moves it to y 40.
                dugmiciSvi.transform.localPosition = new Vector3(0f, -25f, -3f);
                buttonsCategories.SetActive(true);
                MenuChoose.SetActive(false);
            }
            else if (shopDialog.activeSelf)
            {
                Camera.main.transform.localPosition = new Vector3(0, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                shopDialog.SetActive(false);
            }
            else if (moreGamesDialog.activeSelf)
            {
                // Undoes what btnMoreGames changed: the camera's x, the orthographic size, the
                // hidden element groups, the banner and the button bar.
                Camera.main.transform.localPosition = new Vector3(0, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                Camera.main.orthographicSize = 14;
                elementi.SetActive(true);
                allButtons.SetActive(true);
                katanci.SetActive(true);
                Adtools_3.canShowBanner = true;
                Adtools_3.ShowBanner();
                dugmiciSvi.transform.localPosition = new Vector3(0f, -25f, -3f);
                moreGamesDialog.SetActive(false);
                buttonsCategories.SetActive(true);

            }
            else if (aboutDialog.activeSelf)
            {
                // The right-side colliders come back 0.3 s later, through the same coroutine
                // btnAbout used to turn them off.
                StartCoroutine(ButtonsColliderState(true));
                aboutDialog.SetActive(false);
                Adtools_3.canShowBanner = true;
                Adtools_3.ShowBanner();
            }
            else if (!AD_tools2.reklamaUToku)
            {
                StartCoroutine(PovratakNaGlavnu());
            }
        }

        // Turns a mouse release into button clicks. rez and rezProveriTag come from the same ray,
        // so they match unless a hit lies beyond 30 units (rez only looks that far). Every
        // collider on the full ray that carries the nearest hit's name then gets a
        // ButtonClickEvent, so two objects with the same name on the ray both fire.
        if (Input.GetMouseButtonUp(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            string rezProveriTag = RaycastFunct(Input.mousePosition);


            if (rez != string.Empty && rez != "Zatamni" && rez != "Slider")
            {
            }
            // "Zatamni" hits are only logged, and the check below keeps them out of
            // ButtonClickEvent.
            if (rez == "Zatamni")
            {
                Debug.Log("Zatamni");
            }

            if (rez != string.Empty && rez != "Zatamni" && rez == rezProveriTag)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit[] hits = Physics.RaycastAll(ray);
                if (hits != null)
                {
                    foreach (RaycastHit hit in hits)
                    {

                        // Taps are ignored while AD_tools2 reports an ad in progress.
                        if (hit.collider.gameObject.name == rezProveriTag && !AD_tools2.reklamaUToku)
                        {
                            ButtonClickEvent(hit.collider.gameObject.name,true);
                        }
                    }
                }


            }
        }
    }


    public static int GetKomadOdece()
    {
        return komadOdece;
    }

    /// <summary>
    /// Returns true when the key is not found in lockedItems. Only listed items can be locked
    /// behind a reward video. The caller builds the key from the character, the category and the
    /// button name, so character 0, category 0 and "dugmeElem5" give "00dugmeElem5", which is
    /// listed, and the result is false. The check is a plain substring search.
    /// </summary>
    bool DaLiNijeNaSpisakuZakljucanih(string zakljucan)
    {
        Debug.Log("-----> Zakljucan item: " + zakljucan);
        if (ButtonManager.lockedItems.Contains(zakljucan))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Public entry used after a reward. It sends the stored isClicked name back through
    /// ButtonClickEvent with firstClick false, which unlocks the item through ShopItemsScript and
    /// puts it on. isClicked must still hold the locked button's name when this runs.
    /// </summary>
    public void NastaviKlikIzAS()
    {
        Debug.Log("-----> Unlock: u NastaviKlikIzAS :   "+ isClicked);

        ButtonClickEvent(isClicked, false);
    }

    /// <summary>
    /// Only logs. RewardPanel calls it right after asking for the video.
    /// </summary>
    public void NastaviKlik()
    {
        Debug.Log("-----> Unlock: u NastaviKlik :   " + isClicked);
    }

    

    /// <summary>
    /// Handles one button by name. For elements 1 to 6, the item is put on at once if
    /// ShopItemsScript.tabel[komadOdece, column] is 1 or the item is not gated. Otherwise the
    /// reward or no-reward panel opens and the name is kept in isClicked. Called with firstClick
    /// false, the item is unlocked and put on. Elements 7 to 10 are never gated.
    /// </summary>
    public void ButtonClickEvent(string name, bool firstClick)
    {
        // An item is gated only when a video is available and lockedItems lists it. With no video,
        // every element can be put on.
        bool imaReklamu = Adtools_3.DaLiImaVideo();
        bool rezTmp = imaReklamu;
        if (DaLiNijeNaSpisakuZakljucanih(ButtonManager.redBrojLika.ToString() + ButtonManager.komadOdece.ToString() + name))
        {
            imaReklamu = false;
        }
        switch (name)
        {

            // Make-up element 1 uses table column 0. In make-up mode komadOdece is 7 to 13, so
            // make-up elements read the make-up rows of tabel.
            case("elem1_m"):
            if (firstClick)
            {
                if (ShopItemsScript.tabel[komadOdece, 0] == 1 || !imaReklamu)
                {
                    // The final false separates a normal pick from Shuffle's calls, which pass
                    // true.
                    makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 1, false);
                }
                    else
                    {
                        // Offers the reward panel when a reward video is ready, otherwise the
                        // no-reward panel. Either way the name is kept so a later NastaviKlikIzAS
                        // can finish the pick.
                        if (Adtools_3.imaRewardVideo)
                        {
                            rewardPanel.SetActive(true);

                        }
                        else
                        {
                            Debug.Log("L O C K E D !");
                            norewardPanel.SetActive(true);
                        }
                        isClicked = name;
                        Debug.Log("isClicked 000 je " + isClicked);
                        Debug.Log("Prikazi reklamu za elem1_m");//PRIKAZI REKLAMU
                    }
            }
            else
            {
            // Unlock path. makeUpDeo picks the Kupljen group (0 gives 70s up to 6 giving 130s) and
            // the button gives the last digit minus one, so makeUpDeo 3 with elem1_m calls
            // Kupljen100 and with elem2_m calls Kupljen101. A makeUpDeo outside 0 to 6 unlocks
            // nothing but still puts the item on.
            if (makeUpDeo == 0)
            {
                itemsScript.Kupljen70(redBrojLika);
            }
            else if (makeUpDeo == 1)
            {
                itemsScript.Kupljen80(redBrojLika);
            }
            else if (makeUpDeo == 2)
            {
                itemsScript.Kupljen90(redBrojLika);
            }
            else if (makeUpDeo == 3)
            {
                itemsScript.Kupljen100(redBrojLika);
            }
            else if (makeUpDeo == 4)
            {
                itemsScript.Kupljen110(redBrojLika);
            }
            else if (makeUpDeo == 5)
            {
                itemsScript.Kupljen120(redBrojLika);
            }
            else if (makeUpDeo == 6)
            {
                itemsScript.Kupljen130(redBrojLika);
            }

            makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 1, false);
        }
        // The click sound and the report run after both branches, so a locked pick that only
        // opened a panel is reported too.
        voice.PlaySoundKlik();
        buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem1_m");
        break;

            // The same pattern as elem1_m for table column 1, Kupljen groups ending in 1, and
            // make-up variant 2.
            case ("elem2_m"):
            if (firstClick)
            {
                if (ShopItemsScript.tabel[komadOdece, 1] == 1 || !imaReklamu)
                {
                    makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 2, false);
                }
                else
                {
                    if (Adtools_3.imaRewardVideo)
                    {
                        rewardPanel.SetActive(true);
                    }
                    else
                    {
                        Debug.Log("L O C K E D !");
                        norewardPanel.SetActive(true);
                    }
                    isClicked = name;
                    Debug.Log("Prikazi reklamu za elem2_m");//PRIKAZI REKLAMU

                }
            }

            else
            {
                if (makeUpDeo == 0)
                {
                    itemsScript.Kupljen71(redBrojLika);
                }
                else if (makeUpDeo == 1)
                {
                    itemsScript.Kupljen81(redBrojLika);
                }
                else if (makeUpDeo == 2)
                {
                    itemsScript.Kupljen91(redBrojLika);
                }
                else if (makeUpDeo == 3)
                {
                    itemsScript.Kupljen101(redBrojLika);
                }
                else if (makeUpDeo == 4)
                {
                    itemsScript.Kupljen111(redBrojLika);
                }
                else if (makeUpDeo == 5)
                {
                    itemsScript.Kupljen121(redBrojLika);
                }
                else if (makeUpDeo == 6)
                {
                    itemsScript.Kupljen131(redBrojLika);
                }
                    makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 2, false);
            }
            voice.PlaySoundKlik();
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem2_m");
            break;

            // Column 2, Kupljen groups ending in 2, and variant 3.
            case ("elem3_m"):
            if (firstClick)
            {
                if (ShopItemsScript.tabel[komadOdece, 2] == 1 || !imaReklamu)
                {
                    makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 3, false);
                }
                else
                {
                    if (Adtools_3.imaRewardVideo)
                    {
                        rewardPanel.SetActive(true);
                    }
                    else
                    {
                        Debug.Log("L O C K E D !");
                        norewardPanel.SetActive(true);
                    }
                    isClicked = name;
                    Debug.Log("Prikazi reklamu za elem3_m");//PRIKAZI REKLAMU
                }
            }
                else
                {
                    if (makeUpDeo == 0)
                    {
                        itemsScript.Kupljen72(redBrojLika);
                    }
                    else if (makeUpDeo == 1)
                    {
                        itemsScript.Kupljen82(redBrojLika);
                    }
                    else if (makeUpDeo == 2)
                    {
                        itemsScript.Kupljen92(redBrojLika);
                    }
                    else if (makeUpDeo == 3)
                    {
                        itemsScript.Kupljen102(redBrojLika);
                    }
                    else if (makeUpDeo == 4)
                    {
                        itemsScript.Kupljen112(redBrojLika);
                    }
                    else if (makeUpDeo == 5)
                    {
                        itemsScript.Kupljen122(redBrojLika);
                    }
                    else if (makeUpDeo == 6)
                    {
                        itemsScript.Kupljen132(redBrojLika);
                    }
                    makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 3, false);
                }
                voice.PlaySoundKlik();
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem3_m");
            break;

        // Column 3, Kupljen groups ending in 3, and variant 4.
        case ("elem4_m"):
            if (firstClick)
            {
                if (ShopItemsScript.tabel[komadOdece, 3] == 1 || !imaReklamu)
                {
                    makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 4, false);
                }
                else
                {
                    if (Adtools_3.imaRewardVideo)
                    {
                        rewardPanel.SetActive(true);

                    }
                    else
                    {
                        Debug.Log("L O C K E D !");
                        norewardPanel.SetActive(true);
                    }
                    isClicked = name;
                    Debug.Log("Prikazi reklamu za elem4_m");//PRIKAZI REKLAMU

                }
            }

                else
                {
                    if (makeUpDeo == 0)
                    {
                        itemsScript.Kupljen73(redBrojLika);
                    }
                    else if (makeUpDeo == 1)
                    {
                        itemsScript.Kupljen83(redBrojLika);
                    }
                    else if (makeUpDeo == 2)
                    {
                        itemsScript.Kupljen93(redBrojLika);
                    }
                    else if (makeUpDeo == 3)
                    {
                        itemsScript.Kupljen103(redBrojLika);
                    }
                    else if (makeUpDeo == 4)
                    {
                        itemsScript.Kupljen113(redBrojLika);
                    }
                    else if (makeUpDeo == 5)
                    {
                        itemsScript.Kupljen123(redBrojLika);
                    }
                    else if (makeUpDeo == 6)
                    {
                        itemsScript.Kupljen133(redBrojLika);
                    }
                    makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 4, false);
                }
                voice.PlaySoundKlik();
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem4_m");
            break;

        // Column 4, Kupljen groups ending in 4, and variant 5.
        case ("elem5_m"):
            if (firstClick)
            {
                
                if (ShopItemsScript.tabel[komadOdece, 4] == 1 || !imaReklamu)
                {
                    makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 5, false);
                }
                else
                {
                    if (Adtools_3.imaRewardVideo)
                    {
                        rewardPanel.SetActive(true);

                    }
                    else
                    {
                        Debug.Log("L O C K E D !");
                        norewardPanel.SetActive(true);
                    }
                    isClicked = name;
                    Debug.Log("Prikazi reklamu za elem5_m");//PRIKAZI REKLAMU

                }
            }

                else
                {
                    if (makeUpDeo == 0)
                    {
                        itemsScript.Kupljen74(redBrojLika);
                    }
                    else if (makeUpDeo == 1)
                    {
                        itemsScript.Kupljen84(redBrojLika);
                    }
                    else if (makeUpDeo == 2)
                    {
                        itemsScript.Kupljen94(redBrojLika);
                    }
                    else if (makeUpDeo == 3)
                    {
                        itemsScript.Kupljen104(redBrojLika);
                    }
                    else if (makeUpDeo == 4)
                    {
                        itemsScript.Kupljen114(redBrojLika);
                    }
                    else if (makeUpDeo == 5)
                    {
                        itemsScript.Kupljen124(redBrojLika);
                    }
                    else if (makeUpDeo == 6)
                    {
                        itemsScript.Kupljen134(redBrojLika);
                    }
                    makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 5, false);
                }
                voice.PlaySoundKlik();
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem5_m");
            break;

        // Column 5, Kupljen groups ending in 5, and variant 6.
        case ("elem6_m"):
            if (firstClick)
            {
                
                if (ShopItemsScript.tabel[komadOdece, 5] == 1 || !imaReklamu)
                {
                    makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 6, false);
                }
                else
                {
                    if (Adtools_3.imaRewardVideo)
                    {
                        rewardPanel.SetActive(true);

                    }
                    else
                    {
                        Debug.Log("L O C K E D !");
                        norewardPanel.SetActive(true);
                    }
                    isClicked = name;
                    Debug.Log("Prikazi reklamu za elem6_m");//PRIKAZI REKLAMU

                }
            }

                else
                {
                    if (makeUpDeo == 0)
                    {
                        itemsScript.Kupljen75(redBrojLika);
                    }
                    else if (makeUpDeo == 1)
                    {
                        itemsScript.Kupljen85(redBrojLika);
                    }
                    else if (makeUpDeo == 2)
                    {
                        itemsScript.Kupljen95(redBrojLika);
                    }
                    else if (makeUpDeo == 3)
                    {
                        itemsScript.Kupljen105(redBrojLika);
                    }
                    else if (makeUpDeo == 4)
                    {
                        itemsScript.Kupljen115(redBrojLika);
                    }
                    else if (makeUpDeo == 5)
                    {
                        itemsScript.Kupljen125(redBrojLika);
                    }
                    else if (makeUpDeo == 6)
                    {
                        itemsScript.Kupljen135(redBrojLika);
                    }
                    makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 6, false);
                }
                voice.PlaySoundKlik();
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem6_m");
            break;
        // Make-up elements 7 to 10 are never locked. The redBrojLika chain calls the same
        // controller as makeUpTeksture[redBrojLika] would, but a value outside 0 to 3 skips the
        // change while the animation, sound, effect and report still run.
        case ("elem7_m"):
            {
                if (rastojanjeElem < 0.5f)
                {
                    if (redBrojLika == 0)
                    {
                        makeUpTeksture[0].MakeUp(redBrojLika, makeUpDeo, 7, false);
                    }
                    else if (redBrojLika == 1)
                    {
                        makeUpTeksture[1].MakeUp(redBrojLika, makeUpDeo, 7, false);
                    }
                    else if (redBrojLika == 2)
                    {
                        makeUpTeksture[2].MakeUp(redBrojLika, makeUpDeo, 7, false);
                    }
                    else if (redBrojLika == 3)
                    {
                        makeUpTeksture[3].MakeUp(redBrojLika, makeUpDeo, 7, false);
                    }
                    // Animates the last tapped object. When this case is reached from a tap, that
                    // object is this button.
                    AnimateButton(GameObject.Find(rez));
                    voice.PlaySoundKlik();
                    // Index 0 selects the make-up effect positions in PlayEfects.
                    PlayEfects(0);
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem7_m");
                }
                break;
            }
        case ("elem8_m"):
            {
                if (rastojanjeElem < 0.5f)
                {
                    if (redBrojLika == 0)
                    {
                        makeUpTeksture[0].MakeUp(redBrojLika, makeUpDeo, 8, false);
                    }
                    else if (redBrojLika == 1)
                    {
                        makeUpTeksture[1].MakeUp(redBrojLika, makeUpDeo, 8, false);
                    }
                    else if (redBrojLika == 2)
                    {
                        makeUpTeksture[2].MakeUp(redBrojLika, makeUpDeo, 8, false);
                    }
                    else if (redBrojLika == 3)
                    {
                        makeUpTeksture[3].MakeUp(redBrojLika, makeUpDeo, 8, false);
                    }
                    AnimateButton(GameObject.Find(rez));
                    voice.PlaySoundKlik();
                    PlayEfects(0);
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem8_m");
                }
                break;
            }
        case ("elem9_m"):
            {
                if (rastojanjeElem < 0.5f)
                {
                    if (redBrojLika == 0)
                    {
                        makeUpTeksture[0].MakeUp(redBrojLika, makeUpDeo, 9, false);
                    }
                    else if (redBrojLika == 1)
                    {
                        makeUpTeksture[1].MakeUp(redBrojLika, makeUpDeo, 9, false);
                    }
                    else if (redBrojLika == 2)
                    {
                        makeUpTeksture[2].MakeUp(redBrojLika, makeUpDeo, 9, false);
                    }
                    else if (redBrojLika == 3)
                    {
                        makeUpTeksture[3].MakeUp(redBrojLika, makeUpDeo, 9, false);
                    }
                    AnimateButton(GameObject.Find(rez));
                    voice.PlaySoundKlik();
                    PlayEfects(0);
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem9_m");
                }
                break;
            }
        case ("elem10_m"):
            {
                if (rastojanjeElem < 0.5f)
                {
                    if (redBrojLika == 0)
                    {
                        makeUpTeksture[0].MakeUp(redBrojLika, makeUpDeo, 10, false);
                    }
                    else if (redBrojLika == 1)
                    {
                        makeUpTeksture[1].MakeUp(redBrojLika, makeUpDeo, 10, false);
                    }
                    else if (redBrojLika == 2)
                    {
                        makeUpTeksture[2].MakeUp(redBrojLika, makeUpDeo, 10, false);
                    }
                    else if (redBrojLika == 3)
                    {
                        makeUpTeksture[3].MakeUp(redBrojLika, makeUpDeo, 10, false);
                    }
                    AnimateButton(GameObject.Find(rez));
                    voice.PlaySoundKlik();
                    PlayEfects(0);
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem10_m");
                }
                break;
            }
        // Starts the dress-up move and runs ClickButton1. ClickButton1 only acts when goMakeUp is
        // clear, and Update keeps these colliders off during a move, so a tap can't land mid-move.
        case ("btnDressUp"):
            {
                goDressUp = true;
                AnimateButton(GameObject.Find(rez));
                voice.PlaySoundKlik();
                Debug.Log("ide na dress up");
                btnDressUp.SetActive(false);
                btnMakeUp.SetActive(true);
                // The static mode is updated so a later Start, or another script, sees the current
                // framing.
                isMakeUp = 0;
                ClickButton1();
                buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp");
                break;
            }
        // Starts the make-up move and selects make-up slot 1 (komadOdece 8) through ClickButton9,
        // which needs goDressUp to be clear.
        case ("btnMakeUp"):
            {
                goMakeUp = true;
                AnimateButton(GameObject.Find(rez));
                voice.PlaySoundKlik();
                isMakeUp = 1;
                Debug.Log("ide na make up");
                btnMakeUp.SetActive(false);
                btnDressUp.SetActive(true);
                ClickButton9();
                buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp");
                break;
            }
        // Shows or hides the right-side button holder, which also decides whether btnPozadina
        // works.
        case ("btnMenu"):
            {
                AnimateButton(GameObject.Find(rez));
                DugmiciDesnoAnimacija();
                voice.PlaySoundKlik();
                buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMenu");
                break;
            }
        case ("btnHome"):
            {
                AnimateButton(GameObject.Find(rez));
                voice.PlaySoundKlik();
                StartCoroutine(PovratakNaGlavnu());
                buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnHome");
                break;
            }

        case ("btnPozadina"):
            {

                // The background only changes when the right-side holder is shown and neither
                // photo menu is open.
                if (!MenuChoose.activeSelf && !menuSlikanje.activeSelf && buttonsDole == 1)
                {
                    menjajPozadinu.Promeni(false);
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnPozadina");
                }
                break;
            }
        case ("btnSave"):
            {
                // Shows an interstitial ad, then the closing screen. Escape is ignored from then
                // on because ZadnjiEkran is active.
                if (!MenuChoose.activeSelf && !menuSlikanje.activeSelf)
                {
                    Debug.Log("Screenshot");
                    Adtools_3.showInterstitial("Save!");
                    this.ZadnjiEkran.SetActive(true);
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnSave");
                }
                break;
            }
        // Opens the camera or load chooser, moves the button bar to y 40 and hides the categories.
        // Escape and btnCloseMenuChoose move it back to -25.
        case ("btnKamera"):
            {
                if (!MenuChoose.activeSelf && !menuSlikanje.activeSelf)
                {
                    Debug.Log("Kamera");
                    Debug.Log("IMA PERMISIJU  PROSAO DOLE  : " + hasCameraPremission);
                    MenuChoose.SetActive(true);
                    dugmiciSvi.transform.localPosition = new Vector3(0f, 40f, 0f);
                    buttonsCategories.SetActive(false);
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnKamera");
                }
                    Debug.Log("Kamera permission ispod");
                    break;
            }
        // Closes the chooser and puts back the button bar and categories, the same as Escape does
        // when the chooser is open.
        case("btnCloseMenuChoose"):
            MenuChoose.SetActive(false);
            
            voice.PlaySoundKlik();
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeCloseMenuChoose");
            dugmiciSvi.transform.localPosition = new Vector3(0f, -25f, -3f);
            buttonsCategories.SetActive(true);
            break;

        // Asks the Android activity whether camera permission is granted. In the Editor the flag
        // keeps its last value.
        case ("btnTakePhoto"):
            {

                if (!Application.isEditor)
                {
                    using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        hasCameraPremission = jo.Call<bool>("HasCameraaPremission");
                        Debug.Log("Request Camera Permission");
                    }
                }
                Debug.Log("hasCameraPremission  je  : " + hasCameraPremission);

                // Without permission the click only requests it, and the photo menu stays closed.
                // Once permission is granted, the user has to tap again to reach the else branch.
                if (hasCameraPremission == false)
                {

                    if (!Application.isEditor)
                    {
                        try
                        {
                            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                            {

                                jo.Call("RequestCameraPremission");
                                Debug.Log("hasCameraPremission  je  : " + hasCameraPremission + "pa zahteva ponovo");

                            }
                        }
                        catch (Exception e)
                        {
                            // A failed native call is logged and treated as no permission.
                            Debug.Log(e);
                            hasCameraPremission = false;
                        }

                    }
                }
                else
                {
                    // The banner is hidden and blocked from showing again before the full-screen
                    // photo menu opens.
                    Adtools_3.HideBanner();
                    Adtools_3.canShowBanner = false;
                    AnimateButton(GameObject.Find(rez));
                    menuSlikanje.SetActive(true);
                    slikanje.SetActive(true);
                    MenuChoose.SetActive(false);
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnTakePhoto");
                }
            break;

            }
        // The same query, request and open pattern for read/write permission. It opens the
        // load-photo panel instead, and the banner is left as it is.
        case ("btnLoadPhoto"):
            {
                if (!Application.isEditor)
                {
                    using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        HasReadWritePremission = jo.Call<bool>("HasReadWritePremission");
                        Debug.Log("Request ReadWritePremission");
                    }
                }
                Debug.Log("HasReadWritePremission  je  : " + HasReadWritePremission);

                if (HasReadWritePremission == false)
                {

                    if (!Application.isEditor)
                    {
                        try
                        {
                            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                            {

                                jo.Call("RequestReadWritePremission");
                                Debug.Log("HasReadWritePremission  je  : " + HasReadWritePremission + "pa zahteva ponovo");

                            }
                        }
                        catch (Exception e)
                        {
                            Debug.Log(e);
                            HasReadWritePremission = false;
                        }

                    }
                }
                else
                {
                    Debug.Log("IMA PERMISIJU  PROSAO DOLE  : " + HasReadWritePremission);
                    AnimateButton(GameObject.Find(rez));
                    menuSlikanje.SetActive(true);
                    ucitajSliku.SetActive(true);
                    MenuChoose.SetActive(false);
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnLoadPhoto");
                }
                break;

            }
        // Each character button starts that character's talk coroutine unless the chooser is open,
        // and the click is reported either way.
        case ("Character1"):
        {
            if (!MenuChoose.activeSelf)
            {
            StartCoroutine(DinahTalk());
            }
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***Character1");
            break;
         }
        case ("Character2"):
        {
            if (!MenuChoose.activeSelf)
            {
                StartCoroutine(AriaTalk());
            }
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***Character2");
                break;
        }
        case ("Character3"):
        {
            if (!MenuChoose.activeSelf)
            {
                StartCoroutine(PhilipTalk());
            }
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***Character3");
                break;
        }
        case ("Character4"):
            {
                if (!MenuChoose.activeSelf)
                {
                    StartCoroutine(Character4Talk());
                }
                buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***Character4");
                break;
            }
        // Clothing element 1 uses table column 0 of category komadOdece (0 to 6). On unlock, the
        // category is the first digit and the element minus one the second, so komadOdece 4 calls
        // Kupljen40 and komadOdece 0 calls Kupljen00.
        case ("dugmeElem1"):
            if (firstClick)
            {
                if (ShopItemsScript.tabel[komadOdece, 0] == 1 || !imaReklamu)
                {
                    // Changes the clothing of the current character: category komadOdece, variant
                    // 1, not a shuffle.
                    dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 1,false);
                }
                else
                {
                    if (Adtools_3.imaRewardVideo)
                    {
                        rewardPanel.SetActive(true);

                    }
                    else
                    {
                        Debug.Log("L O C K E D !");
                        norewardPanel.SetActive(true);
                    }
                    isClicked = name;
                    Debug.Log("isClicked je " + isClicked);
                        Debug.Log("Prikazi reklamu za dugmeElem1");//PRIKAZI REKLAMU

                }
            }
                else
                {
                    if (komadOdece == 0)
                    {
                        itemsScript.Kupljen00(redBrojLika);
                    }
                    else if (komadOdece == 1)
                    {
                        itemsScript.Kupljen10(redBrojLika);
                    }
                    else if (komadOdece == 2)
                    {
                        itemsScript.Kupljen20(redBrojLika);
                    }
                    else if (komadOdece == 3)
                    {
                        itemsScript.Kupljen30(redBrojLika);
                    }
                    else if (komadOdece == 4)
                    {
                        itemsScript.Kupljen40(redBrojLika);
                    }
                    else if (komadOdece == 5)
                    {
                        itemsScript.Kupljen50(redBrojLika);
                    }
                    else if (komadOdece == 6)
                    {
                        itemsScript.Kupljen60(redBrojLika);
                    }
                    dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 1, false);
                }
            
            // Clothing picks play PlayPostaviOdecu instead of the click sound used for make-up.
            voice.PlayPostaviOdecu();
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem1");
            break;

        // The same as dugmeElem1 for column 1, Kupljen x1 and variant 2.
        case ("dugmeElem2"):
            if (firstClick)
            {
                if (ShopItemsScript.tabel[komadOdece, 1] == 1 || !imaReklamu)
                {
                    dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 2, false);
                }
                else
                {
                    if (Adtools_3.imaRewardVideo)
                    {
                        rewardPanel.SetActive(true);

                    }
                    else
                    {
                        Debug.Log("L O C K E D !");
                        norewardPanel.SetActive(true);
                    }
                    isClicked = name;
                    Debug.Log("isClicked je " + isClicked);
                    Debug.Log("Prikazi reklamu za dugmeElem2");//PRIKAZI REKLAMU

                }
            }
            else
                {
                    if (komadOdece == 0)
                    {
                        itemsScript.Kupljen01(redBrojLika);
                    }
                    else if (komadOdece == 1)
                    {
                        itemsScript.Kupljen11(redBrojLika);
                    }
                    else if (komadOdece == 2)
                    {
                        itemsScript.Kupljen21(redBrojLika);
                    }
                    else if (komadOdece == 3)
                    {
                        itemsScript.Kupljen31(redBrojLika);
                    }
                    else if (komadOdece == 4)
                    {
                        itemsScript.Kupljen41(redBrojLika);
                    }
                    else if (komadOdece == 5)
                    {
                        itemsScript.Kupljen51(redBrojLika);
                    }
                    else if (komadOdece == 6)
                    {
                        itemsScript.Kupljen61(redBrojLika);
                    }
                    dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 2, false);
                }
            
            voice.PlayPostaviOdecu();
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem2");
            break;

        // Column 2, Kupljen x2, variant 3.
        case ("dugmeElem3"):
            if (firstClick)
            {
                if (ShopItemsScript.tabel[komadOdece, 2] == 1 || !imaReklamu)
                {
                    dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 3, false);
                }
                else
                {
                    if (Adtools_3.imaRewardVideo)
                    {
                        rewardPanel.SetActive(true);

                    }
                    else
                    {
                        Debug.Log("L O C K E D !");
                        norewardPanel.SetActive(true);
                    }
                    isClicked = name;
                    Debug.Log("isClicked je " + isClicked);
                    Debug.Log("Prikazi reklamu za dugmeElem3");//PRIKAZI REKLAMU

                }
            }
            else
                {
                    if (komadOdece == 0)
                    {
                        itemsScript.Kupljen02(redBrojLika);
                    }
                    else if (komadOdece == 1)
                    {
                        itemsScript.Kupljen12(redBrojLika);
                    }
                    else if (komadOdece == 2)
                    {
                        itemsScript.Kupljen22(redBrojLika);
                    }
                    else if (komadOdece == 3)
                    {
                        itemsScript.Kupljen32(redBrojLika);
                    }
                    else if (komadOdece == 4)
                    {
                        itemsScript.Kupljen42(redBrojLika);
                    }
                    else if (komadOdece == 5)
                    {
                        itemsScript.Kupljen52(redBrojLika);
                    }
                    else if (komadOdece == 6)
                    {
                        itemsScript.Kupljen62(redBrojLika);
                    }

                    dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 3, false);
                }
            voice.PlayPostaviOdecu();
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem3");
            break;

        // Column 3, Kupljen x3, variant 4.
        case ("dugmeElem4"):
            if (firstClick)
            {
                if (ShopItemsScript.tabel[komadOdece, 3] == 1 || !imaReklamu)
                {
                    dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 4, false);
                }
                else
                {
                    if (Adtools_3.imaRewardVideo)
                    {
                        rewardPanel.SetActive(true);

                    }
                    else
                    {
                        Debug.Log("L O C K E D !");
                        norewardPanel.SetActive(true);
                    }
                    isClicked = name;
                    Debug.Log("isClicked je " + isClicked);
                    Debug.Log("Prikazi reklamu za dugmeElem4");//PRIKAZI REKLAMU

                }
            }
            else
                {
                    if (komadOdece == 0)
                    {
                        itemsScript.Kupljen03(redBrojLika);
                    }
                    else if (komadOdece == 1)
                    {
                        itemsScript.Kupljen13(redBrojLika);
                    }
                    else if (komadOdece == 2)
                    {
                        itemsScript.Kupljen23(redBrojLika);
                    }
                    else if (komadOdece == 3)
                    {
                        itemsScript.Kupljen33(redBrojLika);
                    }
                    else if (komadOdece == 4)
                    {
                        itemsScript.Kupljen43(redBrojLika);
                    }
                    else if (komadOdece == 5)
                    {
                        itemsScript.Kupljen53(redBrojLika);
                    }
                    else if (komadOdece == 6)
                    {
                        itemsScript.Kupljen63(redBrojLika);
                    }

                    dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 4, false);
                }
            voice.PlayPostaviOdecu();
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem4");
            break;

        // Column 4, Kupljen x4, variant 5.
        case ("dugmeElem5"):
            if (firstClick)
            {
                if (ShopItemsScript.tabel[komadOdece, 4] == 1 || !imaReklamu)
                {
                    dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 5, false);
                }
                else
                {
                    if (Adtools_3.imaRewardVideo)
                    {
                        rewardPanel.SetActive(true);

                    }
                    else
                    {
                        Debug.Log("L O C K E D !");
                        norewardPanel.SetActive(true);
                    }
                    isClicked = name;
                    Debug.Log("isClicked je " + isClicked);
                    Debug.Log("Prikazi reklamu za dugmeElem5");//PRIKAZI REKLAMU

                }
            }
            else
                {
                    if (komadOdece == 0)
                    {
                        itemsScript.Kupljen04(redBrojLika);
                    }
                    else if (komadOdece == 1)
                    {
                        itemsScript.Kupljen14(redBrojLika);
                    }
                    else if (komadOdece == 2)
                    {
                        itemsScript.Kupljen24(redBrojLika);
                    }
                    else if (komadOdece == 3)
                    {
                        itemsScript.Kupljen34(redBrojLika);
                    }
                    else if (komadOdece == 4)
                    {
                        itemsScript.Kupljen44(redBrojLika);
                    }
                    else if (komadOdece == 5)
                    {
                        itemsScript.Kupljen54(redBrojLika);
                    }
                    else if (komadOdece == 6)
                    {
                        itemsScript.Kupljen64(redBrojLika);
                    }

                    dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 5, false);
                }
            voice.PlayPostaviOdecu();
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem5");
            break;

        // Column 5, Kupljen x5, variant 6.
        case ("dugmeElem6"):
            if (firstClick)
            {

                if (ShopItemsScript.tabel[komadOdece, 5] == 1 || !imaReklamu)
                {
                    dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 6, false);
                }
                else
                {
                    if (Adtools_3.imaRewardVideo)
                    {
                        rewardPanel.SetActive(true);

                    }
                    else
                    {
                        Debug.Log("L O C K E D !");
                        norewardPanel.SetActive(true);
                    }
                    isClicked = name;
                    Debug.Log("isClicked je " + isClicked);
                    Debug.Log("Prikazi reklamu za dugmeElem6");//PRIKAZI REKLAMU

                }
            }
            else
                {
                    if (komadOdece == 0)
                    {
                        itemsScript.Kupljen05(redBrojLika);
                    }
                    else if (komadOdece == 1)
                    {
                        itemsScript.Kupljen15(redBrojLika);
                    }
                    else if (komadOdece == 2)
                    {
                        itemsScript.Kupljen25(redBrojLika);
                    }
                    else if (komadOdece == 3)
                    {
                        itemsScript.Kupljen35(redBrojLika);
                    }
                    else if (komadOdece == 4)
                    {
                        itemsScript.Kupljen45(redBrojLika);
                    }
                    else if (komadOdece == 5)
                    {
                        itemsScript.Kupljen55(redBrojLika);
                    }
                    else if (komadOdece == 6)
                    {
                        itemsScript.Kupljen65(redBrojLika);
                    }

                    dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 6, false);
                }
            voice.PlayPostaviOdecu();
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem6");
            break;
        // Clothing elements 7 to 10 are never locked and play the clothing effect (index 1).
        // Unlike make-up, the button animation runs after the report.
        case ("dugmeElem7"):
            {
                if (rastojanjeElem < 0.5)
                {
                    if (redBrojLika == 0)
                    {
                        dressUpTeksture[0].PromeniOdecu(redBrojLika, komadOdece, 7, false);
                    }
                    else if (redBrojLika == 1)
                    {
                        dressUpTeksture[1].PromeniOdecu(redBrojLika, komadOdece, 7, false);
                    }
                    else if (redBrojLika == 2)
                    {
                        dressUpTeksture[2].PromeniOdecu(redBrojLika, komadOdece, 7, false);
                    }
                    else if (redBrojLika == 3)
                    {
                        dressUpTeksture[3].PromeniOdecu(redBrojLika, komadOdece, 7, false);
                    }
                    voice.PlayPostaviOdecu();
                    PlayEfects(1);
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem7");
                    AnimateButton(GameObject.Find(rez));
                }
                break;
            }
        case ("dugmeElem8"):
            {
                if (rastojanjeElem < 0.5)
                {
                    if (redBrojLika == 0)
                    {
                        dressUpTeksture[0].PromeniOdecu(redBrojLika, komadOdece, 8, false);
                    }
                    else if (redBrojLika == 1)
                    {
                        dressUpTeksture[1].PromeniOdecu(redBrojLika, komadOdece, 8, false);
                    }
                    else if (redBrojLika == 2)
                    {
                        dressUpTeksture[2].PromeniOdecu(redBrojLika, komadOdece, 8, false);
                    }
                    else if (redBrojLika == 3)
                    {
                        dressUpTeksture[3].PromeniOdecu(redBrojLika, komadOdece, 8, false);
                    }
                    voice.PlayPostaviOdecu();
                    PlayEfects(1);
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem8");
                    AnimateButton(GameObject.Find(rez));
                }
                break;
            }
        case ("dugmeElem9"):
            {
                if (rastojanjeElem < 0.5)
                {
                    if (redBrojLika == 0)
                    {
                        dressUpTeksture[0].PromeniOdecu(redBrojLika, komadOdece, 9, false);
                    }
                    else if (redBrojLika == 1)
                    {
                        dressUpTeksture[1].PromeniOdecu(redBrojLika, komadOdece, 9, false);
                    }
                    else if (redBrojLika == 2)
                    {
                        dressUpTeksture[2].PromeniOdecu(redBrojLika, komadOdece, 9, false);
                    }
                    else if (redBrojLika == 3)
                    {
                        dressUpTeksture[3].PromeniOdecu(redBrojLika, komadOdece, 9, false);
                    }
                    voice.PlayPostaviOdecu();
                    PlayEfects(1);
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem9");
                    AnimateButton(GameObject.Find(rez));
                }
                break;
            }
        case ("dugmeElem10"):
            {
                if (rastojanjeElem < 0.5)
                {
                    if (redBrojLika == 0)
                    {
                        dressUpTeksture[0].PromeniOdecu(redBrojLika, komadOdece, 10, false);
                    }
                    else if (redBrojLika == 1)
                    {
                        dressUpTeksture[1].PromeniOdecu(redBrojLika, komadOdece, 10, false);
                    }
                    else if (redBrojLika == 2)
                    {
                        dressUpTeksture[2].PromeniOdecu(redBrojLika, komadOdece, 10, false);
                    }
                    else if (redBrojLika == 3)
                    {
                        dressUpTeksture[3].PromeniOdecu(redBrojLika, komadOdece, 10, false);
                    }
                    voice.PlayPostaviOdecu();
                    PlayEfects(1);
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem10");
                    AnimateButton(GameObject.Find(rez));
                }
                break;
            }
        // Closes the shop and sets the camera's x back to 0. No sound plays here.
        case ("btnCloseShopDialogSP"):
            Camera.main.transform.localPosition = new Vector3(0, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
            shopDialog.SetActive(false);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnCloseShopDialogSP");
            break;

        // Drops or raises the music, sound and about buttons through DugmiciLevoAnimacija.
        case ("btnSettings"):
            {
                AnimateButton(GameObject.Find(rez));
                voice.PlaySoundKlik();
                DugmiciLevoAnimacija();
                break;
            }
        // Shuffle runs as a coroutine over about 1.3 to 1.4 s. A second tap in that time starts a
        // second, overlapping shuffle.
        case ("btnShuffle"):
            {
                AnimateButton(GameObject.Find(rez));
                voice.PlaySoundKlik();
                StartCoroutine(Shuffle());
                break;
            }
        // Closing More Games puts back the camera's x and size of 14, the hidden groups, the
        // banner and the button bar, in the same way as the Escape branch.
        case ("btnCloseMoreGames"):
            Camera.main.transform.localPosition = new Vector3(0, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
            Camera.main.orthographicSize = 14;
            voice.PlaySoundKlik();
            elementi.SetActive(true);
            allButtons.SetActive(true);
            katanci.SetActive(true);
            Adtools_3.canShowBanner = true;
            Adtools_3.ShowBanner();
            dugmiciSvi.transform.localPosition = new Vector3(0f, -25f, -3f);
            moreGamesDialog.SetActive(false);
            buttonsCategories.SetActive(true);
            buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
            break;

        // Background buttons 1 to 6. ClickElement1 to 6 reach them while isDressUpButtons is 2.
        case ("btnPoz1"):
            voice.PlaySoundKlik();
            menjajPozadinu.SetBackground(1);
            buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
            break;

        case ("btnPoz2"):
            voice.PlaySoundKlik();
            menjajPozadinu.SetBackground(2);
            buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
            break;

        case ("btnPoz3"):
            voice.PlaySoundKlik();
            menjajPozadinu.SetBackground(3);
            buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
            break;

        case ("btnPoz4"):
            voice.PlaySoundKlik();
            menjajPozadinu.SetBackground(4);
            buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
            break;

        case ("btnPoz5"):
            voice.PlaySoundKlik();
            menjajPozadinu.SetBackground(5);
            buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
            break;
        case ("btnPoz6"):
            voice.PlaySoundKlik();
            menjajPozadinu.SetBackground(6);
            buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
            break;

        // ON and OFF both call MusicControl, which flips the stored setting. Only ON reports the
        // click.
        case ("btnMusicON"):
            AnimateButton(GameObject.Find("MainScena/Buttons/DugmiciDesno/btnMusic"));
            voice.PlaySoundKlik();
            MusicControl();
            buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
                break;

        case ("btnMusicOFF"):
            AnimateButton(GameObject.Find("MainScena/Buttons/DugmiciDesno/btnMusic"));
            voice.PlaySoundKlik();
            MusicControl();
            break;

        // SoundControl flips the stored sound setting. Only ON reports the click.
        case ("btnSoundON"):
            AnimateButton(GameObject.Find("MainScena/Buttons/DugmiciDesno/btnSound"));
            voice.PlaySoundKlik();
            SoundControl();
            buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
            break;

        case ("btnSoundOFF"):
            AnimateButton(GameObject.Find("MainScena/Buttons/DugmiciDesno/btnSound"));
            voice.PlaySoundKlik();
            SoundControl();
            
            break;

        // Hides the elements, buttons and locks and moves the button bar to y 40.
        // btnCloseMoreGames and Escape undo each step.
        case ("btnMoreGames"):
            Debug.Log("More games!");
            elementi.SetActive(false);
            allButtons.SetActive(false);
            katanci.SetActive(false);
            moreGamesDialog.SetActive(true);
            dugmiciSvi.transform.localPosition = new Vector3(0f, 40f, 0f);
            buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
            voice.PlaySoundKlik();
            break;

        // Hides the banner and switches off the right-side colliders 0.3 s later so they can't be
        // tapped behind the About dialog.
        case ("btnAbout"):
            Adtools_3.canShowBanner = false;
            Adtools_3.HideBanner();
            voice.PlaySoundKlik();
            buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***btnAbout");
            AnimateButton(GameObject.Find(rez));
            StartCoroutine(ButtonsColliderState(false));
            aboutDialog.SetActive(true);

            break;

        // Sets the camera's y back to 0 and brings back the banner and the right-side colliders.
        case ("btnCloseAbout"):
            voice.PlaySoundKlik();
            Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, 0f, Camera.main.transform.localPosition.z);
            Adtools_3.canShowBanner = true;
            Adtools_3.ShowBanner();
            StartCoroutine(ButtonsColliderState(true));
            aboutDialog.SetActive(false);
            break;
        // Like btnSave with another interstitial key. It reports itself as btnSave.
        case ("btnFinish"):
            StopCoroutine("HideElements");
            if (!MenuChoose.activeSelf && !menuSlikanje.activeSelf)
            {
                voice.PlaySoundKlik();
                buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnSave");
                Debug.Log("------> REKLAMA NA BUTTON FINISH");
                Adtools_3.showInterstitial("GameOver_A");
                this.ZadnjiEkran.SetActive(true);
            }
            break;

    }
    }

    /// <summary>
    /// Waits 0.3 s so the tap that started it finishes first, then switches every BoxCollider under
    /// DugmiciDesno on or off. Find throws if that path is inactive or missing. The local
    /// allButtons hides the field of the same name.
    /// </summary>
    private IEnumerator ButtonsColliderState(bool active)
    {
        yield return new WaitForSeconds(0.3f);
        string path = "MainScena/Buttons/DugmiciDesno";
        GameObject allButtons = GameObject.Find(path);
        BoxCollider[] objs = allButtons.GetComponentsInChildren<BoxCollider>();
        foreach (BoxCollider tmp in objs)
        {
            tmp.enabled = active;
        }

    }


    /// <summary>
    /// Gives the premission for Camera.
    /// </summary>
    public void GivePremissionToCameraFromAS()
    {
        hasCameraPremission = true;
    }

    /// <summary>
    /// Sets the read/write flag so the next btnLoadPhoto tap opens the load panel.
    /// </summary>
    public void GivePremissionRWToCameraFromAS()
    {
        HasReadWritePremission = true;
    }
    #region shop&more games

    /// <summary>
    /// Closes any dialog passed in. Only "AboutDialog" brings back the banner and shows an
    /// interstitial. Every call turns the right-side colliders back on after 0.3 s.
    /// </summary>
    public void CloseDialogEvent(GameObject obj)
    {
        if (obj.name.Equals("AboutDialog"))
        {
            Adtools_3.canShowBanner = true;
            Adtools_3.ShowBanner();
            Adtools_3.showInterstitial("Ulaz");
        }
        buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranjeShop***Cancel");
        voice.PlaySoundKlik();
        StartCoroutine(ButtonsColliderState(true));
        obj.SetActive(false);
    }

    /// <summary>
    /// The click is reported only when OpenURL does not throw.
    /// </summary>
    public void btnSite()
    {
        try
        {
            Application.OpenURL(GlavnaBiranje.linkSite);
        }
        catch
        {
            Debug.LogError("Greska prilikom otvaranja sajta");
            return;
        }
        buttonKomunikacija.SendMessage("ButtonClick", "about***linkSite");
    }

    /// <summary>
    /// Opens the address literal in the call. Unlike the guarded handlers, any exception here
    /// reaches the caller and skips the report.
    /// </summary>
    public void btnFacebook()
    {
        string url = GlavnaBiranje.linkFB;
        Application.OpenURL("https://www.facebook.com/ExampleStudio");
        buttonKomunikacija.SendMessage("ButtonClick", "about***linkFacebook");
    }

    public void btnYouTube()
    {
        string url = GlavnaBiranje.linkYT;
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
        buttonKomunikacija.SendMessage("ButtonClick", "about***linkYouTube");
    }

    /// <summary>
    /// Opens the more-games link from GlavnaBiranje and reports it only on success.
    /// </summary>
    public void btnGooglePlay()
    {
        try
        {
            Application.OpenURL(GlavnaBiranje.linkMoreGames);
        }
        catch
        {
            Debug.LogError("Greska google play.");
            return;
        }
        buttonKomunikacija.SendMessage("ButtonClick", "about***linkGooglePlay");
    }

    public void btnPrivacyPolicy()
    {
        try
        {
            Application.OpenURL(GlavnaBiranje.linkPP);
        }
        catch
        {
            Debug.LogError("Greska privacy policy.");
            return;
        }
        buttonKomunikacija.SendMessage("ButtonClick", "about***linkPrivacyPolicy");
    }

    public void btnRateUs()
    {
        try
        {
            Application.OpenURL(GlavnaBiranje.linkRateUs);
        }
        catch
        {
            Debug.LogError("Greska rate us");
            return;
        }
        buttonKomunikacija.SendMessage("ButtonClick", "about***linkRateUs");
    }



    #endregion shop&more games


    /// <summary>
    /// Reads "zvuk" (missing counts as 0). 0 turns music on and stores 1, and any other value turns
    /// it off and stores 0, so each call flips the setting. First call with no key: music on, 1
    /// stored. Second call: off, 0 stored. The icon shows the state applied in that call.
    /// </summary>
    public void MusicControl()
    {
        int tmp;
        int zvukTmp;
        if (PlayerPrefs.HasKey("zvuk"))
        {
            zvukTmp = PlayerPrefs.GetInt("zvuk");

        }
        else
        {
            zvukTmp = 0;
        }
        if (zvukTmp == 0)
        {
            music = true;

        }
        else
        {
            music = false;
        }
        Debug.Log("#zvukTmp" + zvukTmp);
        if (music)
        {
            musicON.SetActive(true);
            musicOFF.SetActive(false);
            backMusic.SetActive(true);
            // The AudioSource is enabled as well as the object, so music plays again even if the
            // source was switched off separately.
            backMusic.GetComponent<AudioSource>().enabled = true;

            tmp = 1;
        }
        else
        {
            musicOFF.SetActive(true);
            musicON.SetActive(false);
            backMusic.SetActive(false);
            tmp = 0;
        }
        PlayerPrefs.SetInt("zvuk", tmp);
    }

    /// <summary>
    /// The same flip as MusicControl on the "sound" key, but only the ON/OFF icons change.
    /// </summary>
    public void SoundControl()
    {
        int tmp;
        int soundTmp;
        if (PlayerPrefs.HasKey("sound"))
        {
            soundTmp = PlayerPrefs.GetInt("sound");

        }
        else
        {
            soundTmp = 0;
        }
        if (soundTmp == 0)
        {
            sound = true;

        }
        else
        {
            sound = false;
        }
        Debug.Log("#soundTmp" + soundTmp);
        if (sound)
        {
            soundON.SetActive(true);
            soundOFF.SetActive(false);
            tmp = 1;
        }
        else
        {
            soundON.SetActive(false);
            soundOFF.SetActive(true);
            tmp = 0;
        }
        PlayerPrefs.SetInt("sound", tmp);
    }

    /// <summary>
    /// All three paths must exist and carry Animators, or Find returns null and the call throws.
    /// isButtonsDown decides which trigger fires and then flips.
    /// </summary>
    private void DugmiciLevoAnimacija()
    {
        string btnZvukTag = "MainScena/Buttons/DugmiciDesno/btnMusic";
        string btnLikeTag = "MainScena/Buttons/DugmiciDesno/btnSound";
        string btnAboutTag = "MainScena/Buttons/DugmiciDesno/btnAbout";
        GameObject btnZvuk = GameObject.Find(btnZvukTag);
        GameObject btnLike = GameObject.Find(btnLikeTag);
        GameObject btnAbout = GameObject.Find(btnAboutTag);

        if (isButtonsDown == 0)
        {
            btnZvuk.GetComponent<Animator>().SetTrigger("dole");
            btnLike.GetComponent<Animator>().SetTrigger("dole");
            btnAbout.GetComponent<Animator>().SetTrigger("dole");
            isButtonsDown = 1;
        }
        else
        {
            btnZvuk.GetComponent<Animator>().SetTrigger("gore");
            btnLike.GetComponent<Animator>().SetTrigger("gore");
            btnAbout.GetComponent<Animator>().SetTrigger("gore");
            isButtonsDown = 0;
        }
    }

    /// <summary>
    /// Plays the shared effect at a point set by the character, the slot and index (0 for make-up,
    /// 1 for clothing), and the first matching branch wins. For example, character 1, index 1,
    /// komadOdece 5 plays at (0.8, -4.3). Make-up slot 0 and any value with no branch play nothing.
    /// Two-argument Vector3 sets z to 0.
    /// </summary>
    private void PlayEfects(int index)
    {
        if (redBrojLika == 0)
        {
            if (makeUpDeo == 2 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.11f, -2.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 3 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.11f, -2.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 4 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.11f, -2.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 5 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.11f, -2.30f);
                efekti.Play();
            }
            else if (komadOdece == 5 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.85f, -4.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 1 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.85f, -4.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 6 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.16f, -4.95f);
                efekti.Play();
            }
            else if (komadOdece == 0 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0.24f, 1.45f);
                efekti.Play();
            }
            else if (komadOdece == 1 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0f, 3f);
                efekti.Play();
            }
            else if (komadOdece == 3 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0f, 3f);
                efekti.Play();
            }
            else if (komadOdece == 2 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.05f, 0f);
                efekti.Play();
            }
            else if (komadOdece == 4 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();
            }
            else if (komadOdece == 6 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();
            }
        }
        else if (redBrojLika == 1)
        {
            if (makeUpDeo == 2 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.50f);
                efekti.Play();
            }
            else if (makeUpDeo == 3 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.50f);
                efekti.Play();
            }
            else if (makeUpDeo == 4 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.50f);
                efekti.Play();
            }
            else if (makeUpDeo == 5 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.50f);
                efekti.Play();
            }
            else if (komadOdece == 5 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0.8f, -4.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 1 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.8f, -4.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 6 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.35f, -4.95f);
                efekti.Play();
            }
            else if (komadOdece == 0 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.40f, 2.10f);
                efekti.Play();
            }
            else if (komadOdece == 1 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0f, 3f);
                efekti.Play();
            }
            else if (komadOdece == 3 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0f, 3f);
                efekti.Play();
            }
            else if (komadOdece == 2 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.05f, 0f);
                efekti.Play();
            }
            else if (komadOdece == 4 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();
            }
            else if (komadOdece == 6 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();
            }
        }
        else if (redBrojLika == 2)
        {
            if (makeUpDeo == 2 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.11f, -2.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 3 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.74f, -1.40f);
                efekti.Play();
            }
            else if (makeUpDeo == 4 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.74f, -1.40f);
                efekti.Play();
            }
            else if (makeUpDeo == 5 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.74f, -1.40f);
                efekti.Play();
            }
            else if (komadOdece == 5 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.85f, -4.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 1 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.85f, -4.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 6 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.16f, -4.95f);
                efekti.Play();
            }
            else if (komadOdece == 0 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.5f, 1.93f);
                efekti.Play();
            }
            else if (komadOdece == 1 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0f, 3f);
                efekti.Play();
            }
            else if (komadOdece == 3 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0f, 3f);
                efekti.Play();
            }
            else if (komadOdece == 2 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.05f, 0f);
                efekti.Play();
            }
            else if (komadOdece == 4 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();
            }
            else if (komadOdece == 6 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();
            }
        }
        else if (redBrojLika == 3)
        {
            if (makeUpDeo == 2 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.50f);
                efekti.Play();
            }
            else if (makeUpDeo == 3 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.50f);
                efekti.Play();
            }
            else if (makeUpDeo == 4 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.50f);
                efekti.Play();
            }
            else if (makeUpDeo == 5 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.50f);
                efekti.Play();
            }
            else if (komadOdece == 5 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0.8f, -4.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 1 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.8f, -4.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 6 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.35f, -4.95f);
                efekti.Play();
            }
            else if (komadOdece == 0 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.40f, 2.10f);
                efekti.Play();
            }
            else if (komadOdece == 1 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0f, 3f);
                efekti.Play();
            }
            else if (komadOdece == 3 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0f, 3f);
                efekti.Play();
            }
            else if (komadOdece == 2 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.05f, 0f);
                efekti.Play();
            }
            else if (komadOdece == 4 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();
            }
            else if (komadOdece == 6 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();
            }
        }
    }

    /// <summary>
    /// Returns 15 slots for Button1 to Button15. Slot 12 (Button13) is always null, and any button
    /// that is inactive or missing is also null.
    /// </summary>
    private GameObject[] ButtonsCategories()
    {
        GameObject[] buttons = new GameObject[15];
        for (int i = 0; i < 15; i++)
        {
            if (i + 1 != 13)
            {
                buttons[i] = GameObject.Find("Canvas/Panel/Scroll View/ContentPanel/Button" + (i + 1));
            }
            else
            {
                buttons[i] = null;
            }
        }
        return buttons;
    }

    /// <summary>
    /// Clears the highlighted element buttons on both controllers of the current character before a
    /// category change.
    /// </summary>
    private void ResetAktivnihDugmica()
    {
        dressUpTeksture[redBrojLika].ResetButtons(11);
        makeUpTeksture[redBrojLika].ResetButtons(11);
    }

    /// <summary>
    /// Gives button num the active sprite and every other button the normal one. Slot 12 is skipped
    /// because ButtonsCategories leaves it null, so num 12, or any value outside 0 to 14, leaves
    /// every button normal.
    /// </summary>
    void SetButtonState(int num)
    {
        GameObject[] buttons = ButtonsCategories();
        for (int i = 0; i < 15; i++)
        {
            if (i != 12)
            {
                if(i == num)
                {
                    buttons[i].GetComponent<Image>().sprite = imgActive;
                }
                else
                {
                    buttons[i].GetComponent<Image>().sprite = imgNormal;
                }
            }
        }
    }

    /// <summary>
    /// Sends element 1 to the clothing, make-up or background handler according to
    /// isDressUpButtons. The background path also tells dressUpTeksture[0] which background,
    /// counting from 0, was picked.
    /// </summary>
    public void ClickElement1()
    {
        if(isDressUpButtons == 0)
        {
            ButtonClickEvent("dugmeElem1", true);
        }
        else if(isDressUpButtons == 1)
        {
            ButtonClickEvent("elem1_m", true);
        } else
        {
            ButtonClickEvent("btnPoz1", true);
            dressUpTeksture[0].SetClickBack(0);
        }
        
    }

    public void ClickElement2()
    {
        if (isDressUpButtons == 0)
        {
            ButtonClickEvent("dugmeElem2", true);
        }
        else if (isDressUpButtons == 1)
        {
            ButtonClickEvent("elem2_m", true);
        }
        else
        {
            ButtonClickEvent("btnPoz2", true);
            dressUpTeksture[0].SetClickBack(1);
        }
    }

    public void ClickElement3()
    {
        if (isDressUpButtons == 0)
        {
            ButtonClickEvent("dugmeElem3", true);
        }
        else if (isDressUpButtons == 1)
        {
            ButtonClickEvent("elem3_m", true);
        }
        else
        {
            ButtonClickEvent("btnPoz3", true);
            dressUpTeksture[0].SetClickBack(2);
        }
    }

    public void ClickElement4()
    {
        if (isDressUpButtons == 0)
        {
            ButtonClickEvent("dugmeElem4", true);
        }
        else if (isDressUpButtons == 1)
        {
            ButtonClickEvent("elem4_m", true);
        }
        else
        {
            ButtonClickEvent("btnPoz4", true);
            dressUpTeksture[0].SetClickBack(3);
        }
    }

    public void ClickElement5()
    {
        if (isDressUpButtons == 0)
        {
            ButtonClickEvent("dugmeElem5", true);
        }
        else if (isDressUpButtons == 1)
        {
            ButtonClickEvent("elem5_m", true);
        }
        else
        {
            ButtonClickEvent("btnPoz5", true);
            dressUpTeksture[0].SetClickBack(4);
        }
    }

    public void ClickElement6()
    {
        if (isDressUpButtons == 0)
        {
            ButtonClickEvent("dugmeElem6", true);
        }
        else if (isDressUpButtons == 1)
        {
            ButtonClickEvent("elem6_m", true);
        }
        else
        {
            ButtonClickEvent("btnPoz6", true);
            dressUpTeksture[0].SetClickBack(5);
        }
    }

    /// <summary>
    /// First clothing category. It does nothing during a make-up move. Otherwise it enters clothing
    /// mode, clears element highlights, starts the dress-up move, sets komadOdece 0 and loads that
    /// category's icons and lock state through ShowIcons(0).
    /// </summary>
    public void ClickButton1()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 0;
            GameObject[] obj = ButtonsCategories();

            ResetAktivnihDugmica();

            goDressUp = true;
            // Highlights only while this category's flag is true. The loop then flips it, so a
            // second tap in a row leaves the earlier highlight as it is, and a third tap
            // highlights again.
            if (dressUpBtnStatus[0])
            {
                SetButtonState(0);
                katanci.SetActive(true);
            }

            // Resets every other clothing flag and all make-up flags, so the next tap on a
            // different category always highlights.
            for (int i = 0; i < 7; i++)
            {
                if (i != 0)
                {
                    dressUpBtnStatus[i] = true;
                }
                else
                {
                    dressUpBtnStatus[0] = !dressUpBtnStatus[0];
                }
                makeUpBtnStatus[i] = true;
            }
            niziElem = true;
            komadOdece = 0;
            voice.PlaySoundKlik();
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp1");
        }
    }

    /// <summary>
    /// Second clothing category: the same steps as ClickButton1 with flag 1, highlight slot 1 and
    /// komadOdece 1.
    /// </summary>
    public void ClickButton2()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 0;
            GameObject[] obj = ButtonsCategories();
            ResetAktivnihDugmica();

            goDressUp = true;
            if (dressUpBtnStatus[1])
            {
                SetButtonState(1);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 1)
                {
                    dressUpBtnStatus[i] = true;
                }
                else
                {
                    dressUpBtnStatus[1] = !dressUpBtnStatus[1];
                }
                makeUpBtnStatus[i] = true;
            }
            niziElem = true;
            komadOdece = 1;
            voice.PlaySoundKlik();
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp2");
        }
    }

    /// <summary>
    /// Third clothing category: flag 2, highlight slot 2, komadOdece 2.
    /// </summary>
    public void ClickButton3()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 0;
            GameObject[] obj = ButtonsCategories();
            ResetAktivnihDugmica();

            goDressUp = true;
            if (dressUpBtnStatus[2])
            {
                SetButtonState(2);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 2)
                {
                    dressUpBtnStatus[i] = true;
                }
                else
                {
                    dressUpBtnStatus[2] = !dressUpBtnStatus[2];
                }
                makeUpBtnStatus[i] = true;
            }
            niziElem = true;
            komadOdece = 2;
            voice.PlaySoundKlik();
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp3");
        }
    }

    /// <summary>
    /// Fourth clothing category: flag 3, highlight slot 3, komadOdece 3.
    /// </summary>
    public void ClickButton4()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 0;
            GameObject[] obj = ButtonsCategories();
            ResetAktivnihDugmica();

            goDressUp = true;

            if (dressUpBtnStatus[3])
            {
                SetButtonState(3);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {

                if (i != 3)
                {
                    dressUpBtnStatus[i] = true;
                }
                else
                {
                    dressUpBtnStatus[3] = !dressUpBtnStatus[3];
                }
                makeUpBtnStatus[i] = true;
            }
            niziElem = true;
            komadOdece = 3;

            voice.PlaySoundKlik();
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp4");
        }
    }

    /// <summary>
    /// Fifth clothing category: flag 4, highlight slot 4, komadOdece 4.
    /// </summary>
    public void ClickButton5()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 0;
            GameObject[] obj = ButtonsCategories();
            ResetAktivnihDugmica();

            goDressUp = true;
            if (dressUpBtnStatus[4])
            {
                SetButtonState(4);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {

                if (i != 4)
                {
                    dressUpBtnStatus[i] = true;
                }
                else
                {
                    dressUpBtnStatus[4] = !dressUpBtnStatus[4];
                }
                makeUpBtnStatus[i] = true;
            }
            niziElem = true;
            komadOdece = 4;
            voice.PlaySoundKlik();
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp5");
        }
    }

    /// <summary>
    /// Sixth clothing category: flag 5, komadOdece 5. It highlights slot 11, because the highlight
    /// slots do not follow the button order.
    /// </summary>
    public void ClickButton6()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 0;
            GameObject[] obj = ButtonsCategories();
            ResetAktivnihDugmica();

            goDressUp = true;

            if (dressUpBtnStatus[5])
            {
                SetButtonState(11);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {

                if (i != 5)
                {
                    dressUpBtnStatus[i] = true;
                }
                else
                {
                    dressUpBtnStatus[5] = !dressUpBtnStatus[5];
                }
                makeUpBtnStatus[i] = true;
            }
            niziElem = true;
            komadOdece = 5;
            voice.PlaySoundKlik();
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp6");
        }
    }

    /// <summary>
    /// Seventh clothing category: flag 6, komadOdece 6, highlight slot 5.
    /// </summary>
    public void ClickButton7()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 0;
            GameObject[] obj = ButtonsCategories();
            ResetAktivnihDugmica();

            goDressUp = true;

            if (dressUpBtnStatus[6])
            {
                SetButtonState(5);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {

                if (i != 6)
                {
                    dressUpBtnStatus[i] = true;
                }
                else
                {
                    dressUpBtnStatus[6] = !dressUpBtnStatus[6];
                }
                makeUpBtnStatus[i] = true;

            }
            niziElem = true;
            komadOdece = 6;
            voice.PlaySoundKlik();
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp7");
        }
    }

    /// <summary>
    /// First make-up slot. It does nothing during a dress-up move. Otherwise it enters make-up
    /// mode, starts the make-up move and sets makeUpDeo 0 and komadOdece 7, the first make-up row
    /// of tabel and of the icon names. It highlights slot 13.
    /// </summary>
    public void ClickButton8()
    {
        if (!goDressUp)
        {
            isDressUpButtons = 1;
            GameObject[] obj = ButtonsCategories();
            ResetAktivnihDugmica();
            voice.PlaySoundKlik();
            makeUpDeo = 0;
            goMakeUp = true;
            // The same highlight toggle as the clothing categories, here on makeUpBtnStatus. All
            // clothing flags are reset.
            if (makeUpBtnStatus[0])
            {
                SetButtonState(13);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 0)
                {
                    makeUpBtnStatus[i] = true;
                }
                else
                {
                    makeUpBtnStatus[0] = !makeUpBtnStatus[0];
                }
                dressUpBtnStatus[i] = true;

            }
            komadOdece = 7;
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp1");
        }

    }

    /// <summary>
    /// Make-up slot 1 (komadOdece 8, highlight slot 6). btnMakeUp uses it to enter make-up mode.
    /// </summary>
    public void ClickButton9()
    {
        if (!goDressUp)
        {
            isDressUpButtons = 1;
            GameObject[] obj = ButtonsCategories();
            ResetAktivnihDugmica();
            voice.PlaySoundKlik();
            makeUpDeo = 1;
            goMakeUp = true;
            if (makeUpBtnStatus[1])
            {
                SetButtonState(6);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 1)
                {
                    makeUpBtnStatus[i] = true;
                }
                else
                {
                    makeUpBtnStatus[1] = !makeUpBtnStatus[1];
                }
                dressUpBtnStatus[i] = true;

            }
            komadOdece = 8;
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp2");
        }
    }

    /// <summary>
    /// Make-up slot 2: komadOdece 9, highlight slot 7.
    /// </summary>
    public void ClickButton10()
    {
        if (!goDressUp)
        {
            isDressUpButtons = 1;
            GameObject[] obj = ButtonsCategories();
            ResetAktivnihDugmica();
            voice.PlaySoundKlik();
            makeUpDeo = 2;
            goMakeUp = true;
            if (makeUpBtnStatus[2])
            {
                SetButtonState(7);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 2)
                {
                    makeUpBtnStatus[i] = true;
                }
                else
                {
                    makeUpBtnStatus[2] = !makeUpBtnStatus[2];
                }
                dressUpBtnStatus[i] = true;

            }
            komadOdece = 9;
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp3");
        }
    }

    /// <summary>
    /// Make-up slot 3: komadOdece 10. SetButtonState(12) matches no button, so all category buttons
    /// show the normal sprite.
    /// </summary>
    public void ClickButton11()
    {
        if (!goDressUp)
        {
            isDressUpButtons = 1;
            GameObject[] obj = ButtonsCategories();
            ResetAktivnihDugmica();
            voice.PlaySoundKlik();
            makeUpDeo = 3;
            goMakeUp = true;
            if (makeUpBtnStatus[3])
            {
                SetButtonState(12);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 3)
                {
                    makeUpBtnStatus[i] = true;
                }
                else
                {
                    makeUpBtnStatus[3] = !makeUpBtnStatus[3];
                }
                dressUpBtnStatus[i] = true;

            }
            komadOdece = 10;
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp4");
        }
    }

    /// <summary>
    /// Make-up slot 4: komadOdece 11, highlight slot 8.
    /// </summary>
    public void ClickButton12()
    {
        if (!goDressUp)
        {
            isDressUpButtons = 1;
            GameObject[] obj = ButtonsCategories();
            ResetAktivnihDugmica();
            voice.PlaySoundKlik();
            makeUpDeo = 4;
            goMakeUp = true;
            if (makeUpBtnStatus[4])
            {
                SetButtonState(8);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 4)
                {
                    makeUpBtnStatus[i] = true;
                }
                else
                {
                    makeUpBtnStatus[4] = !makeUpBtnStatus[4];
                }
                dressUpBtnStatus[i] = true;

            }
            komadOdece = 11;
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp5");
        }
    }

    /// <summary>
    /// Make-up slot 5: komadOdece 12, highlight slot 9. This handler checks goMakeUp and starts
    /// goDressUp, so it moves the character to the dress-up framing.
    /// </summary>
    public void ClickButton13()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 1;
            GameObject[] obj = ButtonsCategories();
            ResetAktivnihDugmica();
            voice.PlaySoundKlik();
            makeUpDeo = 5;
            goDressUp = true;
            if (makeUpBtnStatus[5])
            {
                SetButtonState(9);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 5)
                {
                    makeUpBtnStatus[i] = true;
                }
                else
                {
                    makeUpBtnStatus[5] = !makeUpBtnStatus[5];
                }
                dressUpBtnStatus[i] = true;

            }
            komadOdece = 12;
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp6");
        }
    }

    /// <summary>
    /// Make-up slot 6: komadOdece 13, highlight slot 10, with the same checks and move as
    /// ClickButton13.
    /// </summary>
    public void ClickButton14()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 1;
            GameObject[] obj = ButtonsCategories();
            ResetAktivnihDugmica();
            voice.PlaySoundKlik();
            makeUpDeo = 6;
            goDressUp = true;
            if (makeUpBtnStatus[6])
            {
                SetButtonState(10);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 6)
                {
                    makeUpBtnStatus[i] = true;
                }
                else
                {
                    makeUpBtnStatus[6] = !makeUpBtnStatus[6];
                }
                dressUpBtnStatus[i] = true;

            }
            komadOdece = 13;
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp7");
        }
    }

    /// <summary>
    /// Switches the element buttons to backgrounds: mode 2, background icons and no locks. btnPoz
    /// makes the highlight on slot 14 alternate between taps. All category flags reset, so the next
    /// category tap highlights.
    /// </summary>
    public void ClickChangeBackground()
    {
        isDressUpButtons = 2;
        dressUpTeksture[0].ResetButtons(7);
        voice.PlaySoundKlik();
        GameObject[] obj = ButtonsCategories();
        if (btnPoz)
        {
            SetButtonState(14);
        }
        btnPoz = !btnPoz;
        for (int i = 0; i < 7; i++)
        {
            dressUpBtnStatus[i] = true;
            makeUpBtnStatus[i] = true;
        }
        ShowIcons(1);
        itemsScript.RemoveLocks();
        buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnPozadina");
    }

    /// <summary>
    /// Starts the voice line, then waits the clip's length minus half a second. Nothing follows the
    /// wait, so only the coroutine's own end is delayed. The clip comes from the AudioSource on
    /// Scena1/Character1, and a missing object or clip throws.
    /// </summary>
    private IEnumerator DinahTalk()
    {
        voice.DinahPrica();
        string priceTag1 = "Scena1/Character1/glava_pivot/glava/usta/usta_pricanje";
        GameObject prica1 = GameObject.Find(priceTag1);
        AudioSource audioSourceDinah = GameObject.Find("Scena1/Character1").GetComponent<AudioSource>();
        yield return new WaitForSeconds(audioSourceDinah.clip.length - 0.5f);
    }

    /// <summary>
    /// The same as DinahTalk for the Scena2 character and AriaPrica.
    /// </summary>
    private IEnumerator AriaTalk()
    {
        voice.AriaPrica();
        string priceTag2 = "Scena2/Character2/glava_pivot/glava/usta/usta_pricanje";
        GameObject prica2 = GameObject.Find(priceTag2);
        AudioSource audioSourceAria = GameObject.Find("Scena2/Character2").GetComponent<AudioSource>();
        yield return new WaitForSeconds(audioSourceAria.clip.length - 0.5f);
    }

    /// <summary>
    /// The same for the Scena3 character and PhilipPrica.
    /// </summary>
    private IEnumerator PhilipTalk()
    {
        voice.PhilipPrica();
        string priceTag3 = "Scena3/Character3/glava_pivot/glava/usta/usta_pricanje";
        GameObject prica3 = GameObject.Find(priceTag3);
        AudioSource audioSourcePhilip = GameObject.Find("Scena3/Character3").GetComponent<AudioSource>();
        yield return new WaitForSeconds(audioSourcePhilip.clip.length - 0.5f);
    }
    /// <summary>
    /// The same for the Scena4 character and Character4Prica.
    /// </summary>
    private IEnumerator Character4Talk()
{
        voice.Character4Prica();
        string priceTag3 = "Scena4/Character4/glava_pivot/glava/usta/usta_pricanje";
        GameObject prica3 = GameObject.Find(priceTag3);
        AudioSource audioSourceCharacter4 = GameObject.Find("Scena4/Character4").GetComponent<AudioSource>();
        yield return new WaitForSeconds(audioSourceCharacter4.clip.length - 0.5f);
    }

    private void KontrolaPricanja(bool active)
    {
    }

    /// <summary>
    /// Frees unused assets, waits one second, hides the right-side holder if it is shown so the
    /// static buttonsDole starts at 0 next time, then sets Splash.NextLevel and loads the "Loading"
    /// scene.
    /// </summary>
    private IEnumerator PovratakNaGlavnu()
    {
        Resources.UnloadUnusedAssets();
        yield return new WaitForSeconds(1);
        DugmiciDesnoReset();
        Splash.NextLevel = "ScenaMain";
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Index 0 loads the current category's sprites from Resources into the images of Button1 to
    /// Button6, sprite i to button i+1, then refreshes the lock markers for the character. Any
    /// other index loads the background sprites instead. A missing button is skipped, and a folder
    /// with fewer than six sprites throws, which is caught and logged for that button.
    /// </summary>
    private void ShowIcons(int index)
    {
        string tag = string.Empty;
        GameObject[] icons = new GameObject[6];

        if (index == 0)
        {
            tag = "Canvas/Panel/Elementi/";
            string putanja = GetIconPath();

            for (int i = 0; i < 6; i++)
            {
                icons[i] = GameObject.Find(tag + "Button" + (i + 1) + "/Image" + (i + 1));

                if (icons[i])
                {
                    try
                    {
                        // The whole folder is loaded again for each of the six buttons, and
                        // sprites are used in the order LoadAll returns them.
                        Sprite[] ikone = Resources.LoadAll<Sprite>(putanja);
                        icons[i].GetComponent<Image>().sprite = ikone[i];
                    }
                    catch
                    {
                        Debug.LogError("Greska prilikom postavljanja ikonica.");
                    }
                }
            }
            itemsScript.CheckIsUnlock(ButtonManager.redBrojLika);
        }
        else
        {
            tag = "Canvas/Panel/Elementi/";
            string pozadine = "Ikone/Pozadine";

            for (int i = 0; i < 6; i++)
            {
                icons[i] = GameObject.Find(tag + "Button" + (i + 1) + "/Image" + (i + 1));
                if (icons[i])
                {
                    try
                    {
                        Sprite[] ikone = Resources.LoadAll<Sprite>(pozadine);
                        icons[i].GetComponent<Image>().sprite = ikone[i];
                    }
                    catch
                    {

                        Debug.LogError("Greska prilikom postavljanja ikonica pozadine.");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the Resources folder for the current icons from the character and the category name.
    /// Character 2 with komadOdece 9 gives "Ikone/Character2/Oci".
    /// </summary>
    private string GetIconPath()
    {
        // Fourteen names, one per komadOdece value: 0 to 6 clothing and 7 to 13 make-up, in the
        // order the category handlers set them. Any other value throws IndexOutOfRangeException.
        string[] gadgets = {
                            "Ukrasi za kosu",
                            "Majice",
                            "Suknje",
                            "Plast",
                            "Cipele",
                            "Narukvice",
                            "Dodaci",
                            "Usi",
                            "Rukavice",
                            "Oci",
                            "Trepavice",
                            "Usne",
                            "Facepaint",
                            "Ogrlice"
                         };
        Debug.Log("Ikone/Character" + ButtonManager.redBrojLika + "/" + gadgets[ButtonManager.komadOdece]);
        return "Ikone/Character" + ButtonManager.redBrojLika + "/" + gadgets[ButtonManager.komadOdece];
    }

    /// <summary>
    /// Toggles the three settings buttons in the chooser with "dole"/"gore" triggers. The static
    /// settingsDole holds the state.
    /// </summary>
    private void DugmiciSettingsAnimacija()
    {
        string btnMusicTag = "MenuChoose/Dugmici/DugmiciDesno/btnSounds";
        string btnLikeTag = "MenuChoose/Dugmici/DugmiciDesno/btnLike";
        string btnAboutTag = "MenuChoose/Dugmici/DugmiciDesno/btnAbout";
        GameObject btnMusic = GameObject.Find(btnMusicTag);
        GameObject btnLike = GameObject.Find(btnLikeTag);
        GameObject btnAbout = GameObject.Find(btnAboutTag);

        if (settingsDole == 0)
        {
            btnMusic.GetComponent<Animator>().SetTrigger("dole");
            btnLike.GetComponent<Animator>().SetTrigger("dole");
            btnAbout.GetComponent<Animator>().SetTrigger("dole");
            settingsDole = 1;
        }
        else
        {
            btnMusic.GetComponent<Animator>().SetTrigger("gore");
            btnLike.GetComponent<Animator>().SetTrigger("gore");
            btnAbout.GetComponent<Animator>().SetTrigger("gore");
            settingsDole = 0;
        }
    }

    /// <summary>
    /// Shows or hides the right-side holder and records the state in buttonsDole, which btnPozadina
    /// checks.
    /// </summary>
    private void DugmiciDesnoAnimacija()
    {
        string btnMoreTag = "MainScena/Buttons/btnDesno/ostliHolder";
        GameObject btnMore = GameObject.Find(btnMoreTag);

        if (buttonsDole == 0)
        {
            btnMore.GetComponent<Animator>().SetTrigger("show");
            buttonsDole = 1;
        }
        else
        {
            btnMore.GetComponent<Animator>().SetTrigger("hide");
            buttonsDole = 0;
        }
    }
    /// <summary>
    /// Hides the holder only when it is shown, so the static flag is 0 before the scene is left.
    /// </summary>
    private void DugmiciDesnoReset()
    {
        string btnMoreTag = "MainScena/Buttons/btnDesno/ostliHolder";
        GameObject btnMore = GameObject.Find(btnMoreTag);

        if (buttonsDole == 1)
        {
            btnMore.GetComponent<Animator>().SetTrigger("hide");
            buttonsDole = 0;
        }
    }

    /// <summary>
    /// Dresses the character at random. It plays the effect, finds the first active lock (1 to 6,
    /// or -1), draws 1 to 5 for each of seven slots, and replaces a draw equal to the lock with i +
    /// 1. Make-up is applied to slots 0, 1, 2, 4 and 6 and clothing to all seven, with 0.1 s
    /// between steps. Slot 0 clothing is applied again when its draw is even, and the background
    /// changes last.
    /// </summary>
    private IEnumerator Shuffle()
    {
        efekti.Play();
        if (zakljucani[0].activeSelf)
        {
            indexZakljucanog = 1;
        }
        else if (zakljucani[1].activeSelf)
        {
            indexZakljucanog = 2;
        }
        else if (zakljucani[2].activeSelf)
        {
            indexZakljucanog = 3;
        }
        else if (zakljucani[3].activeSelf)
        {
            indexZakljucanog = 4;
        }
        else if (zakljucani[4].activeSelf)
        {
            indexZakljucanog = 5;
        }
        else if (zakljucani[5].activeSelf)
        {
            indexZakljucanog = 6;
        }
        else
        {
            indexZakljucanog = -1;
        }
        Debug.Log("Index zakljucanog je: " + indexZakljucanog);
        int[] random = new int[7];
        for (int i = 0; i < 7; i++)
        {
            // The integer Range excludes its upper bound, so each draw is 1 to 5 and a 6 only
            // appears through the lock replacement.
            random[i] = UnityEngine.Random.Range(1, 6);
            Debug.Log("Kreiranje random[" + i + "] " + random[i]);
        }

        for (int i = 0; i < 7; i++)
        {
            // For example, with lock index 3 and random[4] = 3, slot 4 becomes 5. i is at most 6
            // in this loop, so the i <= 6 branch is always the one taken.
            if(random[i] == indexZakljucanog)
            {
                if(i <= 6)
                {
                    random[i] = i + 1;
                }
                else
                {
                    random[i] = i - 1;  
                }
            }
            Debug.Log("Modifikovani random[" + i + "] " + random[i]);
        }
        for (int i = 0; i < 7; i++)
        {
            // Make-up slots 3 and 5 are left out, so a shuffle keeps those make-up parts, while
            // clothing covers all seven categories.
            if (i != 3 && i != 5)
            {
                makeUpTeksture[redBrojLika].MakeUp(redBrojLika, i, random[i], true);
                yield return new WaitForSeconds(0.1f);
            }
            dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, i, random[i], true);
            yield return new WaitForSeconds(0.1f);
        }
        if (random[0] %2 == 0)
        {
            dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, 0, random[0], true);
            yield return new WaitForSeconds(0.1f);
        }
        menjajPozadinu.Promeni(true);
        yield return new WaitForSeconds(0.1f);

    }

    /// <summary>
    /// Frames the character for photos at (0, 2, -3) with scale 2 before opening the photo menus
    /// one frame set later.
    /// </summary>
    private IEnumerator StartPhotoSeassion()
    {
        vilaPlay.transform.localPosition = new Vector3(0, 2, -3);
        vilaPlay.transform.localScale = new Vector3(2, 2, 1);
        yield return new WaitForSeconds(0.1f);
        menuSlikanje.SetActive(true);
        slikanje.SetActive(true);
    }

    /// <summary>
    /// A name containing "btn" plays DugmeAnim at full speed. A name containing lowercase "elem"
    /// plays it at 0.75 speed, which matches "elem7_m" but not "dugmeElem7". A name with both plays
    /// it twice, and the second call sets the speed. btn must not be null, or the call throws.
    /// </summary>
    private void AnimateButton(GameObject btn)
    {
        if (btn.name.Contains("btn"))
        {
            btn.GetComponent<Animation>()["DugmeAnim"].speed = 1.0f;
            btn.GetComponent<Animation>().Play("DugmeAnim");
        }
        if (btn.name.Contains("elem"))
        {
            btn.GetComponent<Animation>()["DugmeAnim"].speed = 0.75f;
            btn.GetComponent<Animation>().Play("DugmeAnim");
        }
    }

    /// <summary>
    /// The same for names containing capital "Elem", using DugmeAnim2.
    /// </summary>
    private void AnimateButtonManji(GameObject btn)
    {
        if (btn.name.Contains("Elem"))
        {
            btn.GetComponent<Animation>()["DugmeAnim2"].speed = 0.75f;
            btn.GetComponent<Animation>().Play("DugmeAnim2");
        }
    }

    /// <summary>
    /// Returns the name of the nearest collider hit within 30 units, or an empty string. The
    /// forward offset only changes z, which ScreenPointToRay ignores, so this ray matches the one
    /// Update builds.
    /// </summary>
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Starts the reward video, clears odgledanVideo and hides the panel. The unlock itself waits
    /// for NastaviKlikIzAS, which replays the name stored in isClicked.
    /// </summary>
    public void RewardPanel()
    {
        Adtools_3.PrikaziRewardVideo();
        Debug.Log("PrikaziRewardVideo ");
        Adtools_3.odgledanVideo = false;
        NastaviKlik();
        Debug.Log("DugmeELEM");
        rewardPanel.SetActive(false);

    }

    public void CloseRewardPanel()
    {
        rewardPanel.SetActive(false);
        Debug.Log("CloseRewardPanel");
    }
    /// <summary>
    /// Sends the subject to the Android activity's Share method. In the Editor it only logs.
    /// </summary>
    public void Share(string subject)
    {
        Debug.Log(subject);
        if (!Application.isEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Share", subject);
            }
        }
    }
}
