/*
 * Static end-of-game flag and coin count, shared by scripts and tests.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour {
	public static bool isGameEnded;
	public static int collectedCoinsCounts;
}
