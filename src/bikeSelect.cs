/*
 * Static flags for returning from the level and a level-fail counter.
 */
using UnityEngine;

public class bikeSelect : MonoBehaviour {
	public static bool FromLVL;
	public static int counter;
}
