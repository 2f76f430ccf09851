/*
 * Runs the main menu screen. OnEnable resets time and activates the Facebook app, then sets the
 * sound and car-control icons from encrypted prefs, and Start pre-caches ads from several
 * networks. Every button calls ButtonClicked with its name, which swaps the active panel, toggles
 * saved settings, opens links or quits. Animation events call AnimEvent to clear animator flags.
 * Update applies the stored audio pause every frame and maps Escape to the quit dialog, which,
 * like the Play button, may show an interstitial chosen by counters saved in prefs.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using ChartboostSDK;
public class MainMenu : MonoBehaviour
{
	
	public GameObject firstMenu, weaponMenu, settingsMenu;
	public Animator settingsAnim, weaponDetailAnim, weaponPriceAnim, SettingAnim, PricePanel, gunPurchasePanel, GunSelection;
	
	private levelHandler gameplaymanger;
	public AudioClip[] btnClickSound;
	AudioSource source;
	public GameObject cridetMenu;
	
	bool isSettingMenu, isGunMenu;
	public GameObject helpPanel;
	public Text leaderboard;
    public StartAppAds startAppAds;
	public GameObject quiteMenu;

	public Texture soundOnImg;
	public Texture soundOffImg;
	public RawImage soundStatusIcon;
    public Texture carControlSteeringImg;
    public Texture carControlTiltImg;
    public RawImage carControllIcon;
	/// <summary>
	/// Runs each time the menu object is enabled, so the icons and pause state follow the stored
	/// prefs whenever the menu reappears.
	/// </summary>
	void OnEnable()
	{
		Time.timeScale = 1;
		// Fixed step scales with timeScale: with timeScale 1 it is 0.02 s, or 50 physics steps per
		// second.
		Time.fixedDeltaTime = 0.02F * Time.timeScale;
		// FB.Init is asynchronous, so ActivateApp runs in its callback once the SDK is ready.
		if (!FB.IsInitialized) {
            FB.Init(() =>
            {
                FB.ActivateApp();
            });
        }
        else
        {
            FB.ActivateApp();
        }
      
		// MusicOn is stored as "True" or "False" and defaults to "True". The icon gets the texture
		// named for the other state, matching what btnToggleSound sets.
		if (SecurePlayerPrefs.GetString("MusicOn",  "True", Global.PASSWORD) == "True")
		{
            // isAudioPaused must change together with AudioListener.pause, because Update copies
            // isAudioPaused onto the listener every frame.
            isAudioPaused = false;
            AudioListener.pause = false;
			soundStatusIcon.texture = soundOffImg;
			
		} else
		{
            isAudioPaused = true;
            AudioListener.pause = true;
			soundStatusIcon.texture = soundOnImg;

		}

        // Same inverted-icon pattern: the stored steering mode shows the tilt image, and any other
        // value shows the steering image.
        if (SecurePlayerPrefs.GetString("ControlStatus", "SteeringWheel", Global.PASSWORD) == "SteeringWheel")
        {
             carControllIcon.texture = carControlTiltImg;
        }
        else
        {
            carControllIcon.texture = carControlSteeringImg;
        }
		// source is first set here, so ButtonClicked and QuitDialog need OnEnable to have run
		// before any click.
		source = gameObject.GetComponent<AudioSource>();
		Global.ismainMenu = true;
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02F * Time.timeScale;
	}
	
     void Start ()
    {
        Chartboost.setAutoCacheAds(true);
        Chartboost.cacheInterstitial(CBLocation.Default);
        Chartboost.cacheMoreApps(CBLocation.Default);
        startAppAds.loadAd();
        GoogleMobileAdsScript.RequestInterstitial();
        GoogleMobileAdsScript.RequestBanner();
    }
	/// <summary>
	/// The log runs before the switch, so every click is sent to Facebook with its name in
	/// fb_description, including names that match no case.
	/// </summary>
	public void ButtonClicked(string btnName)
	{
		var parameters = new Dictionary<string, object>();
		parameters.Add("fb_description", "MainMenuBtnClick_" + btnName);
		FB.AppEvents.LogEvent("fb_mobile_activate_app", null, parameters);

		switch (btnName)
		{
	
		case "btnPlay":
			// May show an interstitial before the weapon menu opens; see ShowInterstitialOnStart.
			ShowInterstitialOnStart();
			// Keeps the screen awake into gameplay; OnEnable restores the system setting when the
			// menu is enabled again.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			isGunMenu = true;
			
			source.PlayOneShot(btnClickSound[0]);
			weaponMenu.SetActive(true);
			settingsMenu.SetActive(false);
			firstMenu.SetActive(false);
			break;
		case "btnSettings":
			isSettingMenu = true;
			settingsMenu.SetActive(true);
			
			source.PlayOneShot(btnClickSound[0]);
			settingsMenu.SetActive(true);
			weaponMenu.SetActive(false);
			firstMenu.SetActive(false);
			break;
		case "btnCloseSetting":
			source.PlayOneShot(btnClickSound[0]);
			settingsMenu.SetActive(false);
			weaponMenu.SetActive(false);
			firstMenu.SetActive(true);
			break;
		case "btnGoToMainMenu":
			source.PlayOneShot(btnClickSound[0]);
			weaponMenu.SetActive(false);
			firstMenu.SetActive(true);
			break;
		case "Cridet":
			source.PlayOneShot(btnClickSound[0]);
			settingsMenu.SetActive(false);
		
			cridetMenu.SetActive(true);
			break;
		case "BackSetting":
			source.PlayOneShot(btnClickSound[0]);
			settingsMenu.SetActive(true);
			
			settingsAnim.SetBool("Setting", true);
			cridetMenu.SetActive(false);
			break;
		case "btnMoreGame":
			source.PlayOneShot(btnClickSound[0]);
			Application.OpenURL(Global.MoreappsLink);
			break;
		case "btnleaderBoard":
			break;
		case "btnBackToMenu":
			source.PlayOneShot(btnClickSound[0]);
			StartCoroutine(Load());
			// StartCoroutine runs Load up to its first yield, so the activity indicator is already
			// on when the Menu scene starts loading.
			Application.LoadLevel("Menu");
			break;
		case "btnSoundOn":
			SecurePlayerPrefs.SetString("MusicOn", "True", Global.PASSWORD);
            // Flushing right after the write keeps the choice if the app is killed.
            PlayerPrefs.Save();
            isAudioPaused  = false;
			AudioListener.pause = false;
			break;
		case "btnSoundOf":
			SecurePlayerPrefs.SetString("MusicOn", "False", Global.PASSWORD); 
            PlayerPrefs.Save();
            isAudioPaused = true;
			AudioListener.pause = true;
			break;

		// Reads the stored flag rather than isAudioPaused, so prefs decide the new state; the icon
		// again gets the texture of the other state.
		case "btnToggleSound":

			//Reverse of what was previously there

			if (SecurePlayerPrefs.GetString("MusicOn", "True", Global.PASSWORD) == "True")
			{
				SecurePlayerPrefs.SetString("MusicOn", "False", Global.PASSWORD); 
                PlayerPrefs.Save();
                soundStatusIcon.texture = soundOnImg;
                isAudioPaused = true;
				AudioListener.pause = true;
			}
			else
			{
				SecurePlayerPrefs.SetString("MusicOn", "True", Global.PASSWORD);
                PlayerPrefs.Save();

                soundStatusIcon.texture = soundOffImg;
                isAudioPaused = false;
				AudioListener.pause = false;
			}
		break;

        // Flips ControlStatus between "SteeringWheel" and "tilt"; any stored value other than
        // "SteeringWheel" counts as tilt and becomes "SteeringWheel".
        case "btnToggleControl":
                if (SecurePlayerPrefs.GetString("ControlStatus", "SteeringWheel", Global.PASSWORD) == "SteeringWheel")
                {
                    SecurePlayerPrefs.SetString("ControlStatus", "tilt", Global.PASSWORD);
                    PlayerPrefs.Save();
                    carControllIcon.texture = carControlSteeringImg;
                }
                else
                {
                    SecurePlayerPrefs.SetString("ControlStatus", "SteeringWheel", Global.PASSWORD);
                    PlayerPrefs.Save();
                    carControllIcon.texture = carControlTiltImg;
                }
                break;

		case "BtnHelp":
			firstMenu.SetActive(false);
			helpPanel.SetActive(true);
			break;
		case "BtnHelpBack":
			firstMenu.SetActive(true);
			helpPanel.SetActive(false);
			break;
		case "rateUs":
			Application.OpenURL(Global.MarkeetLink);
			break;
        case "deer_link":
            Application.OpenURL("https://play.google.com/store/apps/details?id=action.games.deer.hunting.sniper.shooter.adventure");
            break;
		case "btnQuit":
			QuitDialog();
			break;
		case "btnYesQuite":
			source.PlayOneShot(btnClickSound[0]);
			
			StartCoroutine(Load());
			// Application.Quit does nothing in the editor; the activity indicator is started just
			// before it.
			Application.Quit();
			break;
		case "btnNoQuite":
			source.PlayOneShot(btnClickSound[0]);
			quiteMenu.SetActive(false);
			firstMenu.SetActive(true);
			break;
		case "btnMoreQuite":
			source.PlayOneShot(btnClickSound[0]);
			Application.OpenURL(Global.MoreappsLink);
			firstMenu.SetActive(true);
			break;
		}
	}

	/// <summary>
	/// Used by btnQuit and by Escape in Update; it hides every other panel so only the quit menu
	/// shows.
	/// </summary>
	void QuitDialog()
	{
		ShowInterstitialOnEnd();
		source.PlayOneShot(btnClickSound[0]);
		
		firstMenu.SetActive(false);
		quiteMenu.SetActive(true);
		settingsMenu.SetActive(false);
		weaponMenu.SetActive(false);
	}




	/// <summary>
	/// Called by animation events by name. It mostly resets animator bools so clips do not replay,
	/// and it plays btnClickSound[1], so that array needs at least two clips.
	/// </summary>
	public void AnimEvent(string eventName)
	{
		switch (eventName)
		{
		case "animStopGunDetail":
			source.PlayOneShot(btnClickSound[1]);
			weaponDetailAnim.SetBool("playAnimation", false);
			weaponPriceAnim.SetBool("playAnimation", false);
			break;
		case "animCloseSetting":
			source.PlayOneShot(btnClickSound[1]);
			
			SettingAnim.SetBool("Setting", false);
			
			break;
		case "animDeactivSettingMenu":
			firstMenu.SetActive(true);
			settingsMenu.SetActive(false);
			break;
		case "Pricepannel":
			PricePanel.SetBool("Return", false);
			gunPurchasePanel.SetBool("Return", false);
			break;
		case "StopSelectedGunAnim":
			GunSelection.SetBool("SlectedGun", false);
			break;
		case "StopUpgardeanim":
			GunSelection.SetBool("upgarde", false);
			break;

		case "Upgardebtn":
			GunSelection.SetBool("upgarde", true);
			break;
		}
	}

    /// <summary>
    /// Desired listener pause state, set next to every MusicOn change.
    /// </summary>
    bool isAudioPaused;
	void Update()
	{
           
        // Undoes any other change to AudioListener.pause within one frame.
        if ( AudioListener.pause != isAudioPaused)
        {
            AudioListener.pause = isAudioPaused;
        }
        	// Escape, which is also the Android back button, closes the quit dialog back to the
        	// first menu if it is open, or else opens it from any panel.
        	if (Input.GetKeyDown(KeyCode.Escape))
        	{
			if (quiteMenu.activeSelf)
			{
				firstMenu.SetActive(true);
				quiteMenu.SetActive(false);
				settingsMenu.SetActive(false);
				weaponMenu.SetActive(false);
			}else
			{
				QuitDialog();
			}
			
		}
	}

	/// <summary>
	/// Shows an interstitial on every other Play press. menuIntertitialShown defaults to 1, which
	/// is odd, so the first press only raises it to 2 and the next press tries an ad. On those even
	/// turns, menuIntertitialOnStartShown, default 2, sets the order: even tries Google first and
	/// odd tries StartAppAds first, with the Chartboost interstitial and more-apps in between.
	/// </summary>
	private void ShowInterstitialOnStart(){
		
		int shownCount = SecurePlayerPrefs.GetInt("menuIntertitialShown", "1", Global.PASSWORD);
		// shownCount advances only if some ad shows. For example, at 2 with nothing loaded it
		// stays 2 and the next press tries again; at 2 with an ad shown it becomes 3, so the next
		// press only moves it to 4.
		if( shownCount % 2 == 0)
		{
            int onStartShownCount = SecurePlayerPrefs.GetInt("menuIntertitialOnStartShown", "2", Global.PASSWORD); 

            if (onStartShownCount % 2 == 0)
            {
                if (GoogleMobileAdsScript.interstitial.IsLoaded ()) {

                    GoogleMobileAdsScript.ShowInterstitial ();

                    shownCount++;
                    // onStartShownCount advances only when the first-choice network shows, so the
                    // order switches only after that network has been used.
                    onStartShownCount++;


                } else if (Chartboost.hasInterstitial (CBLocation.Default)) {
                    shownCount++;
                    Chartboost.showInterstitial (CBLocation.Default);
                } else if (Chartboost.hasMoreApps (CBLocation.Default)) {
                    shownCount++;
                    Chartboost.showMoreApps (CBLocation.Default);
                }else if (startAppAds.isAdLoaded ()) {

                    startAppAds.showAd ();
                    // Loads the next StartAppAds ad right away so one is ready on a later turn.
                    startAppAds.loadAd ();
                    shownCount++;
                }
            }
            else
            {
                if (startAppAds.isAdLoaded())
                {

                    startAppAds.showAd();
                    startAppAds.loadAd();
                    shownCount++;
                    onStartShownCount++;
                }
                else if (Chartboost.hasInterstitial(CBLocation.Default))
                {
                    shownCount++;
                    Chartboost.showInterstitial(CBLocation.Default);
                }
                else if (Chartboost.hasMoreApps(CBLocation.Default))
                {
                    shownCount++;
                    Chartboost.showMoreApps(CBLocation.Default);
                }
                else if (GoogleMobileAdsScript.interstitial.IsLoaded())
                {

                    GoogleMobileAdsScript.ShowInterstitial();

                    shownCount++;


                }
            }
            // Saved only inside the even branch because onStartShownCount is read only there.
            SecurePlayerPrefs.SetString("menuIntertitialOnStartShown", onStartShownCount + string.Empty, Global.PASSWORD);
           
		}
		else
		{
			shownCount ++;
			
		}
		SecurePlayerPrefs.SetString("menuIntertitialShown",shownCount + string.Empty, Global.PASSWORD);
        PlayerPrefs.Save();
	}

	/// <summary>
	/// Picks the ad shown when the quit dialog opens, on every call. menuIntertitialOnEndShown
	/// defaults to 2; even tries Google first and odd tries StartAppAds first, with Chartboost in
	/// between. The counter advances only when the first choice shows: at 2 with Google loaded it
	/// becomes 3, so the next quit tries StartAppAds first, while a fallback ad leaves the order
	/// the same.
	/// </summary>
	private void ShowInterstitialOnEnd(){
		
		int onEndShownCount = SecurePlayerPrefs.GetInt("menuIntertitialOnEndShown", "2", Global.PASSWORD);
		
		if( onEndShownCount % 2 == 0)
		{
			if (GoogleMobileAdsScript.interstitial.IsLoaded ()) {
				
				GoogleMobileAdsScript.ShowInterstitial ();
				
				onEndShownCount ++;
				
				
			} else if (Chartboost.hasInterstitial (CBLocation.Default)) {
				Chartboost.showInterstitial (CBLocation.Default);
			} else if (Chartboost.hasMoreApps (CBLocation.Default)) {
				Chartboost.showMoreApps (CBLocation.Default);
			}else if (startAppAds.isAdLoaded ()) {
                
                startAppAds.showAd ();
                startAppAds.loadAd();
            } 
		}else if (startAppAds.isAdLoaded ()) {
            onEndShownCount ++;
            startAppAds.showAd ();
            startAppAds.loadAd();
        } else if (Chartboost.hasInterstitial (CBLocation.Default)) {
            Chartboost.showInterstitial (CBLocation.Default);
        } else if (Chartboost.hasMoreApps (CBLocation.Default)) {
            Chartboost.showMoreApps (CBLocation.Default);
        }else if (GoogleMobileAdsScript.interstitial.IsLoaded ()) {
            
            GoogleMobileAdsScript.ShowInterstitial ();
            
        }
		
		SecurePlayerPrefs.SetString("menuIntertitialOnEndShown",onEndShownCount + string.Empty, Global.PASSWORD);
        PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Starts the large platform activity indicator, then waits one frame with a zero-second wait.
	/// The caller's load or quit runs as soon as StartCoroutine returns.
	/// </summary>
	IEnumerator Load()
	{
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
		
	} 
}
