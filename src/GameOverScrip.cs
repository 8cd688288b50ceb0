/*
 * Holds the game's end state in a shared static, with two named values.
 */
using UnityEngine;

public class GameOverScrip : MonoBehaviour {
	public const int GAME_OVER = 1;
	public const int GAME_CATCH = 2;
	public static int state;
}
