/*
 * Keeps seven distance states in a static array that every screen shares.
 */
using UnityEngine;

public class AchievementScrip : MonoBehaviour {
	public static int[] stateDistance = new int[7];
}
