/*
 * Drives the weapon-shop part of the main menu. It loads each gun's stats from encrypted
 * preferences, shows the selected gun on sliders and labels, and lets the player buy the gun or
 * upgrade one of its four stats for coins. Every purchase writes both the coin balance and the
 * gun's record back to preferences. ShowPricePanel must run before Upgarde, because it sets
 * currentGunItemsProperty, which picks the stat to upgrade. PlayBtn stores the chosen gun and,
 * after a two-second delay, enables the level handler.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
public class MenuWeaponControlar : MonoBehaviour {


	/// <summary>
	/// Stat the pending upgrade applies to. NONE means nothing is chosen, so Upgarde matches no
	/// case and does nothing.
	/// </summary>
	public enum GunItemsProperty
	{
		FIRE_RATE,
		RELOAD_TIME,
		ZOOM,
		BULLET_DAMAGE_RATIO,
		NONE,

	}

	public MainMenuAnimController  mainMenuAnimController;

	public Slider fireRateSlider,reloadSlider,zoomSlider,damgeSlider;
	public GameObject pricePanel,gunPurchasePanel;
	public Text currentFireRate,updateFireRate, currentReloadTime, updateReloadTime, currentzoom,updatezoom,currentBulletDamge, updateBulletDamge;
	public Text updationPrice,gunPurchseText;
	public  Animator pricePannel;
	public  Animator Gunselected;
	public RawImage gunImage;
	public GameObject lockimage;


	public Text Coins;

public Button fireRate;
	public Button reloadtime;
	public Button zoom;
	public Button damgeRatio;

	/// <summary>
	/// Never read or assigned in the code shown.
	/// </summary>
	ManuManger gameplaymanger;
	/// <summary>
	/// Found by name in OnEnable and again in PlayBtn, which destroys it.
	/// </summary>
	GameObject mainMenu;

	public GameObject DaligBox;
	public GameObject DaliogContinuBtn;
	public Text textDailog;

	public AudioClip[] audioClip;

	// Player Source
	AudioSource source;
	/// <summary>
	/// Each member's name becomes the suffix of its gun's preference keys, so renaming a member
	/// loses that gun's saved data. OnEnable also casts the saved selectedGunIndex to this enum.
	/// </summary>
	public enum GunItems
	{ 
		M24,
		AK47,
		MV9,
		Sniper,
		Dumy1,
		Dumy2,
		Dumy3,
		Dumy4,
	}

	/// <summary>
	/// Per-gun stats. Each stat has a current value, a step, a limit and a price, and all of them
	/// round-trip through SaveGunDetail and GetGunDetail.
	/// </summary>
	[System.Serializable]
	public class GunDetail
	{
		/// <summary>
		/// PlayBtn saves this as selectedGunIndex and OnEnable casts it back to GunItems, so it
		/// should equal the position of name in that enum.
		/// </summary>
		public int gunIndex;
		public GunItems name;
		public Texture gunImage;

		[Tooltip("0.0 have minimum fire rate. In seconds")]
		public float gunFireRate = 0.8f;
		/// <summary>
		/// Amount Upgarde subtracts from gunFireRate per purchase. Example: 0.8 becomes 0.6.
		/// </summary>
		public float updateGunFireRate = 0.2f;
		/// <summary>
		/// ShowPricePanel allows fire-rate upgrades only while gunFireRate is above this. With the
		/// defaults, 0.8 and 0.6 pass, and 0.4 shows the limit dialog.
		/// </summary>
		public float maximumFireRate = 0.5f;
		public int gunFireRatePrs = 2;

		[Tooltip("0.0 have minimum reload time in seconds")]
		public float gunReloadTime = 0.3f;
		public float updateGunReloadTime = 0.1f;
		public float maximumGunReloadTime = 0.2f;
		public int gunReloadTimePrs = 5;

		[Tooltip("50.0 to 10.0, 10.0 have maximum zoom")]
		public float gunZoom = 0.1f;
		public float updateGunZoom = 0.1f;
		public float maximumGunZoom = 1f;
		public int gunZoomPrs = 30;

		[Tooltip("100 is maximum damage ratio. Kill by one bullet if hited to head")]
		public int bulletDamageRatio = 100;
		public int updateBulletDamageRatio = 20;
		/// <summary>
		/// Damage upgrades are allowed only while this is greater than bulletDamageRatio, because
		/// here the stat increases instead of decreasing.
		/// </summary>
		public int maximumBulletDamageRatio = 1;
		public int bulletDamageRatioPrs = 100;

		public int gunPurchasingPrice = 1000;
		public bool isPurchased;

	}


	public List<GunDetail> guns;
	public levelHandler levelHnadler;
	public GameObject MissionRewardPannel;
	public GameObject gunMenu;

    /// <summary>
    /// Gun shown and acted on by every button handler. It is set by ChangeItem and shares its
    /// reference with the matching element of guns, so changes land in that list.
    /// </summary>
    GunDetail currentGun;


	  void OnEnable()
	{
		
		// Change all enterctive property to default value for Time scale
		Time.timeScale = 1.0f;
		// Derives the physics step from timeScale, so with timeScale 1 it becomes 0.02 seconds.
		Time.fixedDeltaTime = 0.02f * Time.timeScale;

		mainMenu = GameObject.Find ("MainMenu(Clone)");
		source = mainMenu.GetComponent<AudioSource> ();

		levelHnadler = GameObject.Find ("LevelHandler").GetComponent<levelHandler> ();

		// Highest unlocked level, defaulting to 1.
		int currentLevel = SecurePlayerPrefs.GetInt ("unlockLevel","1",Global.PASSWORD);
		for (int i = 0; i < guns.Count; i++)
		{
			// Replaces each gun's inspector defaults with any saved values.
			guns[i] = GetGunDetail(guns[i]);
			// Guns whose index is below the unlocked level count as owned. Example: level 3
			// unlocks guns 0, 1 and 2. This runs after loading, so it overrides a saved false, but
			// it is not written back here.
			if (i < currentLevel)
			{
				guns[i].isPurchased = true;
			}

		}


		// Shows the last gun PlayBtn stored, or the first enum member when none is saved.
		ChangeItem((GunItems)SecurePlayerPrefs.GetInt("selectedGunIndex","0",Global.PASSWORD));
	}


	/// <summary>
	/// Reset by ChangeItem so an upgrade chosen for one gun never carries over to another.
	/// </summary>
	GunItemsProperty currentGunItemsProperty = GunItemsProperty.NONE;
	public void ChangeItem(GunItems gunItem)
	{
		currentGunItemsProperty = GunItemsProperty.NONE;
		Gunselected.SetBool ("SlectedGun", true);
		// GetItem returns null for a name missing from guns, and the next line would then throw,
		// so every selectable GunItems value needs an entry.
		currentGun = GetItem(gunItem);
		gunImage.texture = currentGun.gunImage;

		currentFireRate.text = currentGun.gunFireRate + " m/s";
		currentzoom.text = currentGun.gunZoom + " m/h ";
		currentReloadTime.text = currentGun.gunReloadTime + "BHP";
		currentBulletDamge.text = currentGun.bulletDamageRatio + "HP";
		// Maps the stat value to the slider, which Unity's Slider clamps to its range. Example:
		// fire rate 0.8 gives 1 - 0.2 = 0.8, reload 0.3 gives 0.925, zoom 0.1 gives 0.999 and
		// damage 100 gives 1.0.
		fireRateSlider.value = 1 - (currentGun.gunFireRate / 4);
		reloadSlider.value = 1 - (currentGun.gunReloadTime / 4);
		zoomSlider.value = 1 - (currentGun.gunZoom / 100);
		damgeSlider.value = (currentGun.bulletDamageRatio / 100f);

		if (!currentGun.isPurchased) {
			lockimage.SetActive (true);

		} else {
			lockimage.SetActive (false);
		}

        

	}
    
	public void btnGunPurchase()
	{
		int coins = SecurePlayerPrefs.GetInt ("totalCoins","0",Global.PASSWORD);
		// Equal coins are enough. Example: 1000 coins buy a 1000-coin gun and leave 0.
		if (currentGun.gunPurchasingPrice <= coins) {
			mainMenuAnimController.AnimEvent("Upgardebtn");
			// The balance is stored as a string and read back with GetInt, the same pattern used
			// for every coin update in this class.
			SecurePlayerPrefs.SetString ("totalCoins",(coins - currentGun.gunPurchasingPrice)+"",Global.PASSWORD);
			PlayerPrefs.Save();
			// Re-reads the stored balance, so the label shows what was persisted.
			Coins.text = SecurePlayerPrefs.GetInt ("totalCoins","0",Global.PASSWORD)+"";
			currentGun.isPurchased = true;
			gunPurchasePanel.SetActive (false);

			lockimage.SetActive (false);
			// Turns the four upgrade buttons back on.
			fireRate.enabled = true;
			reloadtime.enabled = true;
			zoom.enabled = true;
			damgeRatio.enabled = true;
			// Persists isPurchased = true so GetGunDetail restores ownership next time.
			SaveGunDetail(currentGun);
		} 
		else {
			DaligBox.SetActive (true);
			textDailog.text = "You have not enough money to\nPurcahsethis Gun!";
		}

	}

	/// <summary>
	/// Linear search by enum name that returns the first match or null.
	/// </summary>
	public GunDetail GetItem(GunItems gunItem)
	{
		foreach (GunDetail gun in guns)
		{
			if (gun.name == gunItem)
			{
				return gun;
			}
		}
		return null;
	}

	/// <summary>
	/// Opens the confirm panel for one stat, or a dialog explaining why it can't be upgraded. It
	/// clears all upgrade labels first, so only the chosen stat's step and price are shown.
	/// </summary>
	public void ShowPricePanel(GunItemsProperty gunItemsProperty)
	{
		// Recorded even when the request is refused, so a later Upgarde call still targets this
		// stat.
		currentGunItemsProperty = gunItemsProperty;
		updateFireRate.text = string.Empty;
		updateReloadTime.text = string.Empty;
		updatezoom.text = string.Empty;
		updateBulletDamge.text = string.Empty;
		updationPrice.text = string.Empty;
		switch (gunItemsProperty)
		{
		case GunItemsProperty.FIRE_RATE:
			if (currentGun.isPurchased) {
				// Fire rate, reload time and zoom improve by decreasing, so an upgrade is allowed
				// while the value is still above its limit.
				if (currentGun.maximumFireRate < currentGun.gunFireRate) {
					pricePanel.SetActive (true);
					pricePannel.SetBool("Return",true);
					updateFireRate.text = currentGun.updateGunFireRate + string.Empty; 
					updationPrice.text = currentGun.gunFireRatePrs + string.Empty; 
				} else {
					DaligBox.SetActive (true);
					textDailog.text = "Updation Limit excced";
					pricePanel.SetActive (false);
				}
			} else {
				DaligBox.SetActive (true);
				textDailog.text = "Purchase this Gun First";
				pricePanel.SetActive (false);
			}
			break;
		case GunItemsProperty.RELOAD_TIME:
			if (currentGun.isPurchased) {
				if (currentGun.maximumGunReloadTime < currentGun.gunReloadTime) {
					pricePanel.SetActive (true);
					pricePannel.SetBool("Return",true);
					updateReloadTime.text = currentGun.updateGunReloadTime + string.Empty; 
					updationPrice.text = currentGun.gunReloadTimePrs + string.Empty; 
				} else {
					DaligBox.SetActive (true);
					textDailog.text = "Updation Limit excced";
					pricePanel.SetActive (false);
				}
			} else {
				DaligBox.SetActive (true);
				textDailog.text = "Purchase this Gun First";
				pricePanel.SetActive (false);
			}
			break;
		case GunItemsProperty.ZOOM:
			if (currentGun.isPurchased) {
				if (currentGun.maximumGunZoom < currentGun.gunZoom) {
					pricePanel.SetActive (true);
					pricePannel.SetBool("Return",true);
					updatezoom.text = currentGun.updateGunZoom + string.Empty; 
					updationPrice.text = currentGun.gunZoomPrs + string.Empty; 
				} else {
					DaligBox.SetActive (true);
					textDailog.text = "Updation Limit excced";
					pricePanel.SetActive (false);
				}
			} else {
				DaligBox.SetActive (true);
				textDailog.text = "Purchase this Gun First";
				pricePanel.SetActive (false);
			}
			break;
		case GunItemsProperty.BULLET_DAMAGE_RATIO:
			if (currentGun.isPurchased) {
				if (currentGun.maximumBulletDamageRatio > currentGun.bulletDamageRatio) {
					pricePanel.SetActive (true);
					pricePannel.SetBool("Return",true);
					updateBulletDamge.text = currentGun.updateBulletDamageRatio + string.Empty; 
					updationPrice.text = currentGun.bulletDamageRatioPrs + string.Empty; 
				} else {
					DaligBox.SetActive (true);
					textDailog.text = "Updation Limit excced";
					pricePanel.SetActive (false);
				}
			} else {
				DaligBox.SetActive (true);
				textDailog.text = "Purchase this Gun First";
				pricePanel.SetActive (false);
			}
			break;
		}
	}

	/// <summary>
	/// Stores the choice and sets Global.currentCar before the ownership check, so even a locked
	/// gun's index is saved.
	/// </summary>
	public void PlayBtn()
	{
		SecurePlayerPrefs.SetString("selectedGunIndex",currentGun.gunIndex+string.Empty,Global.PASSWORD);
		print (  currentGun.gunIndex);
		PlayerPrefs.Save();
		Global.currentCar = currentGun.gunIndex;
		if (!currentGun.isPurchased) {
			// Opens the dialog with whatever text it last held.
			DaligBox.SetActive (true);
		} 
		else {
			source.PlayOneShot (audioClip [0]);
			Global.ismainMenu = false;
			// The two-second delay matches the delay given to Destroy on the main menu below.
			Invoke ("InstantiateCar", 2f);
			mainMenu = GameObject.Find ("MainMenu(Clone)");
			Destroy (mainMenu,2f);
		}
	}

	/// <summary>
	/// Starts gameplay by enabling the level handler that OnEnable looked up.
	/// </summary>
	void InstantiateCar()
	{
		levelHnadler.enabled = true;
	}

	/// <summary>
	/// Closing the price panel first means rewardScreen skips the "Update feature" branch and goes
	/// on to the reward panel.
	/// </summary>
	public void continu()
	{
		pricePanel.SetActive (false);
		rewardScreen ();
	}

	/// <summary>
	/// For an owned gun, an open price panel triggers a dialog with a continue button that leads to
	/// continu. Otherwise the gun menu gives way to the mission reward panel.
	/// </summary>
	public void rewardScreen()
	{
		if (currentGun.isPurchased) {
			if (pricePanel.activeSelf) {
				DaligBox.SetActive (true);
				DaliogContinuBtn.SetActive (true);
				textDailog.text = "Update feature which selected";
			} else {
				DaliogContinuBtn.SetActive (false);
				
				MissionRewardPannel.SetActive (true);
				gunMenu.SetActive (false);
			}
		}
			else {
			DaligBox.SetActive (true);
			textDailog.text = "Purchase selected Gun";
		}
	}
	/// <summary>
	/// Buys one step of the stat ShowPricePanel recorded. The limit isn't rechecked here, so
	/// ShowPricePanel is what enforces it. In each case the gun is saved before coins are deducted,
	/// then the panel closes and the labels refresh.
	/// </summary>
	public void Upgarde()
	{
		int coins = SecurePlayerPrefs.GetInt ("totalCoins","0",Global.PASSWORD);
		print (coins);
		switch (currentGunItemsProperty)
		{
			case GunItemsProperty.FIRE_RATE:
				{
				if (currentGun.gunFireRatePrs <= coins) {
						updateFireRate.text = string.Empty;
					mainMenuAnimController.AnimEvent("Upgardebtn");
						// Example: rate 0.8, step 0.2 and price 2 with 10 coins give a rate of 0.6
						// and 8 coins left.
						currentGun.gunFireRate = currentGun.gunFireRate - currentGun.updateGunFireRate;
						SaveGunDetail (currentGun);
					SecurePlayerPrefs.SetString ("totalCoins",(coins - currentGun.gunFireRatePrs)+"",Global.PASSWORD);
					PlayerPrefs.Save();
						Coins.text = SecurePlayerPrefs.GetInt ("totalCoins","0",Global.PASSWORD)+"";
						pricePanel.SetActive (false);
						fireRateSlider.value = 1 - (currentGun.gunFireRate / 4);
						currentFireRate.text = currentGun.gunFireRate + " Sec ";


					} else {
					DaligBox.SetActive (true);
					textDailog.text = "You have not enough money to\nupdate this feature!";
						print ("not upgrade");
					}
				}
				break;
			case GunItemsProperty.RELOAD_TIME:
			{
				if (currentGun.gunReloadTimePrs <= coins) {
						updateReloadTime.text = string.Empty;
					mainMenuAnimController.AnimEvent("Upgardebtn");
						currentGun.gunReloadTime = currentGun.gunReloadTime - currentGun.updateGunReloadTime;
						SaveGunDetail (currentGun);
					SecurePlayerPrefs.SetString ("totalCoins",(coins - currentGun.gunReloadTimePrs)+"",Global.PASSWORD);
					PlayerPrefs.Save();
						Coins.text =SecurePlayerPrefs.GetInt ("totalCoins","0",Global.PASSWORD)+"";
						pricePanel.SetActive (false);
						currentReloadTime.text = currentGun.gunReloadTime + " Sec ";
						reloadSlider.value = 1 - (currentGun.gunReloadTime / 4);



					} else {
					DaligBox.SetActive (true);
					textDailog.text = "You have not enough money to\nupdate this feature!";
						print ("not upgrade");
					}
			}
				break;
			case GunItemsProperty.ZOOM:
			{
					print (currentGun.gunZoom);
					print (currentGun.maximumGunZoom+"max");
				if (currentGun.gunZoomPrs <= coins) {
						updatezoom.text = string.Empty;
					mainMenuAnimController.AnimEvent("Upgardebtn");
						currentGun.gunZoom = currentGun.gunZoom -currentGun.updateGunZoom;
						SaveGunDetail (currentGun);
					SecurePlayerPrefs.SetString ("totalCoins",(coins - currentGun.gunZoomPrs)+"",Global.PASSWORD);
					PlayerPrefs.Save();
						Coins.text =SecurePlayerPrefs.GetInt ("totalCoins","0",Global.PASSWORD)+"";
						pricePanel.SetActive (false);
						zoomSlider.value = 1 - (currentGun.gunZoom / 100);
						// The zoom label here shows 100 minus the stored value. Example: 0.1 - 0.1
						// leaves 0, shown as "100 mm".
						currentzoom.text = (100 - currentGun.gunZoom) + " mm ";


					} else {
					DaligBox.SetActive (true);
					textDailog.text = "You have not enough money to\nupdate this feature!";
						print ("not upgrade");
					}

			}
				break;
			case GunItemsProperty.BULLET_DAMAGE_RATIO:
			{
				if (currentGun.bulletDamageRatioPrs <= coins) {
						updateBulletDamge.text = string.Empty;
					mainMenuAnimController.AnimEvent("Upgardebtn");
						// Damage grows by its step. Example: 100 + 20 = 120, which gives a slider
						// value of 1.2 before the slider clamps it.
						currentGun.bulletDamageRatio = currentGun.bulletDamageRatio + currentGun.updateBulletDamageRatio;
						SaveGunDetail (currentGun);
					SecurePlayerPrefs.SetString ("totalCoins",(coins - currentGun.bulletDamageRatioPrs)+"",Global.PASSWORD);
					PlayerPrefs.Save();
						Coins.text = SecurePlayerPrefs.GetInt ("totalCoins","0",Global.PASSWORD)+"";
						pricePanel.SetActive (false);
						currentBulletDamge.text = (currentGun.bulletDamageRatio) + "";
						damgeSlider.value = (currentGun.bulletDamageRatio / 100f);


					} else {
					DaligBox.SetActive (true);
					textDailog.text = "You have not enough money to\nupdate this feature!";
						print ("not upgrade");
					}
			}
				break;

			}


    }



	/// <summary>
	/// Writes all twelve stats and the owned flag under keys built from the gun's enum name, for
	/// example "listGunZoom" followed by the name, then flushes to disk.
	/// </summary>
	void SaveGunDetail(GunDetail gunDetail)
	{
				
		SecurePlayerPrefs.SetString ("listGunFireRate" + gunDetail.name, gunDetail.gunFireRate + string.Empty ,Global.PASSWORD);
		SecurePlayerPrefs.SetString ("listGunFireRatePrs" + gunDetail.name, gunDetail.gunFireRatePrs + string.Empty,Global.PASSWORD);
		SecurePlayerPrefs.SetString ("listMaxGunFireRate" + gunDetail.name, gunDetail.maximumFireRate + string.Empty ,Global.PASSWORD);

		SecurePlayerPrefs.SetString ("listGunReloadTime" + gunDetail.name, gunDetail.gunReloadTime + string.Empty,Global.PASSWORD);
		SecurePlayerPrefs.SetString ("listGunReloadTimePrs" + gunDetail.name, gunDetail.gunReloadTimePrs + string.Empty,Global.PASSWORD);
		SecurePlayerPrefs.SetString ("listMaxGunReloadTime" + gunDetail.name, gunDetail.maximumGunReloadTime + string.Empty,Global.PASSWORD);

		SecurePlayerPrefs.SetString ("listGunZoom" + gunDetail.name, gunDetail.gunZoom + string.Empty,Global.PASSWORD);
		SecurePlayerPrefs.SetString ("listGunZoomPrs" + gunDetail.name, gunDetail.gunZoomPrs + string.Empty,Global.PASSWORD);
		SecurePlayerPrefs.SetString ("listMaxGunZoom" + gunDetail.name, gunDetail.maximumGunZoom + string.Empty,Global.PASSWORD);

		SecurePlayerPrefs.SetString ("listBulletDamageRatio" + gunDetail.name, gunDetail.bulletDamageRatio + string.Empty,Global.PASSWORD);
		SecurePlayerPrefs.SetString ("listBulletDamageRatioPrs" + gunDetail.name, gunDetail.bulletDamageRatioPrs + string.Empty,Global.PASSWORD);
		SecurePlayerPrefs.SetString ("listMaxBulletDamageRatio" + gunDetail.name, gunDetail.maximumBulletDamageRatio + string.Empty,Global.PASSWORD);

		SecurePlayerPrefs.SetString ("isGunPurchased" + gunDetail.name, gunDetail.isPurchased + string.Empty,Global.PASSWORD);
		PlayerPrefs.Save();

	}
	/// <summary>
	/// Reads each stat back, using the current field value as a string default, so a gun with no
	/// saved record keeps its inspector values. It mutates the object it is given and returns that
	/// same object.
	/// </summary>
	GunDetail  GetGunDetail(GunDetail gunDetail)
	{
		gunDetail.gunFireRate = SecurePlayerPrefs.GetFloat("listGunFireRate" + gunDetail.name, gunDetail.gunFireRate+ string.Empty,Global.PASSWORD);
		gunDetail.gunFireRatePrs = SecurePlayerPrefs.GetInt ("listGunFireRatePrs" + gunDetail.name, gunDetail.gunFireRatePrs + string.Empty,Global.PASSWORD);
		gunDetail.maximumFireRate = SecurePlayerPrefs.GetFloat("listMaxGunFireRate" + gunDetail.name,gunDetail.maximumFireRate + string.Empty,Global.PASSWORD);

		gunDetail.gunReloadTime = SecurePlayerPrefs.GetFloat("listGunReloadTime" + gunDetail.name, gunDetail.gunReloadTime + string.Empty,Global.PASSWORD);
		gunDetail.gunReloadTimePrs = SecurePlayerPrefs.GetInt ("listGunReloadTimePrs" + gunDetail.name, gunDetail.gunReloadTimePrs + string.Empty,Global.PASSWORD);
		gunDetail.maximumGunReloadTime = SecurePlayerPrefs.GetFloat("listMaxGunReloadTime" + gunDetail.name, gunDetail.maximumGunReloadTime + string.Empty,Global.PASSWORD);

		gunDetail.gunZoom = SecurePlayerPrefs.GetFloat("listGunZoom" + gunDetail.name, gunDetail.gunZoom + string.Empty,Global.PASSWORD);
		gunDetail.gunZoomPrs = SecurePlayerPrefs.GetInt ("listGunZoomPrs" + gunDetail.name, gunDetail.gunZoomPrs + string.Empty,Global.PASSWORD);
		gunDetail.maximumGunZoom = SecurePlayerPrefs.GetFloat ("listMaxGunZoom" +gunDetail.name, gunDetail.maximumGunZoom + string.Empty,Global.PASSWORD);

		gunDetail.bulletDamageRatio = SecurePlayerPrefs.GetInt("listBulletDamageRatio" + gunDetail.name, gunDetail.bulletDamageRatio+ string.Empty,Global.PASSWORD);
		gunDetail.bulletDamageRatioPrs = SecurePlayerPrefs.GetInt ("listBulletDamageRatioPrs" + gunDetail.name, gunDetail.bulletDamageRatioPrs + string.Empty,Global.PASSWORD);
		gunDetail.maximumBulletDamageRatio = SecurePlayerPrefs.GetInt("listMaxBulletDamageRatio" + gunDetail.name, gunDetail.maximumBulletDamageRatio + string.Empty,Global.PASSWORD);

		// A missing key reads as "false". Any stored string other than exactly "false" counts as
		// owned.
		gunDetail.isPurchased = SecurePlayerPrefs.GetString ("isGunPurchased" + gunDetail.name, "false",Global.PASSWORD) == "false" ? false : true;

		return gunDetail;
	}
}
