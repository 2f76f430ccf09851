/*
 * Sets up a driving level each time the component is enabled. It restores normal time, reads the
 * saved control mode, level and music settings, starts the Facebook SDK and ad requests, and
 * builds the HUD. The saved level picks a spawn point, a yaw angle, a list of scene objects to
 * activate, a time limit for the car's Timer and a kill target. The kill target is written into
 * static Global fields. The car prefab comes from objectToGenrate at the index Global.currentCar.
 * Banner display is decided last, after the ad requests made earlier in the same call.
 */
using UnityEngine;

using UnityEngine.UI;
using System;
using DG.Tweening;
using Facebook.MiniJSON;
using Facebook;

/// <summary>
/// Expects every referenced Transform, GameObject and the startAppAds component to be assigned in
/// the inspector; only healtbar, timer and the per-level object arrays are null-checked before use.
/// </summary>
public class levelHandler : MonoBehaviour {
	public string playerTag="Player";
	public GameObject Player;
	/// <summary>
	/// Spawn point for level 1; levels 2 to 20 use the PlayerPosition field with the matching
	/// number.
	/// </summary>
	public Transform PlyerGenPos;
	public Transform PlayerPosition2;
	public Transform PlayerPosition3;
	public Transform PlayerPosition4;
	public Transform PlayerPosition5;
	public Transform PlayerPosition6;
	public Transform PlayerPosition7;
	public Transform PlayerPosition8;
	public Transform PlayerPosition9;
	public Transform PlayerPosition10;
	public Transform PlayerPosition11;
	public Transform PlayerPosition12;
	public Transform PlayerPosition13;
	public Transform PlayerPosition14;
	public Transform PlayerPosition15;
	public Transform PlayerPosition16;
	public Transform PlayerPosition17;
	public Transform PlayerPosition18;
	public Transform PlayerPosition19;
	public Transform PlayerPosition20;
	public Transform PlayerPosition21;

	/// <summary>
	/// Level read from SecurePlayerPrefs in OnEnable; values above 20 are replaced with a random
	/// level before the branches run.
	/// </summary>
	private int selectedLevel=1;

