using UnityEngine;

/// <summary>
/// Trigger for a finish line or a lap counter. A success trigger reached by the player wins the
/// level, while the same trigger reached first by the AI ends the game.
/// </summary>
public class GameSucess : MonoBehaviour {
	
	bool isTriggered = false;
	public bool isCounter;
	public int lap;
	int lapcount= 0;
	public bool isSucess;
    public bool colliderControl;
    public GameObject[] ObjectsShow;
    public GameObject[] ObjectsHide;
	public string playerTag="Player";
	public string enemyTag="AI";
    
	[HideInInspector]
	void Start()
	{
	
		// Only a lap counter sets targetLap, so a finish trigger's lap does not overwrite it.
		if (isCounter) Global.targetLap = lap;
	}
	
	void OnTriggerEnter(Collider other)
	{
		// A finish trigger with isSucess latches on the player's entry, so a later AI entry no
		// longer ends the game; the lap counter latches once the target is met.
		if(!isTriggered && other.gameObject.tag==playerTag)
		{
            if (isSucess)
            {
                isTriggered = true;
                Global.isSuccess = true;
            }
            else if (isCounter)
            {
                lapcount++;
                Global.totalLap = lapcount;
                print(lapcount);
                // With lap set to 3, the third player pass sets success; earlier passes only
                // update totalLap.
                if (Global.totalLap >= Global.targetLap)
                {
                    isTriggered = true;
                    Global.isSuccess = true;
                }
            }
            if (colliderControl)
            {
                print("objecShow");
                if (ObjectsShow != null)
                {
                    print("show");
                    foreach (var item in ObjectsShow)
                    {
                        item.SetActive(true);
                    }
                }

                if (ObjectsHide != null)
                {
                    print("hide");
                    foreach (var item in ObjectsHide)
                    {
                        item.SetActive(false);
                    }
                }
            }

		}
		else if(!isTriggered && other.gameObject.tag==enemyTag)
		{
           

            if (colliderControl)
            {
                print("objecShow");
                // The first AI entry latches the trigger, so the player can no longer pass it
                // afterward; a lap counter stays open to count the player's laps.
                isTriggered = !isCounter;
                if (ObjectsShow != null)
                {
                    print("show");
                    foreach (var item in ObjectsShow)
                    {
                        item.SetActive(true);
                    }
                }

                if (ObjectsHide != null)
                {
                    print("hide");
                    foreach (var item in ObjectsHide)
                    {
                        item.SetActive(false);
                    }
                }
            }
            if (isSucess)
            {
                print("sucess");
                isTriggered = true;
                
                Global.isGameOver=true;
                
            }
		}
	}
}
