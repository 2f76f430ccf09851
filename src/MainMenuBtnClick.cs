/*
 * Passes UI button names on to the MainMenu component on the menu clone, which is found in Start.
 */
using UnityEngine;

public class MainMenuBtnClick : MonoBehaviour {
	private MainMenu mainMenu;
	// Use this for initialization
	void Start () {
		mainMenu = GameObject.Find("MainMenu(Clone)").GetComponent<MainMenu>();
	}
	
	public void BtnClicked(string btnName)
	{
		mainMenu.ButtonClicked(btnName);
	}
}
