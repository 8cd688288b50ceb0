/*
 * Shows one shop item at a time in a shared detail panel when one of the Show1 to Show8 controls
 * is clicked, and tears the panel down on Close. Each Show click runs only while ShopShowItem.hien
 * is true and then sets it to false, so no second slot can open until Close sets it back. The
 * chosen slot is stored in the static index: 1 to 4 are checked against MotoState.buyColdWeapon
 * and state_coldWeapon, and 5 to 8 against buyHotWeapon and state_hotWeapon. BuyItemShopButton
 * reads index, itemIAB and the price labels written here to finish a purchase from the panel.
 */
using UnityEngine;

public class ButtonShowShop : MonoBehaviour {
	public GameObject item;
	public GameObject nen;
	public GameObject muavang;
	public GameObject muatien;
	public GameObject equip;
	public GameObject setlanh;
	public GameObject setnong;
	/// <summary>
	/// Slot of the item last opened, 1 to 8. Close does not reset it. The purchase code maps 1 to 4
	/// onto buyColdWeapon[index-1] and 5 to 8 onto buyHotWeapon[index-5].
	/// </summary>
	public static int index = 1;
	/// <summary>
	/// Stays 0 unless BuyItemShopButton sets it to 1 or 2. While it is nonzero, Close leaves the
	/// large item picture alone.
	/// </summary>
	public static int itemIAB = 0;
	void Start () {
	}
	
