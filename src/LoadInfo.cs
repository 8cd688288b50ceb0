/*
 * Copies progress from the MotoState statics into PlayerPrefs integer keys, chosen by type: 2
 * saves money, shields, item flags, each weapon's bought flag and the equipped weapons, and 3
 * saves the seven distance states. Any other type writes nothing. Bools become 1 or 0, and array
 * keys carry the index, as in buyColdWeapon2.
 */
using UnityEngine;

public class LoadInfo {
	/// <summary>
	/// Writes progress to PlayerPrefs: 2 the shop's part, 3 the seven distance states.
	/// </summary>
	public static void SaveInfo (int type) {
		if (type == 2) {
			PlayerPrefs.SetInt("gold", MotoState.gold);
			PlayerPrefs.SetInt("dola", MotoState.dola);
			PlayerPrefs.SetInt("soluongkhien", MotoState.soluongkhien);
			PlayerPrefs.SetInt("itemNitro", MotoState.itemNitro ? 1 : 0);
			PlayerPrefs.SetInt("itemBlood", MotoState.itemBlood ? 1 : 0);
			for (int i = 0; i < 4; i++) {
				PlayerPrefs.SetInt("buyColdWeapon" + i, MotoState.buyColdWeapon[i] ? 1 : 0);
				PlayerPrefs.SetInt("buyHotWeapon" + i, MotoState.buyHotWeapon[i] ? 1 : 0);
			}
			PlayerPrefs.SetInt("state_coldWeapon", MotoState.state_coldWeapon);
			PlayerPrefs.SetInt("state_hotWeapon", MotoState.state_hotWeapon);
		}
		if (type == 3) {
			for (int i = 0; i < 7; i++) {
				PlayerPrefs.SetInt("stateDistance" + i, MotoState.stateDistance[i]);
			}
		}
	}
}
