/*
 * Wires one room's clickable scene objects and its two close-up layouts to puzzle actions, and
 * redraws them from global progress flags. Initialize must run first: it caches the child objects
 * of the room and of both detail layouts into three dictionaries keyed by name, and every later
 * handler indexes those dictionaries. Clicking the table or the stove opens a detail layout.
 * Clicks inside a layout check Globals.selectedItem and Globals.flags, then set flags, add or
 * remove inventory items, play sounds and start scripted events. After each state change,
 * ChangeImagesByFlag works out which variant of each object is shown from the flags, so visuals
 * follow the flags instead of being toggled directly.
 */
using UnityEngine;
using System.Collections.Generic;
using static com.webclap.unityLibraries.LS;

public class Room2 : MonoBehaviour {

	/// <summary>
	/// Close-up layouts, taken from Control.subLayouts in Initialize; they stay null until
	/// Initialize has run, so OnChangeRoom and the handlers depend on it.
	/// </summary>
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	/// <summary>
	/// These empty dictionaries are replaced wholesale by Initialize; any name lookup made before
	/// then finds no key and throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();

	//初期化処理
	public static void Initialize(){
		// The sub-layouts named here, and "Room2", must already be registered in
		// Control.subLayouts when Initialize is called.
		detailLayout1 = Control.subLayouts ["Room2Detail1"];
		detailLayout2 = Control.subLayouts ["Room2Detail2"];

		//GameObjectの名前からゲームオブジェクトを取得する
		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts["Room2"]);
		// Each dictionary maps a child object's name to the object, and every registration below
		// looks up a child by that name, so renaming an object in the scene breaks its lookup.
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject (detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject (detailLayout2);

		//ヒントコイン2
		ClickEvent.SetOnClickEvent (GO_detail1 ["hint_coin2"], delegate(){
			// The first callback records the coin through HintCoin2Get and the second shows the
			// TitlePop layout; HintPop.UPCoin decides which of the two runs.
			HintPop.UPCoin (HintPop.coinGet, delegate {
				HintCoin2Get();
			}, delegate {
				Control.subLayouts["TitlePop"].SetActive(true);
			});
			
		},
		UIButtonMessage.Trigger.OnClick);

		//ヒントコイン3
		ClickEvent.SetOnClickEvent (GO_detail1 ["hint_coin3"], delegate(){
			HintPop.UPCoin (HintPop.coinGet, delegate {
				HintCoin3Get();
			}, delegate {
				Control.subLayouts["TitlePop"].SetActive(true);
			});
			
		},
		                            UIButtonMessage.Trigger.OnClick);

		//ヒントコイン4
		ClickEvent.SetOnClickEvent (GO_detail2 ["hint_coin4"], delegate(){
			HintPop.UPCoin (HintPop.coinGet, delegate {
				HintCoin4Get();
			}, delegate {
				Control.subLayouts["TitlePop"].SetActive(true);
			});
			
		},
		                            UIButtonMessage.Trigger.OnClick);
		//***************************************ここから背景アイテム一連*****************************
		//テーブル
		ClickEvent.SetOnClickEvent (GO ["room2_table"], delegate(){
			// The percentage display is hidden and the arrows are switched to detail mode before
			// the table close-up becomes active.
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout1.SetActive(true);
		},
		                            UIButtonMessage.Trigger.OnClick);


		//スプーンを取る
		ClickEvent.SetOnClickEvent (GO_detail1 ["room2detail1_table_spoon"], delegate(){
			OnClickDetail_SpoonGet();
		}, 
		                            UIButtonMessage.Trigger.OnClick);
		//羽ペンを取る
		ClickEvent.SetOnClickEvent (GO_detail1 ["room2detail1_table_feather"], delegate(){
			OnClickDetail_FeatherGet();
		},
		                            UIButtonMessage.Trigger.OnClick);

		//メモにインクを使いたい
		ClickEvent.SetOnClickEvent (GO_detail1 ["room2detail1_table_memo1"], delegate(){
			OnClickDetail_InkUse();
		},
		                            UIButtonMessage.Trigger.OnClick);

		//ランプに油を使いたい
		ClickEvent.SetOnClickEvent (GO_detail1["room2detail1_lamp1"], delegate(){
			OnClickDetail_OilUse();
		}, UIButtonMessage.Trigger.OnClick);

		//***************************************ここから背景アイテム一連*****************************
		//コンロ
		ClickEvent.SetOnClickEvent (GO ["room2_stove"], delegate(){
			// Same opening sequence as for the table, but for the stove close-up in detailLayout2.
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout2.SetActive(true);
		},
		                            UIButtonMessage.Trigger.OnClick);

		//鍋に食材を入れる
		ClickEvent.SetOnClickEvent (GO_detail2 ["room2detail2_pot_lid1"], delegate(){
			OnClickDetail_FoodUse();
		},
		                            UIButtonMessage.Trigger.OnClick);

		//鍋に香草を入れる
		ClickEvent.SetOnClickEvent (GO_detail2 ["room2detail2_pot_lid2"], delegate(){
			OnClickDetail_SpicesUse();
		},
		                            UIButtonMessage.Trigger.OnClick);

	}

