using UnityEngine;

public class BackScrip : MonoBehaviour {
	// 1 while the top-up panel is open.
	public int state;
}