	void Update () {
	
	}
	/// <summary>
	/// Branches on the clicked control's name, and every Show branch repeats the same steps. A new
	/// slot needs its index, array position and state value kept in step. Example: Show3 sets index
	/// 3, reads buyColdWeapon[2] and compares state_coldWeapon with 3.
	/// </summary>
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent){
		
		// hien works as a lock: a Show click is ignored while another item's panel is open, and
		// clearing it here blocks the rest.
		if(control.name == "Show1" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();	
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 1;
			nen.SetActive(true);
			// setlanh and setnong are chosen per slot. Show1 and Show5 hide both, Show2 to Show4
			// show setlanh, and Show6 to Show8 show setnong.
			setlanh.SetActive(false);
			setnong.SetActive(false);
			// A bought item swaps the two buy buttons for equip. Its sprite is nut-equip when this
			// item is the one in use and nut-equip-white otherwise.
			if(MotoState.buyColdWeapon[0]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_coldWeapon == 1){
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip";
				}
				else{
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip-white";
				}
				
			}
			else{
				// An unbought item shows both buy buttons and writes its prices into GiavangShow
				// and GiatienShow. BuyItemShopButton later strips the commas and parses these
				// texts as the amount taken from MotoState.gold or MotoState.dola, so "1,000"
				// charges 1000 and the text must stay a plain integer.
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "142";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "500";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text = "Wooden Sticks";
			// Show1 to Show4 place the title at 83,40. Show5 to Show8 move it to y 113 with x 205,
			// or 200 for Show6.
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(83,40,0);
		}
		
		if(control.name == "Show2" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();	
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 2;
			nen.SetActive(true);
			setlanh.SetActive(true);
			setnong.SetActive(false);
			if(MotoState.buyColdWeapon[1]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_coldWeapon == 2){
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip";
				}
				else{
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip-white";
				}
				
			}
			else{
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "1,000";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "20";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text = "Legendary King Climbing Axes";
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(83,40,0);
		}
		
		if(control.name == "Show3" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();	
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 3;
			nen.SetActive(true);
			setlanh.SetActive(true);
			setnong.SetActive(false);
			if(MotoState.buyColdWeapon[2]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_coldWeapon == 3){
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip";
				}
				else{
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip-white";
				}
				
			}
			else{
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "4,000";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "70";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text = "Thor Lightning Hammer";
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(83,40,0);
		}
		
		if(control.name == "Show4" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();	
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 4;
			nen.SetActive(true);
			setlanh.SetActive(true);
			setnong.SetActive(false);
			if(MotoState.buyColdWeapon[3]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_coldWeapon == 4){
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip";
				}
				else{
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip-white";
				}
				
			}
			else{
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "7,000";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "140";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text = "Platinum Dragon Sword";
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(83,40,0);
		}
		
		// Hot slots start here: Show5 reads buyHotWeapon[0] and compares state_hotWeapon with 1,
		// so hot slot n has index n+4.
		if(control.name == "Show5" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();	
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 5;
			nen.SetActive(true);
			setlanh.SetActive(false);
			setnong.SetActive(false);
			if(MotoState.buyHotWeapon[0]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_hotWeapon == 1){
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip";
				}
				else{
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip-white";
				}
				
			}
			else{
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "3,000";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "30";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text = "Poor Man Gun";
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(205,113,0);
		}
		
		if(control.name == "Show6" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();	
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 6;
			nen.SetActive(true);
			setlanh.SetActive(false);
			setnong.SetActive(true);
			if(MotoState.buyHotWeapon[1]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_hotWeapon == 2){
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip";
				}
				else{
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip-white";
				}
				
			}
			else{
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "3,000";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "30";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text = "Phoenix Black Gun";
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(200,113,0);
		}
		
		if(control.name == "Show7" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();	
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 7;
			nen.SetActive(true);
			setlanh.SetActive(false);
			setnong.SetActive(true);
			if(MotoState.buyHotWeapon[2]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_hotWeapon == 3){
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip";
				}
				else{
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip-white";
				}
				
			}
			else{
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "6,000";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "80";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text = "Shark Blue Gun";
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(205,113,0);
		}
		
		if(control.name == "Show8" && ShopShowItem.hien){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();	
			ShopShowItem.hien = false;
			item.SetActive(true);
			index = 8;
			nen.SetActive(true);
			setlanh.SetActive(false);
			setnong.SetActive(true);
			if(MotoState.buyHotWeapon[3]){
				muatien.SetActive(false);
				muavang.SetActive(false);
				equip.SetActive(true);
				if(MotoState.state_hotWeapon == 4){
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip";
				}
				else{
					equip.GetComponent<dfSprite>().SpriteName ="nut-equip-white";
				}
				
			}
			else{
				muavang.SetActive(true);
				muatien.SetActive(true);
				GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text = "10,000";
				GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text = "150";
				equip.SetActive(false);
			}
			GameObject.Find("Tenvp").GetComponent<dfLabel>().Text = "Dragon's Breath";
			GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition = new Vector3(205,113,0);
		}
		
		// Close is handled whatever hien holds, so it also runs when no item panel is open.
		if(control.name == "Close"){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			Close();
		}
	}
	
	/// <summary>
	/// Hides the panel backgrounds and sets hien back to true so Show clicks work again.
	/// BuyItemShopButton also calls it before naptien when the player cannot pay.
	/// </summary>
	public void Close(){
		setlanh.SetActive(false);
		setnong.SetActive(false);
		nen.SetActive(false);
		ShopShowItem.hien = true;
		
		// When itemIAB is 0, the large picture matching index is turned off; for example, index 6
		// hides BigGun2. Any index outside 1 to 8 hides nothing.
		if(itemIAB == 0){
		switch(index){
		case 1:
			 GameObject.Find("BigTick").SetActive(false);
			break;
		case 2:
			 GameObject.Find("BigAxe").SetActive(false);
			break;
		case 3:
			 GameObject.Find("BigHerm").SetActive(false);
			break;
		case 4:
			 GameObject.Find("BigSword").SetActive(false);
			break;
		case 5:
			 GameObject.Find("BigGun1").SetActive(false);
			break;
		case 6:
			 GameObject.Find("BigGun2").SetActive(false);
			break;
		case 7:
			 GameObject.Find("BigGun3").SetActive(false);
			break;
		case 8:
			 GameObject.Find("BigGun4").SetActive(false);
			break;
		default : 
			break;
		}	
		}
		
		
	}
}
