using UnityEngine;

/// <summary>
/// A shop entry (cold1-cold4, hot1-hot4, nitro, blood) or the item popup: its Mua* buy buttons and
/// its Equip button are its children.
/// </summary>
public class SelectItemShop : MonoBehaviour {
	public bool equip;

	public void SetBuy () {
		foreach (Transform child in transform) {
			if (child.name.StartsWith("Mua")) {
				child.gameObject.SetActive(false);
			}
			if (child.name.StartsWith("Equip")) {
				child.gameObject.SetActive(true);
			}
		}
		// cold2 is buyColdWeapon[1].
		if (name.StartsWith("cold")) {
			MotoState.buyColdWeapon[int.Parse(name.Substring(4)) - 1] = true;
		}
		if (name.StartsWith("hot")) {
			MotoState.buyHotWeapon[int.Parse(name.Substring(3)) - 1] = true;
		}
	}

	public void SetEquip (bool equip) {
		this.equip = equip;
		foreach (Transform child in transform) {
			if (child.name.StartsWith("Equip")) {
				child.GetComponent<dfSprite>().SpriteName = equip ? "nut-equip" : "nut-equip-white";
			}
		}
	}
}
