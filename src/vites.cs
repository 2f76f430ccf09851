/*
 * Draws a gear button laid out for 480 by 320 and scaled to the screen; each press flips car.geri
 * and swaps the button background between the ileri and geri textures.
 */
using UnityEngine;
using DG.Tweening;


public class vites : MonoBehaviour {
	public Texture2D ileri;
	public Texture2D geri;
	public jCar car;
	public GUIStyle vitesstyle;
	void  Start (){
		if(!car.geri)
		{
		vitesstyle.normal.background=ileri;
		}
	}
	void  OnGUI (){
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 480.0f, Screen.height / 320.0f, 1)); 
		if (GUI.Button (new Rect (400, 55, 50, 100), "", vitesstyle)) {
			if(!car.geri)
			{
				car.geri=true;
				vitesstyle.normal.background=geri;
			}
			else{
				car.geri=false;
				vitesstyle.normal.background=ileri;
			}
		}
	}
}
