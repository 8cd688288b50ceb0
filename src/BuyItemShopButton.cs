/*
 * Handles the shop's buy, equip, top-up and scene buttons through one OnClick that branches on the
 * clicked control's name. Every branch that charges checks that MotoState.gold or MotoState.dola
 * covers the price first. The slot buttons (Muavang, Muatien, Equip) find their item from the
 * parent object's name, such as cold2 or hot3. The panel buttons (MuavangShow, MuatienShow,
 * EquipShow) use ButtonShowShop.index and the price labels ButtonShowShop filled. When funds fall
 * short, naptien records how the top-up layer was opened in ButtonShowShop.itemIAB and raises it
 * above the shop.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuyItemShopButton : MonoBehaviour {
	private static Dictionary<string, int> DolaDictionary;	
	private static Dictionary<string, int> Gold2Dictionary;
	private static Dictionary<string, int> Gold1Dictionary;
	void Start () {
	}
	
	/// <summary>
	/// Rewrites the label every frame, so it follows MotoState.soluongkhien right after a BuyShield
	/// click without an explicit refresh.
	/// </summary>
	void Update () {
		GameObject.Find("Soluongkhien").GetComponent<dfLabel>().Text = "x "+MotoState.soluongkhien;
	}
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent){
		if(control.name == "FreeCoin"){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			// FreeCoin only plays the click and logs a screen name. The instance check lets every
			// branch work when no GoogleAnalytics object exists.
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen ("Tapjoy");
			}
		}
		else if(control.name == "BuyShieldDola"){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			// Each purchase adds one to soluongkhien and costs 5 dola, or 200 gold in the next
			// branch. Nothing here caps the count.
			if(MotoState.dola>=5){
				MotoState.soluongkhien++;
				MotoState.dola-=5;
				if (GoogleAnalytics.instance) {
					GoogleAnalytics.instance.LogScreen ("Buy Shield dola");
				}
			}
			else{
				naptien();
			}
		}
		else if(control.name == "BuyShieldGold"){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			if(MotoState.gold>=200){
				MotoState.soluongkhien++;
				MotoState.gold-=200;
				if (GoogleAnalytics.instance) {
					GoogleAnalytics.instance.LogScreen ("Buy Shield gold");
				}
			}
			else{
				naptien();
			}
		}
		else if(control.name == "BuyNitroDola"){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			// Nitro and blood are one-time flags: buying sets the flag and disables this button so
			// it cannot be bought again. It also marks the parent SelectItemShop as equipped
			// before SetBuy refreshes it.
			if(MotoState.dola>=1){
				MotoState.itemNitro = true;
				this.gameObject.GetComponent<dfButton>().IsEnabled = false;
				MotoState.dola-=1;
				this.transform.parent.GetComponent<SelectItemShop>().equip = true;
				this.transform.parent.GetComponent<SelectItemShop>().SetBuy();
				if (GoogleAnalytics.instance) {
					GoogleAnalytics.instance.LogScreen ("Buy nitro dola");
				}
			}
			else{
				naptien();
			}
		}
		else if(control.name == "BuyNitroGold"){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			if(MotoState.gold>=200){
				MotoState.itemNitro = true;
				this.gameObject.GetComponent<dfButton>().IsEnabled = false;
				MotoState.gold-=200;
				this.transform.parent.GetComponent<SelectItemShop>().equip = true;
				this.transform.parent.GetComponent<SelectItemShop>().SetBuy();
				if (GoogleAnalytics.instance) {
					GoogleAnalytics.instance.LogScreen ("Buy nitro gold");
				}
			}
			else{
				naptien();
			}
		}
		
		else if(control.name == "BuyBloodDola"){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			if(MotoState.dola>=1){
				MotoState.itemBlood = true;
				this.gameObject.GetComponent<dfButton>().IsEnabled = false;
				MotoState.dola-=1;
				this.transform.parent.GetComponent<SelectItemShop>().equip = true;
				this.transform.parent.GetComponent<SelectItemShop>().SetBuy();
				if (GoogleAnalytics.instance) {
					GoogleAnalytics.instance.LogScreen ("Buy Blood dola");
				}
			}
			else{
				naptien();
			}
		}
		else if(control.name == "BuyBloodGold"){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			if(MotoState.gold>=200){
				MotoState.itemBlood = true;
				this.gameObject.GetComponent<dfButton>().IsEnabled = false;
				MotoState.gold-=200;
				this.transform.parent.GetComponent<SelectItemShop>().equip = true;
				this.transform.parent.GetComponent<SelectItemShop>().SetBuy();
				if (GoogleAnalytics.instance) {
					GoogleAnalytics.instance.LogScreen ("Buy Blood Gold");
				}
			}
			else{
				naptien();
			}
		}
		
		else if(control.name == "Muavang"){
			if(ShopShowItem.hien){
				GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
				// The price is keyed on the parent object's name; under hot3, for example, gia is
				// 6000 gold. A name not listed, cold1 and hot1 included, leaves gia at 0, which
				// any balance covers.
				int gia = 0;
				string NameItem = string.Empty;
				switch(this.transform.parent.name){
				case "cold2":
					gia = 1000;
					NameItem = "riu";
					break;
				case "cold3":
					gia = 4000;
					NameItem = "bua";
					break;
				case "cold4":
					gia = 7000;
					NameItem = "kiem";
					break;
				case "hot2":
					gia = 3000;
					NameItem = "sung2";
					break;
				case "hot3":
					gia = 6000;
					NameItem = "sung3";
					break;
				case "hot4":
					gia = 10000;
					NameItem = "sung4";
					break;
				default : 
					break;
				}
				// SetBuy marks the slot bought first, and Equip then makes this slot the only
				// equipped one among its siblings.
				if(MotoState.gold >= gia){
					MotoState.gold -= gia;
					this.transform.parent.GetComponent<SelectItemShop>().SetBuy();	
					Equip();
					if (GoogleAnalytics.instance) {
					GoogleAnalytics.instance.LogScreen ("Buy " + NameItem + " Gold");
				}
				}
				else{
					if(ButtonShowShop.itemIAB == 0 && !ShopShowItem.hien){
						GameObject.Find("Close").GetComponent<ButtonShowShop>().Close();
					}
					naptien();
				}
			}
		}
		else if(control.name == "Muatien"){
			if(ShopShowItem.hien){
				GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
				int gia = 0;
				string NameItem = string.Empty;
				switch(this.transform.parent.name){
				case "cold2":
					gia = 20;
					NameItem = "riu";
					break;
				case "cold3":
					gia = 70;
					NameItem = "bua";
					break;
				case "cold4":
					gia = 140;
					NameItem = "kiem";
					break;
				case "hot2":
					gia = 30;
					NameItem = "sung2";
					break;
				case "hot3":
					gia = 80;
					NameItem = "sung3";
					break;
				case "hot4":
					gia = 150;
					NameItem = "sung4";
					break;
				default : 
					break;
				}
				// Same flow as Muavang with dola prices. The event is logged before Equip here,
				// which does not change the result.
				if (MotoState.dola >= gia){
					MotoState.dola -= gia;
					this.transform.parent.GetComponent<SelectItemShop>().SetBuy();
					if (GoogleAnalytics.instance) {
					GoogleAnalytics.instance.LogScreen ("Buy " + NameItem + " Dola ");
				}
					Equip();
				}
				else {
					if(ButtonShowShop.itemIAB == 0 && !ShopShowItem.hien){
						GameObject.Find("Close").GetComponent<ButtonShowShop>().Close();
					}
					naptien();
				}
			}
		}
		else if(control.name == "MuavangShow"){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			// The price is the label text ButtonShowShop wrote, with commas removed, so "4,000"
			// parses to 4000. int.Parse throws if the text is not a plain integer.
			int gia = int.Parse(GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text.Replace(",", string.Empty));
			if(MotoState.gold >= gia){
				MotoState.gold -= gia;
				// EquipShow updates MotoState before the matching list slot is marked bought and
				// equipped, so both views agree.
				GameObject.Find("View").GetComponent<SelectItemShop>().SetBuy();
				EquipShow();
				// Index 1 to 4 maps to the objects cold1 to cold4, and 5 to 8 to hot1 to hot4;
				// index 7, for example, gives hot3.
				if(ButtonShowShop.index <= 4){
					GameObject.Find("cold"+ButtonShowShop.index).GetComponent<SelectItemShop>().SetBuy();
					string nameP = "cold" + ButtonShowShop.index;
					// Walks all siblings so only the named slot shows as equipped. Every child
					// under that parent must carry a SelectItemShop, or the call throws.
					foreach (Transform child in GameObject.Find("cold"+ButtonShowShop.index).transform.parent) {
							if(child.name == nameP){
								child.GetComponent<SelectItemShop>().SetEquip(true);
							}
							else{
								child.GetComponent<SelectItemShop>().SetEquip(false);	
							}
					}
					if (GoogleAnalytics.instance) {
					GoogleAnalytics.instance.LogScreen ("Buy " + nameP + " Gold");
				}
				}
				else{
					GameObject.Find("hot"+(ButtonShowShop.index-4)).GetComponent<SelectItemShop>().SetBuy();
					string nameP = "hot" + (ButtonShowShop.index-4);
					foreach (Transform child in GameObject.Find("hot"+(ButtonShowShop.index-4)).transform.parent) {
							if(child.name == nameP){
								child.GetComponent<SelectItemShop>().SetEquip(true);
							}
							else{
								child.GetComponent<SelectItemShop>().SetEquip(false);	
							}
					}
					if (GoogleAnalytics.instance) {
					GoogleAnalytics.instance.LogScreen ("Buy " + nameP + " Gold");
				}
				}
			}
			else{
				// Close runs first and sets hien back to true, so the naptien call that follows
				// records itemIAB as 1.
				GameObject.Find("Close").GetComponent<ButtonShowShop>().Close();
				naptien();
			}
		}
		else if(control.name == "MuatienShow"){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();	
			// Same as MuavangShow, but it reads GiatienShow and charges dola.
			int gia = int.Parse(GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text.Replace(",", string.Empty));
			if (MotoState.dola >= gia){
				MotoState.dola -= gia;
				GameObject.Find("View").GetComponent<SelectItemShop>().SetBuy();
				EquipShow();
				if(ButtonShowShop.index <= 4){
					GameObject.Find("cold"+ButtonShowShop.index).GetComponent<SelectItemShop>().SetBuy();
					string nameP = "cold" + ButtonShowShop.index;
					foreach (Transform child in GameObject.Find("cold"+ButtonShowShop.index).transform.parent) {
							if(child.name == nameP){
								child.GetComponent<SelectItemShop>().SetEquip(true);
							}
							else{
								child.GetComponent<SelectItemShop>().SetEquip(false);	
							}
					}
					if (GoogleAnalytics.instance) {
					GoogleAnalytics.instance.LogScreen ("Buy " + nameP + " Dola");
				}
				}
				else{
					GameObject.Find("hot"+(ButtonShowShop.index-4)).GetComponent<SelectItemShop>().SetBuy();
					string nameP = "hot" + (ButtonShowShop.index-4);
					foreach (Transform child in GameObject.Find("hot"+(ButtonShowShop.index-4)).transform.parent) {
							if(child.name == nameP){
								child.GetComponent<SelectItemShop>().SetEquip(true);
							}
							else{
								child.GetComponent<SelectItemShop>().SetEquip(false);	
							}
					}
					if (GoogleAnalytics.instance) {
					GoogleAnalytics.instance.LogScreen ("Buy " + nameP + " Dola");
				}
				}
			}
			else{
				GameObject.Find("Close").GetComponent<ButtonShowShop>().Close();
				naptien();
			}
		}
		else if(control.name == "EquipShow"){
			// Equips an item already bought from the panel without charging, using the same
			// index-to-slot mapping as the buy branches.
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			EquipShow();
				if(ButtonShowShop.index <= 4){
					string nameP = "cold" + ButtonShowShop.index;
					foreach (Transform child in GameObject.Find("cold"+ButtonShowShop.index).transform.parent) {
							if(child.name == nameP){
								child.GetComponent<SelectItemShop>().SetEquip(true);
							}
							else{
								child.GetComponent<SelectItemShop>().SetEquip(false);	
							}
					}
				}
				else{	
					string nameP = "hot" + (ButtonShowShop.index-4);
					foreach (Transform child in GameObject.Find("hot"+(ButtonShowShop.index-4)).transform.parent) {
							if(child.name == nameP){
								child.GetComponent<SelectItemShop>().SetEquip(true);
							}
							else{
								child.GetComponent<SelectItemShop>().SetEquip(false);	
							}
					}	
				}
		}
		else if(control.name == "Equip"){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			Equip();
		}
		else if(control.name == "Bt_naptien"){
			// If an item panel is open while itemIAB is 0, Close runs first and sets hien to true,
			// so itemIAB ends up 1. It becomes 2 only when a panel is still open at that point.
			// hien is then cleared so Show clicks stay blocked.
			GameObject.Find("Back").GetComponent<BackScrip>().state=1;
			if(ButtonShowShop.itemIAB == 0 && !ShopShowItem.hien){
				GameObject.Find("Close").GetComponent<ButtonShowShop>().Close();
			}
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			if(ShopShowItem.hien){
				ButtonShowShop.itemIAB = 1;
			}
			else{
				ButtonShowShop.itemIAB = 2;
			}
			ShopShowItem.hien = false;
			// ItemIAB gets the higher ZOrder, so it draws above nen.
			GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 8;
			GameObject.Find("ItemIAB").GetComponent<dfPanel>().ZOrder = 9;
		}
		
		else if(control.name == "Bt_go"){
			// All three scene buttons save with SaveInfo(2) before changing level. Bt_go and
			// Bt_back both load Loading and differ only in the MotoState.NameScreen they set.
			LoadInfo.SaveInfo(2);
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			MotoState.NameScreen = "gameplay";
			Application.LoadLevel("Loading");
		}
		
		else if(control.name == "Bt_back"){
			LoadInfo.SaveInfo(2);
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			MotoState.NameScreen = "ShowR";
			Application.LoadLevel("Loading");
		}
		
			else if(control.name == "Bt_achievement"){
			LoadInfo.SaveInfo(2);
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			MotoState.check_achievement_view = 3;
			Application.LoadLevel("Achievement");
		}
	}
	/// <summary>
	/// Maps the parent name cold1 to cold4 or hot1 to hot4 onto state_coldWeapon or state_hotWeapon
	/// 1 to 4. It then marks only that parent as equipped among the children of its own parent. Any
	/// other name leaves the state values unchanged but still runs the sibling loop.
	/// </summary>
	private void Equip(){
		switch(this.transform.parent.name){
				case "cold1":
					MotoState.state_coldWeapon = 1;
					break;
				case "cold2":
					MotoState.state_coldWeapon = 2;	
					break;
				case "cold3":
					MotoState.state_coldWeapon = 3;
					
					break;
				case "cold4":
					MotoState.state_coldWeapon = 4;
					break;
				case "hot1":
					MotoState.state_hotWeapon = 1;	
					break;
				case "hot2":
					MotoState.state_hotWeapon = 2;
					break;
				case "hot3":
					MotoState.state_hotWeapon = 3;	
					break;
				case "hot4":
					MotoState.state_hotWeapon = 4;
					break;
				default : 
					break;
				}
				string nameP = this.transform.parent.name;
				foreach (Transform child in this.transform.parent.parent) {
							if(child.name == nameP){
								child.GetComponent<SelectItemShop>().SetEquip(true);
							}
							else{
								child.GetComponent<SelectItemShop>().SetEquip(false);	
							}
					}	
	}
	/// <summary>
	/// Records the item at ButtonShowShop.index as bought and in use. Index 3 sets buyColdWeapon[2]
	/// and state_coldWeapon 3; index 6 sets buyHotWeapon[1] and state_hotWeapon 2. Index must be 1
	/// to 8 or the array access goes out of range.
	/// </summary>
	private void EquipShow(){
		if(ButtonShowShop.index<=4){
			MotoState.buyColdWeapon[ButtonShowShop.index-1] = true;
			MotoState.state_coldWeapon = ButtonShowShop.index;
		}
		else{
			MotoState.buyHotWeapon[ButtonShowShop.index-5] = true;
			MotoState.state_hotWeapon = ButtonShowShop.index-4;
		}
		GameObject.Find("EquipShow").GetComponent<dfSprite>().SpriteName ="nut-equip";
	}
	
	private void BuyGold(){
		
	}
	/// <summary>
	/// Opens the top-up layer. With no item panel open, itemIAB becomes 1. With one open, itemIAB
	/// becomes 2 and the large picture for ButtonShowShop.index is hidden here, since Close skips
	/// that step while itemIAB is nonzero.
	/// </summary>
	private void naptien(){
		GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
		if(ShopShowItem.hien){
				ButtonShowShop.itemIAB = 1;
			}
			else{
				ButtonShowShop.itemIAB = 2;
				switch(ButtonShowShop.index){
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
			// hien stays false while the layer is up, which blocks Show clicks and the slot
			// Muavang and Muatien buttons.
			ShopShowItem.hien = false;
			GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 8;
			GameObject.Find("ItemIAB").GetComponent<dfPanel>().ZOrder = 9;
	}
}
