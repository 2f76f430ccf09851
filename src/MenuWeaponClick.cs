/*
 * Handles weapon-menu buttons: most handlers play a click sound through the AudioSource on the
 * MainMenu clone, then hand the action to MenuWeaponControlar. Start must run first to fetch that
 * AudioSource.
 */
using UnityEngine;



public class MenuWeaponClick : MonoBehaviour {
	public MenuWeaponControlar.GunItems gunItem;
	public MenuWeaponControlar menuWeaponControlar;
	public MainMenuAnimController mainMenuAnimController;

	public Animator animatorRight;
	public Animator animatorLeft;
	public Animator GunSelection;

	/// <summary>
	/// Index 0 is the general click sound and index 1 the play sound, so the array needs at least
	/// two clips.
	/// </summary>
	public AudioClip[] audioClip ;

	private AudioSource source;
	GameObject mainMenu;


	// Use this for initialization
	void Start () {
		mainMenu = GameObject.Find("MainMenu(Clone)");
		source = mainMenu.GetComponent<AudioSource>();
	}
	
	private void animationPlay()
	{
	}

	public void btnClick()
	{
		source.PlayOneShot(audioClip[0]);
		animationPlay ();
		menuWeaponControlar.ChangeItem (gunItem);
	}

	public void btnPlay()
	{
		source.PlayOneShot(audioClip[1]);
		menuWeaponControlar.rewardScreen ();
	}
	public void btnUpgarde(){
		menuWeaponControlar.Upgarde ();
	}

	public void dailogBoxbtnClick(string btnName)
	{
		source.PlayOneShot(audioClip[0]);
		
	}
	public void dailogBoxbtn(string btnName)
	{

		// Only btnBack is handled, hiding the controller's dialog box; other names do nothing.
		switch (btnName) {
		case "btnBack":
			source.PlayOneShot(audioClip[0]);
				menuWeaponControlar.DaligBox.SetActive(false);
			break;
			}
		}

	public void  btnGunPurchaseclick(){
		source.PlayOneShot(audioClip[0]);
		menuWeaponControlar.btnGunPurchase();
	}

	/// <summary>
	/// This handler plays no sound before starting the game.
	/// </summary>
	public void btnStartGameclick(){
		menuWeaponControlar.PlayBtn ();
	}

	public void btnCountinue(){
		menuWeaponControlar.continu ();
	}
}