	//フロアが戻ってきたときの処理
	public static void OnChangeRoom(){
		// Both close-ups are closed on re-entry, so the room is shown from its overview; then the
		// arrows are set and every image is rebuilt from the flags.
		detailLayout1.SetActive (false);
		detailLayout2.SetActive (false);
		GameScript.SetRoomLeftOnlyModeArrow();
		ChangeImagesByFlag ();
	}

	//毎フレーム動く処理
	void Loop(){
	}

	//フラグによって背景画像を切り替える
	public static void ChangeImagesByFlag(){

		//ヒントコイン
		if (!(Globals.coinFlags ["hintCoin2Get"])) {
			// An uncollected coin is placed at its pickup spot in the layout; a collected one is
			// moved to (1500, 0, 0), away from that spot.
			GO_detail1["hint_coin2"].transform.localPosition = new Vector3(155, 310, 0);
		} else {
			GO_detail1["hint_coin2"].transform.localPosition = new Vector3(1500, 0, 0);
		}
		if (!(Globals.coinFlags ["hintCoin3Get"])) {
			GO_detail1["hint_coin3"].transform.localPosition = new Vector3(230, -240, 0);
		} else {
			GO_detail1["hint_coin3"].transform.localPosition = new Vector3(1500, 0, 0);
		}
		if (!(Globals.coinFlags ["hintCoin4Get"])) {
			GO_detail2["hint_coin4"].transform.localPosition = new Vector3(-202, -220, 0);
		} else {
			GO_detail2["hint_coin4"].transform.localPosition = new Vector3(1500, 0, 0);
		}
		
		//優先度がついているもの*********************************************//

		//テーブル上

		//スプーン
		if (!(Globals.flags ["item1Get"])) {
			// The room view and the table close-up each hold their own copy of the spoon, feather,
			// memo, lamp and pot images, so each flag is checked twice; updating only one copy
			// would leave the two views out of step.
			GameScript.ObjectMoveIn(GO ["room2_table_spoon"]);
			
		} else {
			GameScript.ObjectMoveOut(GO ["room2_table_spoon"]);
		}

		//羽ペン
		if (!(Globals.flags ["item2Get"])) {
			GameScript.ObjectMoveIn(GO ["room2_table_feather"]);
			
		} else {
			GameScript.ObjectMoveOut(GO ["room2_table_feather"]);
		}

		//パン
		GameScript.ObjectMoveIn(GO["room2_table_bread"]);
		
		//皿
		GameScript.ObjectMoveIn(GO["room2_table_dish"]);

		//メモ
		if (!(Globals.flags ["item4Get"])) {
			// The blank memo (memo1) shows until item4Get is set; after that, the written memo
			// (memo2) replaces it.
			GameScript.ObjectMoveIn(GO["room2_table_memo1"]);
			GameScript.ObjectMoveOut(GO["room2_table_memo2"]);
		} else {
			GameScript.ObjectMoveOut(GO["room2_table_memo1"]);
			GameScript.ObjectMoveIn(GO["room2_table_memo2"]);
		}

		//ランプ1
		if (!(Globals.flags ["item12Use_Lamp"])) {
			// The lamp has three states. With item12Use_Lamp unset, lamp1 shows; with it set but
			// item17Get unset, lamp2 shows; with both set, neither shows. OnClickDetail_OilUse
			// sets both flags together, so that path leads straight to the third state.
			GameScript.ObjectMoveIn(GO["room2_lamp1"]);
			GameScript.ObjectMoveOut(GO["room2_lamp2"]);
		} else if(!(Globals.flags["item17Get"])){
			GameScript.ObjectMoveOut(GO["room2_lamp1"]);
			GameScript.ObjectMoveIn(GO["room2_lamp2"]);
		} else{
			GameScript.ObjectMoveOut(GO["room2_lamp1"]);
			GameScript.ObjectMoveOut(GO["room2_lamp2"]);
		}

		//鍋
		if (!(Globals.flags ["item16Use"])) {
			// The pot has three stages. Before item16Use, pot1 shows; after item16Use but before
			// item19Use, pot2 shows; after both, pot3 shows. item19Use is set by the "flag
			// item19Use true" command in OnClickDetail_SpicesUse's script.
			GameScript.ObjectMoveIn(GO["room2_pot1"]);
			GameScript.ObjectMoveOut(GO["room2_pot2"]);
			GameScript.ObjectMoveOut(GO["room2_pot3"]);
		} else {
			GameScript.ObjectMoveOut(GO["room2_pot1"]);
			if (!(Globals.flags["item19Use"])) {
				GameScript.ObjectMoveIn(GO["room2_pot2"]);
				GameScript.ObjectMoveOut(GO["room2_pot3"]);
			} else {
				GameScript.ObjectMoveOut(GO["room2_pot2"]);
				GameScript.ObjectMoveIn(GO["room2_pot3"]);
			}
		}

		//テーブル上

		//スプーン
		if (!(Globals.flags ["item1Get"])) {
			GameScript.ObjectMoveIn(GO_detail1 ["room2detail1_table_spoon"]);
			
		} else {
			GameScript.ObjectMoveOut(GO_detail1 ["room2detail1_table_spoon"]);
		}
		
		//羽ペン
		if (!(Globals.flags ["item2Get"])) {
			GameScript.ObjectMoveIn(GO_detail1 ["room2detail1_table_feather"]);
			
		} else {
			GameScript.ObjectMoveOut(GO_detail1 ["room2detail1_table_feather"]);
		}

		//メモ
		if (!(Globals.flags ["item4Get"])) {
			GameScript.ObjectMoveIn(GO_detail1 ["room2detail1_table_memo1"]);
			GameScript.ObjectMoveOut(GO_detail1 ["room2detail1_table_memo2"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail1 ["room2detail1_table_memo1"]);
			GameScript.ObjectMoveIn(GO_detail1 ["room2detail1_table_memo2"]);
		}

		//パン
		GameScript.ObjectMoveIn(GO_detail1["room2detail1_table_bread"]);
		
		//皿
		GameScript.ObjectMoveIn(GO_detail1 ["room2detail1_table_dish"]);

		//ランプ1
		if (!(Globals.flags ["item12Use_Lamp"])) {
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_lamp1"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lamp2"]);
		} else if(!(Globals.flags["item17Get"])){
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lamp1"]);
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_lamp2"]);
		} else{
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lamp1"]);
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_lamp2"]);
		}

