/*
 * Sets up the scene on load: it resets time and the Global game flags, then either goes straight
 * into gameplay when Global.restartLevel is set, clearing it, or spawns the main menu prefab at
 * genmenu. gamePlayActive turns on gameplay and levelHandler.
 */
using UnityEngine;

public class ManuManger : MonoBehaviour {
	
	public GameObject MainMenu,gamePlayManeger;
	public levelHandler levelhandlers;
	public GameObject gamePlay;
	public Transform genmenu;
	
	void Awake()
	{
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02F * Time.timeScale;
		Global.isPause = false;
		Global.isGameOver = false;
		Global.isSuccess = false;
		
		if (Global.restartLevel)
		{
			Global.restartLevel = false;
			Global.ismainMenu = false;
			levelhandlers.enabled = true;


		}else
		{
			Global.ismainMenu = true;
			Instantiate(MainMenu, genmenu.transform.position, Quaternion.identity);
		}
	}



	public void gamePlayActive()
	{
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02F * Time.timeScale;
		Global.ismainMenu = true;
		gamePlayManeger.SetActive(true);
		gamePlay.SetActive(true);
		levelhandlers.enabled = true;
	}
}
