/*
 * Relays UI button names and animation event names to the GamePlay component found in Start on the
 * object named GamePlay.
 */
using UnityEngine;

public class GamePlayMenuBtnClick : MonoBehaviour {


    private GamePlay gamePlay;
    
                                                                    
	void Start () {
        gamePlay = GameObject.Find("GamePlay").GetComponent<GamePlay>();
	}

    public void BtnClicked( string btnName  )
    {
        gamePlay.ButtonClicked( btnName );
    }

    public void AnEvent(string eventName)
    {
        gamePlay.AnimEvent(eventName);
    }
}