		//鍋
		if (!(Globals.flags ["item16Use"])) {
			// In the close-up, lid1 shows until food is added; then lid2 shows, with steam1 until
			// the herbs go in and steam2 after. OnClickDetail_FoodUse is bound to lid1, so once
			// lid1 is moved out it no longer sits where the player clicked.
			GameScript.ObjectMoveIn(GO_detail2["room2detail2_pot_lid1"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_pot_lid2"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_pot_steam1"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_pot_steam2"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_pot_lid1"]);
			GameScript.ObjectMoveIn(GO_detail2["room2detail2_pot_lid2"]);
			if (!(Globals.flags["item19Use"])) {
				GameScript.ObjectMoveIn(GO_detail2["room2detail2_pot_steam1"]);
				GameScript.ObjectMoveOut(GO_detail2["room2detail2_pot_steam2"]);
			} else {
				GameScript.ObjectMoveOut(GO_detail2["room2detail2_pot_steam1"]);
				GameScript.ObjectMoveIn(GO_detail2["room2detail2_pot_steam2"]);
			}
		}
	}

	//ヒントコインを取った時の処理
	public static void HintCoin2Get() {
		// The three coin handlers differ only in their flag key and analytics label. Each sets the
		// flag, raises the shared coin count by one, shows the ItemGet popup with the coin sprite,
		// plays a sound, starts a message event, then redraws so the coin leaves its spot.
		Globals.coinFlags["hintCoin2Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin", 1, 1f);
		GameScript.StartEventMode(new string[]{"textonly ヒントコインを入手しました@"});
		ChangeImagesByFlag();
		// Sends an analytics event with category "director", action "coin" and the coin number as
		// its label.
		webclapUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "2");
	}

	//ヒントコインを取った時の処理
	public static void HintCoin3Get() {
		Globals.coinFlags["hintCoin3Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin", 1, 1f);
		GameScript.StartEventMode(new string[]{"textonly ヒントコインを入手しました@"});
		ChangeImagesByFlag();
		webclapUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "3");
	}

	//ヒントコインを取った時の処理
	public static void HintCoin4Get() {
		Globals.coinFlags["hintCoin4Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin", 1, 1f);
		GameScript.StartEventMode(new string[]{"textonly ヒントコインを入手しました@"});
		ChangeImagesByFlag();
		webclapUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "4");
	}

	//スプーンを取得したときのダイアログなど
	public static void OnClickDetail_SpoonGet(){
		// When the itemAll flag is set, only the full-inventory message is shown, and no flag or
		// item changes.
		if (!(Globals.flags["itemAll"])) {
			GameScript.GetItem (1);
			Globals.flags["item1Get"] = true;
			ChangeImagesByFlag ();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_1");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1f);
			// The event script ends with "changeimagesbyflag()", so the images are redrawn again
			// after the dialogue as well as by the direct call above.
			GameScript.StartEventMode (new string[]{"text スプーンか…使えそうね@ charlotte_ikari", "changeimagesbyflag()"});
			// Progress grows by GameScript.smallParcent per step, and ParcentageImage refreshes
			// its display.
			Globals.count ["parcentage"] += GameScript.smallParcent;
			GameScript.ParcentageImage();
		} else {
			GameScript.StartEventMode (new string[]{
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"});
		}
	}

	//羽ペンを取得したときのダイアログなど
	public static void OnClickDetail_FeatherGet(){
		if (!(Globals.flags["itemAll"])) {
			GameScript.GetItem (2);
			Globals.flags["item2Get"] = true;
			ChangeImagesByFlag ();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_2");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1f);
			GameScript.StartEventMode (new string[]{"text インクさえあれば…@ charlotte_hajirai", "changeimagesbyflag()"});
			Globals.count ["parcentage"] += GameScript.smallParcent;
			GameScript.ParcentageImage();
		} else {
			GameScript.StartEventMode (new string[]{
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"});
		}

	}

	//メモにインクを使う場合のダイアログなど
	public static void OnClickDetail_InkUse(){
		// With item 3 selected, the memo becomes item 4, if there is room. With item 2 selected,
		// the player gets a hint that ink is needed. Any other selection, including none, gets
		// only a description of the memo.
		if (Globals.selectedItem == 3) {
			if (!(Globals.flags["itemAll"])) {
				Globals.flags["item3Use"] = true;
				GameScript.GetItem (4);
				Globals.flags["item4Get"] = true;
				ChangeImagesByFlag ();
				ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_4");
				Control.subLayouts["ItemGet"].SetActive(true);
				Sound.PlaySE("Sound/item_get", 1, 1f);
				GameScript.StartEventMode (new string[]{"text これでカンペの完成♪@ charlotte_warai", 
					"text 本当に世話がかかるんだから@ charlotte_niga","changeimagesbyflag()"});
				Globals.count ["parcentage"] += GameScript.smallParcent;
				GameScript.ParcentageImage();
			} else {
				GameScript.StartEventMode (new string[]{"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"});
			}
		} else if (Globals.selectedItem == 2) {
			GameScript.StartEventMode (new string[]{"text インクがないと書けないわ@ charlotte_komari"});
		} else {
			GameScript.StartEventMode (new string[]{"text メモ用紙ですね@ charlotte_hohoemi"});
		}
	}

	//鍋に食材を使う場合のダイアログなど
	public static void OnClickDetail_FoodUse(){
		// Only item 16 is accepted, and it is removed with LostItem. Selecting item 19 here gets
		// an order hint. Otherwise the message depends on storyEvent3: before it, the soup is not
		// needed yet; after it, the player is pointed to the next step.
		if (Globals.selectedItem == 16) {
			GameScript.LostItem (16);
			Globals.flags["item16Use"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE("Sound/water_drop", 1, 1f);
			GameScript.StartEventMode (new string[]{"text 美味しいスープを作りましょっ♪@ charlotte_warai"});
			Globals.count ["parcentage"] += GameScript.smallParcent;
			GameScript.ParcentageImage();
		} else if (Globals.selectedItem == 19) {
			GameScript.StartEventMode (new string[]{"text まずは食材を煮込まなきゃ！@ charlotte_ikari"});
		} else if(!Globals.flags["storyEvent3"]){
			GameScript.StartEventMode (new string[]{"text まだスープは必要なさそうね@ charlotte_hohoemi"});
		} else {
			GameScript.StartEventMode (new string[]{"text そろそろスープを完成させなきゃね\nトマトスープは煮込んだから後は…@ charlotte_ikari"});
			
		}
	}
	
	//ランプに油を使う場合のダイアログなど
	public static void OnClickDetail_OilUse(){
		// Item 12 is removed only if item12Use_Lever is already set, so the one item serves both
		// the lever and the lamp. If the lever is used first, the lamp use removes the item; if
		// the lamp is used first, the item stays for the lever.
		if(Globals.selectedItem == 12){
			if (!(Globals.flags["itemAll"])) {
				if (Globals.flags ["item12Use_Lever"]) {
					GameScript.LostItem (12);
				}
				// Setting item12Use_Lamp and item17Get together sends ChangeImagesByFlag to its
				// last lamp branch, so both lamp images are hidden.
				Globals.flags["item12Use_Lamp"] = true;
				GameScript.GetItem (17);
				Globals.flags["item17Get"] = true;
				ChangeImagesByFlag ();
				ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_17");
				Control.subLayouts["ItemGet"].SetActive(true);
				Sound.PlaySE("Sound/item_get", 1, 1f);
				GameScript.StartEventMode (new string[]{"text これで使えます♪@ charlotte_warai", "changeimagesbyflag()"});
				Globals.count ["parcentage"] += GameScript.smallParcent;
				GameScript.ParcentageImage();
			} else {
				GameScript.StartEventMode (new string[]{
					"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"});
			}
		} else {
			GameScript.StartEventMode(new string[]{"text このランプ、油が入ってないわ@ charlotte_komari"});
		}
	}

	//鍋に香草を使う場合のダイアログなど
	public static void OnClickDetail_SpicesUse(){
		if(Globals.selectedItem == 19){

			// The stage, area and room are set whenever item 19 is used here, whether or not
			// storyEvent5 has already happened.
			Globals.nowStage = 3;
			Globals.nowArea = 2;
			Globals.nowRoom = 3;
			// The finishing script runs only once, because it sets storyEvent5 itself. It sets
			// item19Use and removes item 19 through script commands, not direct calls. It then
			// turns off moveButtonOn and ends with texture, layout and blackout commands.
			if(!(Globals.flags["storyEvent5"])){
				GameScript.StartEventMode(new string[] {
					"flag item19Use true", "itemlost 19", "changeimagesbyflag()", "voice 31", 
					"textbig おばあちゃんの大好物、七面鳥のスープ完成～♪@ charlotte_warai", 
					"voice 32", "textbig さあ、これを持って行くわよ！@ charlotte_ikari"
						,"flag storyEvent5 true", "flag moveButtonOn false",
					"changeimagesbyflag()", "changetexture()", "setactiveroomlayout()", "blackout()"
				});
			}
			// The stove close-up is closed, and the "clear" analytics event is sent, on every use
			// of item 19, including repeats after storyEvent5.
			detailLayout2.SetActive(false);
			webclapUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "10");
		} else if(!(Globals.flags["storyEvent5"])){
			// Without item 19, the reply depends on storyEvent5: before it the soup is still
			// missing something; after it the soup is no longer needed.
			GameScript.StartEventMode(new string[]{"text まだ一味たりないなぁ…@ charlotte_hajirai"});
		} else{
			GameScript.StartEventMode(new string[]{"text もうスープは必要なさそうね@ charlotte_hohoemi"});
		}
	}
}
