/*
 * Runs one level's session state around the shared Global flags. Awake resets those flags and the
 * time scale, then reads the saved level and counters from SecurePlayerPrefs. Update watches for
 * Escape and for a success or game-over flag set elsewhere. Each screen change destroys the
 * current menu instance and instantiates a prefab under parentObject. Child objects are then found
 * by their clone paths, so those lookups must come after instantiation. Menu buttons and animation
 * events arrive by name, save settings and progress, and mostly end by reloading the loaded scene;
 * the pause and game-over screens also run an interstitial ad scheduler.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using ChartboostSDK;

/// <summary>
/// Drives one level's menu flow from the shared Global flags: Update turns isSuccess or isGameOver
/// into one success or game-over screen, and the button and animation callbacks swap the single
/// live menu held in currentMenu.
/// </summary>
public class GamePlay : MonoBehaviour
{

    /// <summary>
    /// Pause screen prefab; PauseMenu instantiates it and then expects objects named
    /// SoundStatusIcon and carControlStatusIcon to be findable in the scene.
    /// </summary>
    public GameObject gamepause;

    /// <summary>
    /// Game-over screen prefab; ButtonClicked and AnimEvent look up its Reward, Objective and Share
    /// children under the path GameOver(Clone), so the prefab name and those child names must
    /// match.
    /// </summary>
    public GameObject gameOver;
    /// <summary>
    /// Success screen prefab; its instance is searched as GameSucces(Clone)/SuccessRateUsDIalog,
    /// which ties those lookups to this prefab's name.
    /// </summary>
    public GameObject gameSucess;

    /// <summary>
    /// In-game overlay restored by ResumeMenu; Update also adopts an existing GameOn(Clone) as
    /// currentMenu.
    /// </summary>
    public GameObject gameOn;

    public GameObject bloodScreen;

    /// <summary>
    /// Parent for every menu; SetParent is called with worldPositionStays false, so each instance
    /// keeps the prefab's local layout rather than its world position.
    /// </summary>
    public Transform parentObject;

    public  Animator rewardAnim;
    public  Animator objectiveAnim;

    public Animator rateus;
    /// <summary>
    /// The one live menu instance; every switch destroys it before instantiating the next, so only
    /// one menu built here exists at a time.
    /// </summary>
    private  GameObject currentMenu;
    private GameObject bloodPanel;
    public Animator pauseClose;
    public  GameObject player;
    public GameObject menuCam;
    public  GameObject MainMenu;

    /// <summary>
    /// Shared latch for both end states: whichever of success or game over is seen first builds its
    /// menu, and the other flag builds no second menu until the scene reloads and Awake clears the
    /// latch.
    /// </summary>
    private bool isRun1stTime = false;

    private int selectedLevel = 1;

       private Text headShot;
       private Text lungsShot;
       private Text bodyShot;
       private Text total;
       public Text totalDallor;
    public levelHandler gamePlayManeger;
    private GameObject enemy;

    public AudioClip deathsound;

    public  AudioClip[] btnClickSound;

    public GameObject dirWheel;
    public GameObject speedPadal;
    public GameObject breakPadal;
    public StartAppAds startAppAds;
    public Timer timer;
    public Texture texTutorial;
    public Texture soundOnImg;
    public Texture soundOffImg;
    public Texture carControlSteeringImg;
    public Texture carControlTiltImg;
    private bool showTutorial = false;
    AudioSource source;

    private int coins;
    private GameObject rateusPanel;

    /// <summary>
    /// Saved count of game overs: Update adds one per game over, GameOverClose raises the share
    /// prompt when it is exactly 2, and btnNotNowShare resets it to 0.
    /// </summary>
    int gameOverTurn;

    Rect rectFullScreen;
    GUIStyle guiEmptyStyle;
    private Text gameOverText;

    void Awake()
    {
        // fixedDeltaTime is kept proportional to timeScale throughout this class: 0.02 × 1 gives
        // the normal 0.02 s physics step, and a timeScale of 0 gives 0.
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F * Time.timeScale;
        
        print(selectedLevel);
        isRun1stTime = false;
        Global.isPause = false;
        Global.isGameOver = false;
        Global.isSuccess = false;
        Global.isBulletFired = false;
        Global.totalBulletShot = 0;
        Global.score = 0;
        // Values are written as strings with SetString and read back with GetInt, with the default
        // also passed as a string.
        gameOverTurn = SecurePlayerPrefs.GetInt("gameOverTurn", "0", Global.PASSWORD);
        source = gameObject.GetComponent<AudioSource>();
        selectedLevel = SecurePlayerPrefs.GetInt("selectedLevel", "1", Global.PASSWORD);
        // The next line forces this to false, so the tutorial overlay never shows and
        // isGameStarted is always true.
        showTutorial = SecurePlayerPrefs.GetInt("numOfGameStarted", "1", Global.PASSWORD) <= 2;
      showTutorial = false;
       Global.isGameStarted = !showTutorial;
        // Sized once from the screen at load, so the tutorial overlay uses the screen dimensions
        // from that moment.
        rectFullScreen = new Rect(0, 0, Screen.width, Screen.height);
        guiEmptyStyle = new GUIStyle();
    }

    void Update()
    {
        // Escape toggles pause only during live play; the flipped isPause decides which menu to
        // build, and PauseMenu sets it true again.
        if (Input.GetKeyDown( KeyCode.Escape ) && !Global.isSuccess &&!Global.isGameOver && !Global.ismainMenu)
        {
            Global.isPause = !Global.isPause;
            if (Global.isPause)
            {
                AudioListener.pause = true;
                PauseMenu();
            }
            else
            {
                ResumeMenu();}
        }

        // Runs every frame, so outside pause any timeScale change made elsewhere lasts at most
        // until the next Update.
        if (!Global.isPause)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02F * Time.timeScale;
        }


        // The gameplay menu is looked up by its clone name until found, so a prefab not named
        // GameOn would leave currentMenu null.
        if (currentMenu == null)
        {
            currentMenu = GameObject.Find("GameOn(Clone)");
        }

        // Success is tested before game over, so if both flags are true in the same frame the
        // success menu is built and the game-over count is not increased.
        if ( Global.isSuccess && !isRun1stTime) {
            isRun1stTime = true;
            GameSuccess();
        }

        if ( Global.isGameOver && !isRun1stTime) {
             isRun1stTime = true;
             // The count is raised and saved before the menu is built, so GameOverClose sees the
             // new value; a second game over without a reset makes it 2.
             gameOverTurn += 1;
             SecurePlayerPrefs.SetString("gameOverTurn", gameOverTurn + string.Empty, Global.PASSWORD);
             PlayerPrefs.Save();

            GameOver();
        }

    }

    void OnGUI()
    {
        // The texture and an invisible button both span the full screen, so any tap dismisses the
        // tutorial, marks the game as started and raises the saved start count; GUI.depth -6 draws
        // it above GUI with a greater depth.
        if (showTutorial && !Global.ismainMenu) 
        {
            GUI.depth=-6;
            GUI.DrawTexture(rectFullScreen ,texTutorial);
            if (GUI.Button(rectFullScreen, string.Empty, guiEmptyStyle))
            {
                showTutorial = false;
                Global.isGameStarted = true;
                // Read, increment, write of the start counter: a missing key reads as 1 and is
                // saved as 2.
                SecurePlayerPrefs.SetString("numOfGameStarted", SecurePlayerPrefs.GetInt("numOfGameStarted", "1", Global.PASSWORD) + 1 + string.Empty, Global.PASSWORD);
                PlayerPrefs.Save();
            }
        }
    }

    /// <summary>
    /// Freezes the level behind the pause screen. The icons are looked up only after the pause menu
    /// is instantiated, because GameObject.Find sees only active scene objects. Each icon shows the
    /// state a tap would switch to: with music on it shows soundOffImg, and with steering selected
    /// it shows the tilt image.
    /// </summary>
    void PauseMenu()
    {
        Global.isPause = true;
        AudioListener.pause = true;
        ShowAdInterstitial();
        dirWheel.SetActive(false);
        speedPadal.SetActive(false);
        breakPadal.SetActive(false);
        
          player = GameObject.FindWithTag("Player");

        Destroy(currentMenu);
        currentMenu = Instantiate(gamepause);
        currentMenu.transform.SetParent(parentObject.transform, false);
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        
        // A timeScale of 0 stops physics steps and scaled time; Update's reset to 1 is skipped
        // because isPause is already true.
        Time.timeScale = 0;
        Time.fixedDeltaTime = 0.02F * Time.timeScale;
        // AudioListener.pause is set again from the saved setting, so with music on, audio keeps
        // playing on the pause screen despite the earlier pause.
        if (SecurePlayerPrefs.GetString("MusicOn", "True", Global.PASSWORD) == "True")
        {
            AudioListener.pause = false;
            GameObject.Find("SoundStatusIcon").GetComponent<RawImage>().texture = soundOffImg;
        }
        else 
        {
            AudioListener.pause = true;
            GameObject.Find("SoundStatusIcon").GetComponent<RawImage>().texture = soundOnImg;
        }
        if (SecurePlayerPrefs.GetString("ControlStatus", "SteeringWheel", Global.PASSWORD) == "SteeringWheel")
        {
            GameObject.Find("carControlStatusIcon").GetComponent<RawImage>().texture = carControlTiltImg;
        }
        else 
        {
            GameObject.Find("carControlStatusIcon").GetComponent<RawImage>().texture = carControlSteeringImg;
        }

    }

    /// <summary>
    /// Returns to play and applies the settings chosen on the pause screen: btnToggleControl only
    /// saves ControlStatus, and the wheel and Global.useSteeringControl change here. Any saved
    /// value other than SteeringWheel, such as tilt, hides the wheel.
    /// </summary>
    void ResumeMenu()
    {
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F * Time.timeScale;
        player = GameObject.FindWithTag("Player");
        if (SecurePlayerPrefs.GetString("MusicOn", "True", Global.PASSWORD) == "True")
           AudioListener.pause = false;
        else
            AudioListener.pause = true; 
        if ( SecurePlayerPrefs.GetString("ControlStatus", "SteeringWheel", Global.PASSWORD)=="SteeringWheel")
        {
            Global.useSteeringControl = true;
            dirWheel.SetActive(true);
        }
        else
        {
            Global.useSteeringControl = false;
            dirWheel.SetActive(false);
        }
        speedPadal.SetActive(true);
        breakPadal.SetActive(true);
        Destroy(currentMenu);
        currentMenu = Instantiate(gameOn);
        currentMenu.transform.SetParent(parentObject.transform, false);
        // The screen is kept awake only during play; the pause, game-over and success screens
        // restore the system sleep setting.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Global.isPause = false;
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F * Time.timeScale;


    }

    /// <summary>
    /// Builds the game-over screen: restores normal time, runs the ad scheduler, hides the driving
    /// controls, logs an analytics event and swaps menus.
    /// </summary>
    void GameOverMenu()
    {
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F * Time.timeScale;
        source.PlayOneShot(btnClickSound[0]);
        ShowAdInterstitial();
        dirWheel.SetActive(false);
        speedPadal.SetActive(false);
        breakPadal.SetActive(false);

        Dictionary<string, object> parameter = new Dictionary<string, object>();
        // For selectedLevel 3 the description is GameOver_3; GameSuccessMenu and ButtonClicked log
        // the same event name with other descriptions.
        parameter.Add("fb_description", "GameOver_" + selectedLevel);
        FB.AppEvents.LogEvent("fb_mobile_activate_app", null, parameter);

         Destroy(currentMenu);
         currentMenu = Instantiate(gameOver);
         currentMenu.transform.SetParent(parentObject.transform, false);

          // Searched after the game-over instance is created, so a Text tagged gameOverText inside
          // it can be found.
          gameOverText = GameObject.FindWithTag("gameOverText").GetComponent<Text>();
          Screen.sleepTimeout = SleepTimeout.SystemSetting;
          
    }


    /// <summary>
    /// Destroys every object tagged Enemy that exists when called.
    /// </summary>
    private void DestroyEnemy()
    {
        GameObject[] enemy = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject item in enemy)
        {
            Destroy(item);
        }
    }
 

    int totalshot;
    public Text headShotReward;
    public Text bodyShotReward;
    public Text lungShotReward;
    private int totalmissionDallor;
    
    /// <summary>
    /// Records progress before showing the success screen. A level is unlocked only when the
    /// finished level is the highest unlocked one. With selectedLevel 3 and unlockLevel 3,
    /// unlockLevel becomes 4; since 4 ≤ 4, selectedGunIndex is saved as 3 and Global.currentCar is
    /// set to 3. At level 5 the unlock becomes 6 with no car change. Replaying level 2 with
    /// unlockLevel 5 unlocks nothing.
    /// </summary>
    void GameSuccessMenu()
    {
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F * Time.timeScale;
        source.PlayOneShot(btnClickSound[0]);
        
        Dictionary<string, object> parameter = new Dictionary<string, object>();
        parameter.Add("fb_description", "GameSuccess_" + selectedLevel);
        FB.AppEvents.LogEvent("fb_mobile_activate_app", null, parameter);

        dirWheel.SetActive(false);
        speedPadal.SetActive(false);
        breakPadal.SetActive(false);


        var level = SecurePlayerPrefs.GetInt("unlockLevel", "1", Global.PASSWORD);
        if (selectedLevel == level)
        {
            SecurePlayerPrefs.SetString("unlockLevel", (selectedLevel + 1) + string.Empty, Global.PASSWORD);
            if (selectedLevel + 1 <= 4)
            {
                SecurePlayerPrefs.SetString("selectedGunIndex", selectedLevel + string.Empty, Global.PASSWORD);
                Global.currentCar = selectedLevel;
            } 
        }
        
        // The saved level always advances by one, so the reloaded scene's Awake reads the next
        // level, while this field keeps the finished level for GameSuccessClose.
        SecurePlayerPrefs.SetString("selectedLevel", (selectedLevel + 1) + string.Empty, Global.PASSWORD);
        PlayerPrefs.Save();
        Destroy(currentMenu);
        // instantiate success win menu.
        currentMenu = Instantiate(gameSucess);
        currentMenu.transform.SetParent(parentObject.transform, false);
        // Must come after Instantiate; the dialog shows from level 2 onward until btnRateus saves
        // gamePlayRateUs as true.
        var rateUsDialog= GameObject.Find("GameSucces(Clone)/SuccessRateUsDIalog");
        if (selectedLevel >= 2 && SecurePlayerPrefs.GetString("gamePlayRateUs", "false", Global.PASSWORD) == "false")
        {
            rateUsDialog.SetActive(true);
        }
        else
        {
            rateUsDialog.SetActive(false);
        }
        // With a timer in use, its sound is stopped through the Timer on the Player-tagged object.
        if (Global.useTimer)
        {
            timer = GameObject.FindWithTag("Player").GetComponent<Timer>();
            timer.audioSource.Stop();
        }
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }


    /// <summary>
    /// Entry point for menu buttons, reached through GamePlayMenuBtnClick.BtnClicked. Every name is
    /// first logged as an analytics event, and a name that matches no case is only logged.
    /// </summary>
    public void ButtonClicked(string btnName)
    {
        Dictionary<string, object> parameter = new Dictionary<string, object>();
        parameter.Add("fb_description", btnName + " gamePlayBtn");
        FB.AppEvents.LogEvent("fb_mobile_activate_app", null, parameter);
        switch (btnName)
        {
            case "btnContinue":
                source.PlayOneShot(btnClickSound[0]);
          // The animator flags on the game-over children are cleared before the scene reload.
          rewardAnim = GameObject.Find("GameOver(Clone)/Reward").GetComponent<Animator>();
          rewardAnim.SetBool("gameOver", false);
                objectiveAnim= GameObject.Find("GameOver(Clone)/Objective").GetComponent<Animator>();
                objectiveAnim.SetBool("close", false);
             // Load starts the loading spinner, and a reload of the loaded scene is then
             // requested.
             StartCoroutine(Load());
              Application.LoadLevel(Application.loadedLevel);
                break;
            case "btnPause":
                source.PlayOneShot(btnClickSound[0]);
                AudioListener.pause = true;
                PauseMenu();
                break;
            case "btnResume":
                source.PlayOneShot(btnClickSound[0]);
                ResumeMenu();
                break;
            // timeScale is reset first because Invoke runs on scaled time and would never fire at
            // 0. LoadScene then reloads the current scene after 0.3 s with Global.restartLevel
            // set. btnRestart follows the same steps.
            case "btnNext":
                Time.timeScale = 1;
                Time.fixedDeltaTime = 0.02F * Time.timeScale;
                source.PlayOneShot(btnClickSound[0]);
                Global.restartLevel = true;
                StartCoroutine(Load());
                Invoke("LoadScene", 0.3f);
                break;
            case "btnGamOverRestart":
                source.PlayOneShot(btnClickSound[0]);
                StartCoroutine(Load());
                Application.LoadLevel(Application.loadedLevel);
                Destroy(currentMenu);
                break;
            case "btnRestart":
                Time.timeScale = 1;
                Time.fixedDeltaTime = 0.02F * Time.timeScale;
                source.PlayOneShot(btnClickSound[0]);
                Global.restartLevel = true;
                StartCoroutine(Load());
                Invoke("LoadScene", 0.3f);
                break;
            // Clears the three state flags before reloading the current scene, since static Global
            // values outlive the reload; Awake clears them again.
            case "btnbcMenu":
                Time.timeScale = 1;
                Time.fixedDeltaTime = 0.02F * Time.timeScale;
                source.PlayOneShot(btnClickSound[0]);
                Global.isPause = false;
                Global.isGameOver = false;
                Global.isSuccess = false;
                StartCoroutine(Load());
                Application.LoadLevel(Application.loadedLevel);
                break;

            // Saving gamePlayRateUs as true stops GameSuccessMenu from showing the dialog again;
            // the store page opens from Global.MarkeetLink.
            case "btnRateus":
                SecurePlayerPrefs.SetString("gamePlayRateUs", "true", Global.PASSWORD);
                PlayerPrefs.Save();
              var  successRateDialog = GameObject.Find("GameSucces(Clone)/SuccessRateUsDIalog");
                successRateDialog.SetActive(false);
 	              Application.OpenURL(Global.MarkeetLink);
                break;
            case "btnNotNowRate":
                 // Reuses the variable declared in the btnRateus case, since all sections of a
                 // switch share one scope.
                 successRateDialog = GameObject.Find("GameSucces(Clone)/SuccessRateUsDIalog");
                successRateDialog.SetActive(false);
                
                break;
            // Dismissing the share prompt resets the count, so the prompt returns only after two
            // more game overs: Update takes 0 to 1, then to 2.
            case "btnNotNowShare":
                rateus = GameObject.Find("GameOver(Clone)/Share").GetComponent<Animator>();
                rateus.SetBool("Rateus",false);
                gameOverTurn = 0;
                SecurePlayerPrefs.SetString("gameOverTurn", gameOverTurn + string.Empty, Global.PASSWORD);
                PlayerPrefs.Save();
            
                break;
            case "btnShare":
                 rateus = GameObject.Find("GameOver(Clone)/Share").GetComponent<Animator>();
                rateus.SetBool("Rateus", false);
                // Sharing grants 500 coins (a saved 1200 becomes 1700) before the share intent
                // starts, and it does not reset gameOverTurn.
                SecurePlayerPrefs.SetString("totalCoins", SecurePlayerPrefs.GetInt("totalCoins", "0", Global.PASSWORD) + 500 +string.Empty, Global.PASSWORD);
                PlayerPrefs.Save();
                
                // Builds an Android ACTION_SEND intent with a plain-text subject and body from
                // Global, and starts it from the current Unity activity.
                AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
				AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

				intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
				intentObject.Call<AndroidJavaObject>("setType", "text/plain");
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), Global.shareSubj);
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), Global.shareText);

				AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

				currentActivity.Call("startActivity", intentObject);
                break;
            case "btnToggleSound":
                // Flips the saved music setting and applies it at once; the icon is set to the
                // opposite state, as PauseMenu does.
                if (SecurePlayerPrefs.GetString("MusicOn", "True", Global.PASSWORD) == "True")
                {
                    SecurePlayerPrefs.SetString("MusicOn", "False" , Global.PASSWORD);
                    PlayerPrefs.Save();
                    GameObject.Find("SoundStatusIcon").GetComponent<RawImage>().texture = soundOnImg;
                    AudioListener.pause = true;
                }
                else
                {
                    SecurePlayerPrefs.SetString("MusicOn", "True" , Global.PASSWORD);
                    PlayerPrefs.Save();
                    GameObject.Find("SoundStatusIcon").GetComponent<RawImage>().texture = soundOffImg;
                    AudioListener.pause = false;
                
                }
                break;
            case "btnToggleControl":
                // Only the saved choice and the icon change here; ResumeMenu applies the choice to
                // the wheel and to Global.useSteeringControl.
                if (SecurePlayerPrefs.GetString("ControlStatus", "SteeringWheel", Global.PASSWORD) == "SteeringWheel")
                {
                    SecurePlayerPrefs.SetString("ControlStatus", "tilt", Global.PASSWORD);
                    PlayerPrefs.Save();
                    GameObject.Find("carControlStatusIcon").GetComponent<RawImage>().texture = carControlSteeringImg;
                }
                else
                {
                    SecurePlayerPrefs.SetString("ControlStatus", "SteeringWheel", Global.PASSWORD);
                    PlayerPrefs.Save();
                    GameObject.Find("carControlStatusIcon").GetComponent<RawImage>().texture = carControlTiltImg;

                }
                break;
               
        }

     }

    private void LoadScene() 
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Entry point for animation events, reached through GamePlayMenuBtnClick.AnEvent.
    /// </summary>
    public void AnimEvent(string eventName)
    {
        switch (eventName)
        {
            case "ClosePause":
                
                ResumeMenu();
                break;
            // On exactly the second counted game over, the share prompt is raised and the scene is
            // not reloaded, so the player stays on the prompt's buttons; any other count reloads
            // at once.
            case "GameOverClose":
                if (gameOverTurn == 2)
                {
                    rateus = GameObject.Find("GameOver(Clone)/Share").GetComponent<Animator>();
                    rateus.SetBool("Rateus", true);
                }
                else
                {
                    StartCoroutine(Load());
                    Application.LoadLevel(Application.loadedLevel);
                    Destroy(currentMenu);
                }
                break;
            case "GameSuccessClose":
                // selectedLevel still holds the finished level here, so finishing level 9 or 19
                // goes to the Menu scene; other levels reload the scene, whose Awake reads the
                // advanced saved level.
                if(selectedLevel==9 || selectedLevel==19)
                {

                    StartCoroutine(Load());
                    Application.LoadLevel("Menu");
                    
                }
                else
                { source.PlayOneShot(btnClickSound[0]);
                    StartCoroutine(Load());
                    Application.LoadLevel(Application.loadedLevel);
                    Destroy(currentMenu);
                }
                break;
            case "RatusClose":
                source.PlayOneShot(btnClickSound[0]);
                 StartCoroutine(Load());
                Application.LoadLevel(Application.loadedLevel);
                
                Destroy(currentMenu);
                break;
        }
    }
    
     /// <summary>
     /// Public route to the game-over screen; unlike the Update path, it neither sets isRun1stTime
     /// nor raises gameOverTurn.
     /// </summary>
     public void GameOver()
    {
        GameOverMenu();
    }

    private void GameSuccess()
    {
        GameSuccessMenu();
    }

    /// <summary>
    /// Limits and rotates interstitial ads using two saved counters. totalIntertitialShown gates
    /// attempts: with the default 1 an ad is tried, and a shown ad makes it 2. The next call only
    /// steps it to 3, and 3 tries again, so after the first call an ad is tried every third call.
    /// If no network has an ad loaded, turn stays the same and the next call tries again.
    /// </summary>
    private void ShowAdInterstitial()
    {
        int turn = SecurePlayerPrefs.GetInt("totalIntertitialShown", "1", Global.PASSWORD);
        if (turn == 1 || turn % 3 == 0)
        {
            int total = SecurePlayerPrefs.GetInt("totalIntertitials", "2", Global.PASSWORD);
            // The parity of totalIntertitials picks the preferred network: even tries StartApp
            // first, odd tries Chartboost first. Only an ad shown by the preferred network
            // increments total, flipping the parity so the next attempt prefers the other one; a
            // fallback ad leaves it unchanged.
            if (total % 2 == 0)
            {
                if (startAppAds.isAdLoaded())
                {
                    turn += 1;
                    total += 1;
                    startAppAds.showAd();
                    // A new StartApp ad is requested right after showing, so one can be ready for
                    // a later attempt.
                    startAppAds.loadAd();
                }
                else if (GoogleMobileAdsScript.interstitial.IsLoaded())
                {
                    turn += 1;
                    GoogleMobileAdsScript.ShowInterstitial();
                }
                else if (Chartboost.hasInterstitial(CBLocation.Default))
                {
                    turn += 1;
                    Chartboost.showInterstitial(CBLocation.Default);
                }
                else if (Chartboost.hasMoreApps(CBLocation.Default))
                {
                    turn += 1;
                    Chartboost.showMoreApps(CBLocation.Default);
                }
            }
            else
            {
                if (Chartboost.hasInterstitial(CBLocation.Default))
                {
                    turn += 1;
                    total+=1;
                    Chartboost.showInterstitial(CBLocation.Default);
                }
                else if (Chartboost.hasMoreApps(CBLocation.Default))
                {
                    turn += 1;
                    total += 1;
                    Chartboost.showMoreApps(CBLocation.Default);
                }
                else if (GoogleMobileAdsScript.interstitial.IsLoaded())
                {
                    GoogleMobileAdsScript.ShowInterstitial();
                    turn += 1;
                   
                }
                else if (startAppAds.isAdLoaded())
                {
                    turn += 1;
                    startAppAds.showAd();
                    startAppAds.loadAd();
                }
            }
            SecurePlayerPrefs.SetString("totalIntertitials", total + string.Empty, Global.PASSWORD);
        }
        else
        {
            turn++;
        }
        SecurePlayerPrefs.SetString("totalIntertitialShown", turn + string.Empty, Global.PASSWORD);
        PlayerPrefs.Save();

    }

   /// <summary>
   /// Starts the large Android activity indicator and then yields a zero-second wait; callers start
   /// it just before a scene reload.
   /// </summary>
   IEnumerator Load()
   {
       Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
       Handheld.StartActivityIndicator();

       yield return new WaitForSeconds(0f);
   }
  
}
