/*
 * Relays Animator event names to the MainMenu component, which is looked up once by clone name.
 */
using UnityEngine;

public class MainMenuAnimController : MonoBehaviour {
private MainMenu mainMenu;
	// Use this for initialization
	void Start () {
		// Find returns null if the menu clone is absent at Start, and AnimEvent would then fail.
		mainMenu = GameObject.Find("MainMenu(Clone)").GetComponent<MainMenu>();
	}
	
	public void AnimEvent(string eventName)
	{
		mainMenu.AnimEvent(eventName);
	}

}
