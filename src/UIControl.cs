/*
 * Static brake flag, which UIManager's BreakON and breakOFF set and clear.
 */
using UnityEngine;

public class UIControl : MonoBehaviour {
	public static bool isBrakesOn;
}
