// Stand-in for the car asset's controller: physics driving is not rebuilt, only the gear flag the
// game's gear button switches (geri: reverse).
using UnityEngine;

public class jCar : MonoBehaviour
{
	public bool geri;
}