	/// <summary>
	/// Each array holds the scene objects switched on for the level with the same number.
	/// </summary>
	public GameObject[] ObjectsShowInLevel1;
	public GameObject[] ObjectsShowInLevel2;
	public GameObject[] ObjectsShowInLevel3;
	public GameObject[] ObjectsShowInLevel4;
	public GameObject[] ObjectsShowInLevel5;
	public GameObject[] ObjectsShowInLevel6;
	public GameObject[] ObjectsShowInLevel7;
	public GameObject[] ObjectsShowInLevel8;
	public GameObject[] ObjectsShowInLevel9;
	public GameObject[] ObjectsShowInLevel10;
	public GameObject[] ObjectsShowInLevel11;
	public GameObject[] ObjectsShowInLevel12;
	public GameObject[] ObjectsShowInLevel13;
	public GameObject[] ObjectsShowInLevel14;
	public GameObject[] ObjectsShowInLevel15;
	public GameObject[] ObjectsShowInLevel16;
	public GameObject[] ObjectsShowInLevel17;
	public GameObject[] ObjectsShowInLevel18;
	public GameObject[] ObjectsShowInLevel19;
	public GameObject[] ObjectsShowInLevel20;
	public GameObject[] ObjectsShowInLevel21;
	public RuntimeAnimatorController[] AnimControllerList;
	public GameObject[] objectToGenrate;
	/// <summary>
	/// Index into objectToGenrate taken from Global.currentCar; it must be below the array length,
	/// or the prefab lookup throws IndexOutOfRangeException.
	/// </summary>
	private int index;
	/// <summary>
	/// Countdown on the car; it may be set in the inspector, otherwise it is searched for on the
	/// object tagged Player after the car is spawned.
	/// </summary>
	public Timer timer;
	public GameObject GameOn;
	private GameObject currentMenu;
	public Transform parentObject;
	public GameObject healtbar;
	    Animator animator;
	bool isFirstTimeUpdate=false;
	public GameObject dirWheel;
	public GameObject speedPadal;
	public GameObject breakPadal;
	public StartAppAds startAppAds;
	/// <summary>
	/// Runs on every enable, not just once, so the car and the HUD menu are instantiated again each
	/// time the object is re-enabled.
	/// </summary>
	void OnEnable()
	{

		// Restores normal speed in case time was scaled before this scene, and keeps the physics
		// step at 0.02 seconds, or 50 steps per second, when timeScale is 1.
		Time.timeScale=1.0f;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		Global.ismainMenu=false;
		// A missing ControlStatus key defaults to SteeringWheel, so the wheel is shown unless
		// another mode was saved.
		if(SecurePlayerPrefs.GetString("ControlStatus","SteeringWheel",Global.PASSWORD)=="SteeringWheel"){
			Global.useSteeringControl = true;
			dirWheel.SetActive(true);
		}
		else{
			Global.useSteeringControl = false;
			dirWheel.SetActive(false);
		}


		// Both pedals are shown whatever control mode was chosen.
		speedPadal.SetActive(true);
		breakPadal.SetActive(true);


		// ActivateApp needs an initialized SDK, so when Init has not run yet the call is deferred
		// to Init's completion callback.
		if (FB.IsInitialized) {
			FB.ActivateApp();
		} else {
			//Handle FB.Init
			FB.Init(()=>{
				FB.ActivateApp();
			});
		}

		// Ad loads start here; BannerAd at the end of this method only checks their state and does
		// not wait for them.
		startAppAds.loadAd();

		GoogleMobileAdsScript.RequestInterstitial();
		GoogleMobileAdsScript.RequestBanner();

		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		// The default is given as the string "1", so with no saved level, level 1 is loaded.
		selectedLevel=SecurePlayerPrefs.GetInt("selectedLevel","1",Global.PASSWORD);

		// Random.Range with int arguments excludes the maximum, so a saved level of 21 or more
		// becomes one of 2 to 19. A level below 1 matches no branch, which leaves no car spawned
		// and Global.targetKill unchanged.
		if(selectedLevel>20){
			selectedLevel=UnityEngine.Random.Range(2,20);
		}
		index = Global.currentCar;
		// Passing false keeps the menu's local position, rotation and scale relative to
		// parentObject instead of preserving its world placement.
		currentMenu = Instantiate(GameOn);
		currentMenu.transform.SetParent (parentObject.transform, false);
		if(healtbar)
		{
			healtbar.SetActive(true);
		}
		// Cleared first so that a level whose Timer cannot be found runs untimed; each branch sets
		// it back to true only once a Timer exists.
		Global.useTimer=false;
		// Each branch follows one pattern: it spawns the chosen car at the level's point with a
		// fixed yaw, sets the Timer's targetTime, activates the level's objects and sets
		// Global.targetKill. For example, level 2 spawns at PlayerPosition2 with yaw 180, a
		// targetTime of 200 and a kill target of 8.
		if(selectedLevel==1){
			Instantiate(objectToGenrate[index],PlyerGenPos.transform.position,Quaternion.Euler(0,30,0));
			// Levels 1 and 2 keep a Timer assigned in the inspector and search by tag only when
			// none is set; from level 3 on the field is always replaced by the search result.
			if(timer==null){
				timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			}
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=220;
			}
			if(ObjectsShowInLevel1!=null){
				foreach (GameObject TheObject in ObjectsShowInLevel1){
					
					TheObject.SetActive(true);
				}
			}
			Global.targetKill=6;
		}else if(selectedLevel==2){
			// For this level the objects are switched off before the car is spawned and switched
			// on again after it.
			if(ObjectsShowInLevel2!=null)
			{
				foreach (GameObject TheObject in ObjectsShowInLevel2){
					
					TheObject.SetActive(false);
				}
			}
			Instantiate(objectToGenrate[index],PlayerPosition2.transform.position,Quaternion.Euler(0,180,0));
			if(timer==null){
				timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			}
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=200;
			}
			if(ObjectsShowInLevel2!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel2){
				
				TheObject.SetActive(true);
			}
			}
			Global.targetKill=8;
		}else if(selectedLevel==3){
			if(ObjectsShowInLevel3!=null)
			{
				foreach (GameObject TheObject in ObjectsShowInLevel3){
					
					TheObject.SetActive(false);
				}
			}
			Instantiate(objectToGenrate[index],PlayerPosition3.transform.position,Quaternion.Euler(0,270,0));
			// The search runs after Instantiate, so a spawned car carrying the Player tag can
			// already be found.
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=60;
			}
			if(ObjectsShowInLevel3!=null)
			{
				foreach (GameObject TheObject in ObjectsShowInLevel3){
					
					TheObject.SetActive(true);
				}
				// Here the kill target is set only when ObjectsShowInLevel3 is not null; otherwise
				// Global.targetKill keeps its previous value.
				Global.targetKill=10;
			}
		}else if(selectedLevel==4){
			if(ObjectsShowInLevel4!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel4){
				
				TheObject.SetActive(true);
			}
			}
			Instantiate(objectToGenrate[index],PlayerPosition4.transform.position,Quaternion.Euler(0,90,0));
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=56;
			}
			// This resets the rotation of the inspector-assigned Player object, not of the car
			// that was just instantiated.
			Player.transform.rotation = Quaternion.identity;
			Global.targetKill=2;
		}else if(selectedLevel==5){
			if(ObjectsShowInLevel5!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel5){
				
				TheObject.SetActive(false);
			}
			}
			Instantiate(objectToGenrate[index],PlayerPosition5.transform.position,Quaternion.Euler(0,120,0));
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=40;
			}
			if(ObjectsShowInLevel5!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel5){
				
				TheObject.SetActive(true);
			}
			}
			Global.targetKill=6;
		}else if(selectedLevel==6){
			Instantiate(objectToGenrate[index],PlayerPosition6.transform.position,Quaternion.Euler(0,210,0));
			Player.transform.rotation = Quaternion.identity;
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=80;
			}
			if(ObjectsShowInLevel6!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel6){
				
				TheObject.SetActive(false);
			}
			}
			if(ObjectsShowInLevel6!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel6){
				
				TheObject.SetActive(true);
			}
			}
			Global.targetKill=8;
		}else if(selectedLevel==7){
			if(ObjectsShowInLevel7!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel7){
				
				TheObject.SetActive(false);
			}
			}
			Instantiate(objectToGenrate[index],PlayerPosition7.transform.position,Quaternion.Euler(0,15,0));
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=72;
			}
			if(ObjectsShowInLevel7!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel7){
				
				TheObject.SetActive(true);
			}
			}
			Global.targetKill=7;
		}else if(selectedLevel==8){
			if(ObjectsShowInLevel8!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel8){
				
				TheObject.SetActive(false);
			}
			}
			Instantiate(objectToGenrate[index],PlayerPosition8.transform.position,Quaternion.Euler(0,-90,0));
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=50;
			}
			if(ObjectsShowInLevel8!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel8){
				
				TheObject.SetActive(true);
			}
			}
			Global.targetKill=9;
		}else if(selectedLevel==9){
			Instantiate(objectToGenrate[index],PlayerPosition9.transform.position,Quaternion.Euler(0,60,0));
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=60;
			}
			if(ObjectsShowInLevel9!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel9){
				
				TheObject.SetActive(true);
			}
			}
			Global.targetKill=8;
		}else if(selectedLevel==10){
			if(ObjectsShowInLevel10!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel10){
				
				TheObject.SetActive(true);
			}
			}
			// Quaternion.identity spawns the car with yaw 0.
			Instantiate(objectToGenrate[index],PlayerPosition10.transform.position,Quaternion.identity);
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=100;
			}
			Global.targetKill=10;
		}else if(selectedLevel==11){
			if(ObjectsShowInLevel11!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel11){
				
				TheObject.SetActive(true);
			}
			}
			Instantiate(objectToGenrate[index],PlayerPosition11.transform.position,Quaternion.Euler(0,90,0));

			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=60;
			}
			Global.targetKill=11;
		}else if(selectedLevel==12){
			if(ObjectsShowInLevel12!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel12){
				
				TheObject.SetActive(true);
			}
			}
			Instantiate(objectToGenrate[index],PlayerPosition12.transform.position,Quaternion.Euler(0,40,0));
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=50;
			}
			Global.targetKill=11;
		}else if(selectedLevel==13){
			if(ObjectsShowInLevel13!=null)
			{

			foreach (GameObject TheObject in ObjectsShowInLevel13){
				
				TheObject.SetActive(true);
			}
			}
			Instantiate(objectToGenrate[index],PlayerPosition13.transform.position,Quaternion.Euler(0,100,0));
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=50;
			}
			Global.targetKill=3;
		}else if(selectedLevel==14){
			if(ObjectsShowInLevel14!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel14){
				
				TheObject.SetActive(true);
			}
			}
			Instantiate(objectToGenrate[index],PlayerPosition14.transform.position,Quaternion.Euler(0,20,0));
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=40;
			}
			Global.targetKill=9;
		}else if(selectedLevel==15){
			if(ObjectsShowInLevel15!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel15){
				
				TheObject.SetActive(true);
			}
			}
			Instantiate(objectToGenrate[index],PlayerPosition15.transform.position,Quaternion.Euler(0,80,0));
			
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){

				Global.useTimer = true;
				timer.targetTime=70;
			}
			Global.targetKill=9;
		}else if(selectedLevel==16){
			if(ObjectsShowInLevel16!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel16){
				
				TheObject.SetActive(true);
			}
			}
			Instantiate(objectToGenrate[index],PlayerPosition16.transform.position,Quaternion.Euler(0,180,0));
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=80;
			}
			Global.targetKill=8;
		}else if(selectedLevel==17){
			if(ObjectsShowInLevel17!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel17){
				
				TheObject.SetActive(true);
			}
			}
			Instantiate(objectToGenrate[index],PlayerPosition17.transform.position,Quaternion.Euler(0,150,0));
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=60;
			}
			Global.targetKill=9;

		}else if(selectedLevel==18){
			if(ObjectsShowInLevel18!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel18){
				
				TheObject.SetActive(true);
			}
			}
			Instantiate(objectToGenrate[index],PlayerPosition18.transform.position,Quaternion.Euler(0,90,0));
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=70;
			}
			Global.targetKill=8;
		}else if(selectedLevel==19){
			if(ObjectsShowInLevel19!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel19){
				
				TheObject.SetActive(true);
			}
			}
			Instantiate(objectToGenrate[index],PlayerPosition19.transform.position,Quaternion.Euler(0,70,0));
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=90;
			}
			Global.targetKill=8;
		}else if(selectedLevel==20){
			if(ObjectsShowInLevel20!=null)
			{
			foreach (GameObject TheObject in ObjectsShowInLevel20){
				
				TheObject.SetActive(true);
			}
			}
			Instantiate(objectToGenrate[index],PlayerPosition20.transform.position,Quaternion.Euler(0,40,0));
			timer=GameObject.FindWithTag("Player").GetComponent<Timer>();
			if(timer!=null){
				Global.useTimer = true;
				timer.targetTime=90;
			}
			Global.targetKill=5;
		}

		// Only the exact saved value "False" pauses audio; a missing key defaults to "True" and
		// leaves it playing.
		if(SecurePlayerPrefs.GetString("MusicOn","True",Global.PASSWORD)=="False"){
			AudioListener.pause=true;
		}
		else{
			AudioListener.pause=false;
		}
		BannerAd();
	}



	/// <summary>
	/// Shows at most one banner source. If the AdMob banner has loaded and StartAppAds shows none,
	/// AdMob is shown. If AdMob has not loaded and neither is showing, a StartAppAds banner is
	/// added. If StartAppAds is already showing, nothing changes.
	/// </summary>
	void BannerAd()
	{
		if(GoogleMobileAdsScript.bannerView.isLoaded&&!startAppAds.isShowingBanner){
			GoogleMobileAdsScript.bannerView.Show();
		}else if(!GoogleMobileAdsScript.bannerView.isShowingBanner&&!startAppAds.isShowingBanner){
			startAppAds.addBanner();
		}
	}
}
