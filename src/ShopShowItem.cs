using UnityEngine;

public class ShopShowItem : MonoBehaviour {
	/// <summary>
	/// True while neither an item popup nor the top-up panel is open.
	/// </summary>
	public static bool hien = true;
}
