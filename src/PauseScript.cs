/*
 * Runs the start, pause, resume and end-of-run menus of a Unity scene. Start freezes time, hides
 * the health bar sprites and switches off most panel animators, then runs an intro or a quick
 * restart depending on a flag on a DontDestroyOnLoad object. Play and Resume set timeScale to 1
 * and slide menus out; MenuPlayed sets it to 0 and slides the resume and link panels in. Panel
 * motion runs in coroutines timed by WaitForRealTime, so it keeps moving while scaled time is
 * zero. Update copies the star count and checkpoint index into texts every frame, and other
 * methods are button handlers.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour {

    /// <summary>
    /// Resume continues the background sound through this reference and MenuPlayed pauses it.
    /// </summary>
    public BackGroundScript BGS;

    //provjera jesmo li click-nuli opciju za kupnju energije
    private bool buyOptions;

    //true from Play or Resume until the run ends; the surfer is driven only then
    public bool gamestarted;

    //firstStart stays true until the intro or the restart has run; Play sets pressedState
    public bool firstStart = true;
    public bool pressedState;

    //buttoni za play
    public Button pb;
    public Image PlayButton;
    public Image PlayButtonTextImage;
    public Image PlayButtonTextActiveImage;

    //ikone za menuImage
    public Image MenuButtonPlay;
    public Button MenuButtonPlayButton;
    
    // buttoni za linkove

    public Button Facebook;
    public Button Youtube;
    public Button Web;

    // ikone za panele;

    public Image FacebookButton;
    public Image YoutubeButton;
    public Image WebButton;

    //pause buttoni i pozadine

    public Image ResumeGame;
    public Image ResumeGameText;
    public Image ResumeGameTextActive;


    //switcham parmetros za napredak igre

    private bool coroutineFlag = true;
    public Image OptionsPanel;
    public Text starrTextOnPanel;
    public Image starrImage;
    public Text starrText;

    //player healthbar referenca
    private HealthBar hb;
    /// <summary>
    /// Sprite renderers under the health bar; Start switches them off and Play switches them back
    /// on.
    /// </summary>
    private SpriteRenderer[] SR;

    //Text displaya
    public Text TextOptions;
    public Text TextPlay;
    public Text TextExitGame;


    //panels whose animators Start fetches and switches off until they are needed

    public GameObject menupanel;
    public GameObject facebookpanel;
    public GameObject youtubepanel;
    public GameObject webpanel;
    public GameObject menupanelplayed;
    public GameObject zerohealthPanelPlay;
    public GameObject playbuttonPanel;

    //scorePanelReklama

    public Image reklamaScorePanel;
    public Button reklamascoreExitButton;

    //reklama pause panela
    public Image reklamaPausePanel;
    public Button reklamaPausePanelButton;


    //animatori

    private Animator anim;
    public Animator resumeGamePanelAnimator;
    public Animator zerohealthAnimator;
    public Animator anim4;
    
    public Animator facebookAnimator;
    public Animator youtubeAnimator;
    public Animator webAnimator;
    public Animator playButtonPanelAnimator;

    //exit game on score memu
    public Image blackPanel;

    public Image exitGamePanel;
    public Button exitGamePanelButtonYes;
    public Button exitGamePanelButtonNo;

    public Text exitGamePanelText1;
    public Text exitGamePanelText2;

    ////text distance centralni canvas objekt
    public Text distancetext;
    public Text distancevaluetext;
    //text speed counter centralni canvas objekt 
    public Text brzinaastronauta;
    public Text vrijednostbrzineastronauta;

    /// <summary>
    /// The surfer controller. Update reads its Health, and the intro and the restart enable its
    /// animator.
    /// </summary>
    private ContollerPLAYERSURFER cPS;
    /// <summary>
    /// Supplies _currentCheckPointIndexPS, which is shown as the distance, and the
    /// zerohealthbuttonNOT flag.
    /// </summary>
    private LevelManagerPLAYERSURFER lmPS;

    //PlayAgain i Exit game buttoni na score pausu
    public int infinityStars;

    /// <summary>
    /// Set in Awake, so other scripts can use it from their own Start on. If several PauseScripts
    /// awaken, the last one wins.
    /// </summary>
    public static PauseScript instance { get; private set; }

    void Awake(){
        instance = this;
    }

    public Image smallpanel;
    public Text infinityStar;
    public Text infinityStarValue;
    public Text lightYears;
    public Text lightYearsValue;

    public Text youcollected;
    public Image PlayAgainButtonImageNORMAL;
    public Image PlayAgainButtonImageACTIVE;

    /// <summary>
    /// Start branches on its flag (zero means intro) and Play increments it, so a later Start that
    /// finds the same object with a non-zero flag takes the restart path.
    /// </summary>
    private DontDestroyOnLoad DDOL;
    

    //infinity star panel

    public GameObject InfinityStarPanel1;
    public GameObject InfinityStarImage1;

    public GameObject InfinityStarPanel2;
    public GameObject InfinityStarImage2;

    public GameObject InfinityStarPanel3;
    public GameObject InfinityStarImage3;

    public GameObject InfinityStarPanel4;
    public GameObject InfinityStarImage4;

    public GameObject InfinityStarPanel5;
    public GameObject InfinityStarImage5;

    public GameObject InfinityStarPanel6;
    public GameObject InfinityStarImage6;

    public GameObject InfinityStarPanel7;
    public GameObject InfinityStarImage7;

    public GameObject InfinityStarPanel8;
    public GameObject InfinityStarImage8;

    public GameObject InfinityStarPanel9;
    public GameObject InfinityStarImage9;

    public GameObject InfinityStarPanel10;
    public GameObject InfinityStarImage10;

    public GameObject InfinityStarPanel11;
    public GameObject InfinityStarImage11;


    public Animator infinitystarpanel1ANIMATOR;
    public Animator infinitystarimagel1ANIMATOR;

    public Animator infinitystarpanel2ANIMATOR;
    public Animator infinitystarimage2ANIMATOR;

    public Animator infinitystarpanel3ANIMATOR;
    public Animator infinitystarimage3ANIMATOR;

    public Animator infinitystarpanel4ANIMATOR;
    public Animator infinitystarimage4ANIMATOR;

    public Animator infinitystarpanel5ANIMATOR;
    public Animator infinitystarimage5ANIMATOR;

    public Animator infinitystarpanel6ANIMATOR;
    public Animator infinitystarimage6ANIMATOR;

    public Animator infinitystarpanel7ANIMATOR;
    public Animator infinitystarimage7ANIMATOR;

    public Animator infinitystarpanel8ANIMATOR;
    public Animator infinitystarimage8ANIMATOR;

    public Animator infinitystarpanel9ANIMATOR;
    public Animator infinitystarimage9ANIMATOR;

    public Animator infinitystarpanel10ANIMATOR;
    public Animator infinitystarimage10ANIMATOR;

    public Animator infinitystarpanel11ANIMATOR;
    public Animator infinitystarimage11ANIMATOR;


    //dodatna image ikona koju macam jos u skriptu startnuo igricu ali iskljucivao sam tj nisam je bio u stanju maknuti
    public Image gameLogo;
    public Text privremeniBrojZvjezdica;

    public Image exitGameTextImageNormal;
    public Image ExitGameTextImageActive; 
    public Image exitGamePanelImage;
    public Text exitGameText;
    public Button exitGameeYesButton;
    public Button exitGameNoButton;

    public Button exitGameScoreMemu;
    /// <summary>
    /// Start freezes time and hides the health bar. When DDOL.flag is zero it runs the intro
    /// (IntroCoroutine); otherwise it runs the quick restart (RestartCoroutine), which calls Play
    /// itself.
    /// </summary>
    void Start () {
        
        // Each of the 11 star pairs is fetched the same way: the panel animator is switched off
        // until something enables it, while the image animator stays on. These assignments replace
        // any animators set in the inspector.
        infinitystarpanel1ANIMATOR = InfinityStarPanel1.GetComponent<Animator>();
        infinitystarimagel1ANIMATOR = InfinityStarImage1.GetComponent<Animator>();

        infinitystarpanel1ANIMATOR.enabled = false;

        infinitystarpanel2ANIMATOR = InfinityStarPanel2.GetComponent<Animator>();
        infinitystarimage2ANIMATOR = InfinityStarImage2.GetComponent<Animator>();

        infinitystarpanel2ANIMATOR.enabled = false;

        infinitystarpanel3ANIMATOR = InfinityStarPanel3.GetComponent<Animator>();
        infinitystarimage3ANIMATOR = InfinityStarImage3.GetComponent<Animator>();

        infinitystarpanel3ANIMATOR.enabled = false;

        infinitystarpanel4ANIMATOR = InfinityStarPanel4.GetComponent<Animator>();
        infinitystarimage4ANIMATOR = InfinityStarImage4.GetComponent<Animator>();

        infinitystarpanel4ANIMATOR.enabled = false;

        infinitystarpanel5ANIMATOR = InfinityStarPanel5.GetComponent<Animator>();
        infinitystarimage5ANIMATOR = InfinityStarImage5.GetComponent<Animator>();

        infinitystarpanel5ANIMATOR.enabled = false;

        infinitystarpanel6ANIMATOR = InfinityStarPanel6.GetComponent<Animator>();
        infinitystarimage6ANIMATOR = InfinityStarImage6.GetComponent<Animator>();

        infinitystarpanel6ANIMATOR.enabled = false;

        infinitystarpanel7ANIMATOR = InfinityStarPanel7.GetComponent<Animator>();
        infinitystarimage7ANIMATOR = InfinityStarImage7.GetComponent<Animator>();

        infinitystarpanel7ANIMATOR.enabled = false;

        infinitystarpanel8ANIMATOR = InfinityStarPanel8.GetComponent<Animator>();
        infinitystarimage8ANIMATOR = InfinityStarImage8.GetComponent<Animator>();

        infinitystarpanel8ANIMATOR.enabled = false;

        infinitystarpanel9ANIMATOR = InfinityStarPanel9.GetComponent<Animator>();
        infinitystarimage9ANIMATOR = InfinityStarImage9.GetComponent<Animator>();

        infinitystarpanel9ANIMATOR.enabled = false;

        infinitystarpanel10ANIMATOR = InfinityStarPanel10.GetComponent<Animator>();
        infinitystarimage10ANIMATOR = InfinityStarImage10.GetComponent<Animator>();

        infinitystarpanel10ANIMATOR.enabled = false;

        infinitystarpanel11ANIMATOR = InfinityStarPanel11.GetComponent<Animator>();
        infinitystarimage11ANIMATOR = InfinityStarImage11.GetComponent<Animator>();

        infinitystarpanel11ANIMATOR.enabled = false;
		
		
		// The DDOL object must exist in the scene; if it doesn't, reading DDOL.flag on the next
		// lines throws a NullReferenceException.
		DDOL = GameObject.FindObjectOfType<DontDestroyOnLoad>();
		
		print("startpausescript");
		print ("DDOL=" + DDOL.flag);

        gamestarted = false;
		// Scaled time stays frozen until Play or Resume sets it back to 1.
		Time.timeScale = 0f;
        cPS = FindObjectOfType<ContollerPLAYERSURFER>();
        lmPS = FindObjectOfType<LevelManagerPLAYERSURFER>();

       OptionsPanel.enabled = true;

	   // On any run after the first, the options panel is made transparent at once, so the black
	   // overlay does not flash before RestartCoroutine fades it.
	   if (DDOL.flag != 0)
			OptionsPanel.CrossFadeAlpha(0f, 0f ,true);
	   
        // Tints the overlay black instantly and leaves its alpha as set above. Both coroutines
        // later fade the alpha and switch the tint back to white.
        OptionsPanel.CrossFadeColor(Color.black, 0f, true, false);


        
        //disable jet players health image

        hb = FindObjectOfType<HealthBar>();
        // These sprites stay hidden until Play runs.
        SR = hb.GetComponentsInChildren<SpriteRenderer>();

        foreach (var item in SR)
        {
            item.enabled = false;
        }

       starrTextOnPanel.text = string.Empty + GameManager.Instance.Points;

        // With their animators off, the menu, link, zero-health, play-button and in-game menu
        // panels hold still until a coroutine enables the animator and plays a named state.
        anim = menupanel.GetComponent<Animator>();
        facebookAnimator = facebookpanel.GetComponent<Animator>();
        youtubeAnimator = youtubepanel.GetComponent<Animator>();
        webAnimator = webpanel.GetComponent<Animator>();
        zerohealthAnimator = zerohealthPanelPlay.GetComponent<Animator>();
        playButtonPanelAnimator = playbuttonPanel.GetComponent<Animator>();
        playButtonPanelAnimator.enabled = false;
        facebookAnimator.enabled = false;
        youtubeAnimator.enabled = false;
        webAnimator.enabled = false;
        zerohealthAnimator.enabled = false;
        anim.enabled = false;
        anim4 = menupanelplayed.GetComponent<Animator>();
        anim4.enabled = false;
        ResumeGame.enabled = true;
        resumeGamePanelAnimator.enabled = false;

        // On the intro path these images reappear only at the end of IntroCoroutine. On the
        // restart path Play is called without them being shown.
        PlayButton.enabled = false;
        PlayButtonTextImage.enabled = false;


        // Neither coroutine is awaited, so Start returns at once and both run on real time while
        // timeScale is 0.
        if (DDOL.flag == 0)
        {
            StartCoroutine(IntroCoroutine());
        }
        else
        {
            StartCoroutine(RestartCoroutine());
        }
    }

	void Update () {

        // StarSingleton.instance must be set before the first Update, or this throws.
        infinityStars = StarSingleton.instance.starCounter;

        distancevaluetext.text = string.Format("{0}", lmPS._currentCheckPointIndexPS);
       
        starrText.text = string.Empty + infinityStars;
        // Zero-padded to four digits, for example 37 becomes "0037". The light-years text below is
        // padded to three, so checkpoint 5 becomes "005".
        infinityStarValue.text = string.Format("{0:0000}", infinityStars);
        lightYearsValue.text = string.Format("{0:000}", lmPS._currentCheckPointIndexPS);


        // Once Health reaches zero or below, the in-game menu button is switched off, so the pause
        // menu can't be opened after the run ends.
        if (cPS.Health > 0)
        {
            MenuButtonPlayButton.enabled = true;
        }
        else if (cPS.Health <= 0)
        {
            MenuButtonPlayButton.enabled = false;
        }
    }

    public void Play()
    {

        // The flag increments here, before the check below, so a later scene load that finds the
        // same DDOL object takes the restart path.
        DDOL.flag++;

        pressedState = true;
        gamestarted = true;
        if (DDOL.flag == 0)
            OptionsPanel.CrossFadeAlpha(0f, 0.5f, true);

        //enable jet players health image
       
        hb = FindObjectOfType<HealthBar>();
        // The health bar is looked up again and its sprites are shown, which undoes the hiding
        // done in Start.
        SR = hb.GetComponentsInChildren<SpriteRenderer>();

        foreach (var item in SR)
        {
            item.enabled = true;
        }

        // Play resumes time before starting PlayCoroutine, but that coroutine still waits on real
        // time.
        Time.timeScale = 1f;

        MenuButtonPlay.enabled = true;

        // Runs alongside the rest of this method, so the texts below appear at once while the
        // panels animate over about 0.65 s of real time.
        StartCoroutine(PlayCoroutine());


        distancetext.enabled = true;
        distancevaluetext.enabled = true;
       
        starrImage.enabled = true;
        starrText.enabled = true;

        PlayButtonTextImage.enabled = false;
    }


    /// <summary>
    /// Counterpart of MenuPlayed: it restarts the sound, fades the overlay out over 0.5 s and
    /// unfreezes time.
    /// </summary>
    public void Resume()
    {
        BGS.BackGroudSoundContinue();
        
        gamestarted = true;
       
        // The third argument makes the fade ignore timeScale, so the 0.5 s is real time.
        OptionsPanel.CrossFadeAlpha(0f, 0.5f, true);
        Time.timeScale = 1f;
        StartCoroutine(ResumeCoroutine());
        starrImage.enabled = true;
        starrText.enabled = true;

        distancetext.enabled = true;
        distancevaluetext.enabled = true;
    }

    /// <summary>
    /// Pauses a run: it stops the sound, starts the slide-in sequence and fades the overlay in. The
    /// fade ignores timeScale, so it still animates after timeScale becomes 0 on the next line.
    /// </summary>
    public void MenuPlayed()
    {
        BGS.BackGroundSoundPause();
       
        StartCoroutine(MenuPlayedCoroutine());
        OptionsPanel.CrossFadeAlpha(1f, 0.5f, true);
        Time.timeScale = 0f;
    }


    public void PressedPlayButton()
    {
        PlayButtonTextImage.enabled = false;
        PlayButtonTextActiveImage.enabled = true;
    }

    public void ReleasedPlayButton()
    {
        PlayButtonTextActiveImage.enabled = false;
        PlayButtonTextImage.enabled = true;
    }

    public void PressedResumeButton()
    {
        ResumeGameText.enabled = false;
        ResumeGameTextActive.enabled = true;
    }

    public void ReleasedResumeButton()
    {
        ResumeGameText.enabled = true;
        ResumeGameTextActive.enabled = false;
    }



    /// <summary>
    /// Clears lmPS.zerohealthbuttonNOT and disables the score-menu exit Button component.
    /// </summary>
    public void zerohealthButtonClicked()
    {
        lmPS.zerohealthbuttonNOT = false;
        exitGameScoreMemu.enabled = false;
        
    }


    //rutine za pomicanje panela

    public IEnumerator ResumeCoroutine()
    {
        // Timeline in real seconds: 0.2 s, the resume panel leaves and the in-game menu enters;
        // 0.3 s, the web panel leaves; 0.55 s, YouTube; 0.8 s, Facebook.
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.2F));
        resumeGamePanelAnimator.Play("ResumeGamePanelSlideOut");

        anim4.enabled = true;
        anim4.Play("MenuPanelPlayedSlideIn");

        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.1F));
        webAnimator.Play("webpanelSlideOut");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25F));
        youtubeAnimator.Play("youtubePanelSlideOut");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25F));
        facebookAnimator.Play("FaceBookPanelSlideOut");

    }

    /// <summary>
    /// Enables the resume panel animator and plays its slide-in. The closing wait holds back only a
    /// caller that yields on this coroutine.
    /// </summary>
    public IEnumerator ResumeGamePanelSlideInCoroutine()
    {
        resumeGamePanelAnimator.enabled = true;

        resumeGamePanelAnimator.Play("ResumeGamePanelSlideIn");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25F));

    }

    /// <summary>
    /// MenuPlayedCoroutine is the reverse of ResumeCoroutine: the in-game menu leaves, then the
    /// resume and link panels come in 0.25 s apart.
    /// </summary>
    public IEnumerator MenuPlayedCoroutine()
    {
        // anim4 and resumeGamePanelAnimator are enabled before Play, because Start leaves them
        // off.
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25F));

        anim4.enabled = true;
        anim4.Play("MenuPanelPlayedSlideOut");
        
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.1F));

        resumeGamePanelAnimator.enabled = true;

        resumeGamePanelAnimator.Play("ResumeGamePanelSlideIn");
        
        webAnimator.enabled = true;
        webAnimator.Play("webpanelSlideIn");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25F));
        youtubeAnimator.enabled = true;
        youtubeAnimator.Play("youtubePanelSlideIn");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25F));
        facebookAnimator.enabled = true;
        facebookAnimator.Play("FaceBookPanelSlideIn");

    }

    /// <summary>
    /// On the restart path the link animators are still disabled from Start, so the enabled checks
    /// below skip their slide-outs. After the intro they are enabled and the panels leave 0.25 s
    /// apart.
    /// </summary>
    public IEnumerator PlayCoroutine()
    {
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.15F));

        playButtonPanelAnimator.enabled = true;
        playButtonPanelAnimator.Play("playbuttonPanelANIMATION");

        anim4.enabled = true;
        anim4.Play("MenuPanelPlayedSlideIn");

        if (webAnimator.enabled == true)
        {
           webAnimator.Play("webpanelSlideOut");
        }
       
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25F));

        if (youtubeAnimator.enabled == true)
        {            
           youtubeAnimator.Play("youtubePanelSlideOut");
        }

        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25F));

        if (facebookAnimator.enabled == true)
        {           
           facebookAnimator.Play("FaceBookPanelSlideOut");
        }
    }

    /// <summary>
    /// Unlike MenuPlayedCoroutine, this does not enable the link animators, so it only has an effect
    /// after they were enabled elsewhere.
    /// </summary>
    public IEnumerator LinksSlideInCoroutine()
    {
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.15F));        

        // anim4 is enabled here, but the link animators are not.
        anim4.enabled = true;
        anim4.Play("MenuPanelPlayedSlideOut");
        
        webAnimator.Play("webpanelSlideIn");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25F));
        youtubeAnimator.Play("youtubePanelSlideIn");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25F));

        facebookAnimator.Play("FaceBookPanelSlideIn");
    }

    public IEnumerator IntroCoroutine()
    {

        // Timeline in real seconds: 0.1 s, the player animation starts; 0.5 s, a 2 s overlay fade
        // begins; 1.1 s, 1.35 s and 1.6 s, the web, YouTube and Facebook panels enter; 2.85 s, the
        // play button appears.
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.1F));

        //animacija slike slijetanje
        cPS.anim.enabled = true;

        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.4F));

        OptionsPanel.CrossFadeAlpha(0, 2f, true); // fade

        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.6F));

        webAnimator.enabled = true;

        webAnimator.Play("webpanelSlideIn");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25F));

        youtubeAnimator.enabled = true;

        youtubeAnimator.Play("youtubePanelSlideIn");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25F));

        facebookAnimator.enabled = true;

        facebookAnimator.Play("FaceBookPanelSlideIn");

        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(1.25F));

        PlayButton.enabled = true;
        PlayButtonTextImage.enabled = true;
        // Runs at 2.85 s, after the overlay fade has ended at 2.5 s, so the switch back to a white
        // tint isn't seen as a colour change.
        OptionsPanel.CrossFadeColor(Color.white, 0f, true, false);
        firstStart = false;
    

}

    public IEnumerator RestartCoroutine()
    {
        // Snaps the overlay to opaque black, then starts a 2 s fade to transparent.
        OptionsPanel.CrossFadeAlpha(1, 0f, true); // fade
        OptionsPanel.CrossFadeColor(Color.black, 0f, true, false);
        OptionsPanel.CrossFadeAlpha(0, 2f, true); // fade
        print("ponovni start");
        cPS.anim.enabled = true;
        // The two waits total 1.5 s, so Play starts while about 0.5 s of the overlay fade is still
        // running.
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(1));
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.5F));
        firstStart = false;

        OptionsPanel.CrossFadeColor(Color.white, 0f, true, false);
        Play();
    }

    //shows arg, the stars just collected, for 0.3 s of real time
    public IEnumerator BalonCoroutine(int arg)
    {
        // Shows arg, for example 3, for 0.3 s of real time, then blanks the text and reopens the
        // gate.
        coroutineFlag = false;
        privremeniBrojZvjezdica.text = string.Empty + arg;
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.3F));

        privremeniBrojZvjezdica.text = string.Empty;
        coroutineFlag = true;
    }


    //zadnja dva buttona na kraju
    public void ExitGameButton()
    {        
        // Application.Quit has no effect when run in the Unity editor.
        Application.Quit();
    }

    public void NoExitGamePanelButton()
    {
        exitGamePanel.enabled = false;
        exitGamePanelButtonYes.image.enabled = false;
        exitGamePanelButtonNo.image.enabled = false;
        exitGamePanelText1.enabled = false;
        exitGamePanelText2.enabled = false;
    }

    public void YesExitGamePanelButton()
    {
        Application.Quit();
    }

    //buttoni za reklamu na scoreMenuu two buttons

    public void ScoreMenuButtonClicked()
    {
        reklamaScorePanel.enabled = false;
        reklamascoreExitButton.image.enabled = false;
    }

    public void reklamaPausePanelButtonClicked()
    {
        reklamaPausePanel.enabled = false;
        reklamaPausePanelButton.image.enabled = false;
    }

    //play again i exitgame on score menu pauseu

    public void PlayAgainButtonn()
    {
        PlayAgainButtonImageACTIVE.enabled = true;
    }

    public void PlayAgainButtonnReleased()
    {
        PlayAgainButtonImageACTIVE.enabled = false;
    }

    //exit panel exit button score menu
    public void ExitButtonScoreMenu()
    {
        // Shows the exit confirmation and disables the three link Buttons so they can't be clicked
        // behind it. ExitPanelNoButton reverses both steps.
        exitGamePanelImage.enabled = true;
        exitGameText.enabled = true;
        exitGameeYesButton.image.enabled = true;
        exitGameNoButton.image.enabled = true;

       
        Facebook.enabled = false;
        Youtube.enabled = false;
        Web.enabled = false;


        //UniRate metoda za rate the application
        UniRate.Instance.LogEvent(true); // prompt user on rateRequestFirstLaunch is true
    }
    //called by the star scripts for each star collected; ignored while a number is shown
    public void balon(int arg)
    {
        // A call that arrives while a number is already shown is dropped, not queued.
        if (coroutineFlag == true)
        {
            StartCoroutine(BalonCoroutine(arg));
        }

    }

    public void ExitGameTextActivated()
    {
        ExitGameTextImageActive.enabled = true;
    }

    public void ExitGameTextDeactivated()
    {
        ExitGameTextImageActive.enabled = false;
    }

    public void ExitPanelYesButton() {        
        Application.Quit();
    }

    public void ExitPanelNoButton()
    {
        // Hides the confirmation images and text and makes the link Buttons clickable again.
        exitGamePanelImage.enabled = false;
        exitGameText.enabled = false;
        exitGameeYesButton.image.enabled = false;
        exitGameNoButton.image.enabled = false;
      

        Facebook.enabled = true;
        Youtube.enabled = true;
        Web.enabled = true;
      
    }

    //linkovi na društvene mreže

    public void ClickFaceBookButton()
    {
        Application.OpenURL("https://www.facebook.com/pages/Example-Studio/000000000000000?sk=photos_stream");
    }

    public void ClickYouTubeButton()
    {
        Application.OpenURL("https://www.youtube.com/channel/CHANNEL_ID_PLACEHOLDER?guided_help_flow=3");
    }

    public void ClickWebPageButton()
    {
        Application.OpenURL("http://studio.example/");
    }

    /// <summary>
    /// Nested public helper, reached from other classes as PauseScript.CoroutineUtilities.
    /// </summary>
    public static class CoroutineUtilities
    {
        /// <summary>
        /// Waits on Time.realtimeSinceStartup, not on scaled time, so it ends even while timeScale
        /// is 0. Callers yield on StartCoroutine of it to pause their own sequence.
        /// </summary>
        public static IEnumerator WaitForRealTime(float delay)
        {
            while (true)
            {
                // For example, at 10.0 s with a delay of 0.25 the end is 10.25; it yields once per
                // frame until then, and the break then leaves the outer loop after a single pass.
                float pauseEndTime = Time.realtimeSinceStartup + delay;
                while (Time.realtimeSinceStartup < pauseEndTime)
                {
                    yield return 0;
                }
                break;
            }
        }
    }
}
