/*
 * Holds one global static flag, isDebug, which defaults to true.
 */
using UnityEngine;

public class AndroidLog : MonoBehaviour {
	
	public static bool isDebug = true;
}
