/*
 * Static speed multiplier, 1 by default, which NosOFF sets back to 1.
 */
using UnityEngine;

public class playerBIKEControl : MonoBehaviour {
	public static float isDoubleSpeed = 1;
}
