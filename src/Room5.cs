/*
 * Drives one room of an escape-game scene: it looks up the room's main layout and its four
 * close-up (detail) layouts, and wires click handlers onto their child objects. Each handler
 * checks the selected item or the free-slot flag, then updates `Globals` flags, the inventory and
 * the progress percentage, and calls `ChangeImagesByFlag` to redraw. `ChangeImagesByFlag` derives
 * every object's placement from those flags alone, so the flags are the single source of room
 * state. A four-digit panel puzzle keeps its digits in the static `panel` array. `Initialize` must
 * run before `OnChangeRoom` or any handler, since all of them read the static fields it fills.
 */
using UnityEngine;
using System.Collections.Generic;
using static com.webclap.unityLibraries.LS;

/// <summary>
/// Every member is static, so there is one copy of the room state per process, shared by every
/// caller regardless of component instances.
/// </summary>
public class Room5 : MonoBehaviour
{
    /// <summary>
    /// Null until `Initialize` copies them from `Control.subLayouts`; `OnChangeRoom` hides all
    /// four, and click handlers show one at a time.
    /// </summary>
    public static GameObject detailLayout1;
    public static GameObject detailLayout2;
    public static GameObject detailLayout3;
    public static GameObject detailLayout4;

	/// <summary>
	/// Keyed by child object name under the "Room5" layout; `Initialize` replaces this empty
	/// dictionary with the looked-up one.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>(); //オブジェクト情報

    /// <summary>
    /// Same kind of name-to-object maps, one for each of `detailLayout1` to `detailLayout4` in
    /// order.
    /// </summary>
    public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>(); //オブジェクト情報
    public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>(); //オブジェクト情報
    public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>(); //オブジェクト情報
    public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>(); //オブジェクト情報

    /// <summary>
    /// Every lookup here uses the dictionary indexer, so a missing layout or child name throws
    /// `KeyNotFoundException` and stops the remaining handler registration.
    /// </summary>
    public static void Initialize() {
        detailLayout1 = Control.subLayouts["Room5Detail1"];
        detailLayout2 = Control.subLayouts["Room5Detail2"];
        detailLayout3 = Control.subLayouts["Room5Detail3"];
        detailLayout4 = Control.subLayouts["Room5Detail4"];

		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts ["Room5"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject (detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject (detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject (detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject (detailLayout4);
		//display info-----------
		ClickEvent.SetOnClickEvent(GO["hint_coin8"], ()=>{
			HintPop.UPCoin(HintPop.coinGet,()=>{
				HintCoin8Get();
			},()=>{
				Control.subLayouts["TitlePop"].SetActive(true);
			});
		});
		//action point------------
		ClickEvent.SetOnClickEvent(GO["room5_shelf1"], ()=>{OnClick_Key11Use();});
		ClickEvent.SetOnClickEvent(GO["room5_door1"], ()=>{OnClick_HandleUse();});
		ClickEvent.SetOnClickEvent(GO["room5_door3"], ()=>{OnClick_Escape();});
		// The key "room5_window1" or "room5_window2" is built while the loop runs, and the lambda
		// body never reads `i`, so no per-iteration copy is needed here, unlike the number loop
		// below.
		for(int i = 1 ; i <= 2 ; i++ )
		{
			ClickEvent.SetOnClickEvent(GO["room5_window"+i], ()=>{
				// Same four-step open sequence as the other detail views: set the flag, hide the
				// percentage image, switch to detail-mode arrows, then show the layout.
				Globals.flags["parcentageImageOff"] = true;
				GameScript.ParcentageImageOff();
				GameScript.SetDetailModeArrow();
				detailLayout1.SetActive(true);
			});
		}
		ClickEvent.SetOnClickEvent(GO_detail1["room5detail1_seam1"], ()=>{OnClickDetail_ScissorsUse();});
		ClickEvent.SetOnClickEvent(GO_detail1["room5detail1_seam2"], ()=>{OnClickDetail_WoodBlockGet();});
		ClickEvent.SetOnClickEvent(GO_detail1["room5detail1_curtain"], ()=>{OnClickDetail_DriverUse_Curtain();});

		ClickEvent.SetOnClickEvent(GO["room5_shelf2"], ()=>{
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout2.SetActive(true);
			Sound.PlaySE("Sound/small_door",1,1.0f);
		});
		ClickEvent.SetOnClickEvent(GO_detail2["room5detail2_oil"], ()=>{OnClickDetail_OilGet();});

		// Boxes 1 to 3 are successive stages of one object and all open detail 3; box 4, the
		// solved stage, opens detail 4 instead.
		for(int i = 1 ; i <= 3 ; i++ )
		{
			ClickEvent.SetOnClickEvent(GO["room5_quest_box"+i], ()=>{
				Globals.flags["parcentageImageOff"] = true;
				GameScript.ParcentageImageOff();
				GameScript.SetDetailModeArrow();
				detailLayout3.SetActive(true);
			});
		}
		ClickEvent.SetOnClickEvent(GO_detail3["room5detail3_screw_hole"], ()=>{OnClickDetail_ScrewUse();});
		ClickEvent.SetOnClickEvent(GO_detail3["room5detail3_screw1"], ()=>{OnClickDetail_ScrewTurn();});
		for(int i = 1 ; i <= 4 ; i++ )
		{
			// C# shares one `for` variable across iterations, so a lambda capturing `i` would see
			// 5 after the loop and write `panel[5]`, past the end of the five-element array;
			// `i_copy` pins each handler to 1, 2, 3 or 4.
			int i_copy=i;
			ClickEvent.SetOnClickEvent(GO_detail3["number"+i_copy], ()=>{
				// Once the puzzle is solved, digit clicks and the OK button do nothing, so the
				// shown answer cannot be changed.
				if(!Globals.flags["R5_PanelQuestClear"]){
					R5_PanelQuestClickPanel(i_copy);
				}
			});
		}
		ClickEvent.SetOnClickEvent(GO_detail3["room5detail3_button_ok"], ()=>{
			if(!Globals.flags["R5_PanelQuestClear"]){
				R5_PanelQuestClearJudge();
			}
		});

		ClickEvent.SetOnClickEvent(GO["room5_quest_box4"], ()=>{
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout4.SetActive(true);
			Sound.PlaySE("Sound/small_door",1,1.0f);
		});
		// `answer_after` is moved in only after the puzzle is cleared, and it switches straight
		// from detail 3 to detail 4.
		ClickEvent.SetOnClickEvent(GO_detail3["answer_after"], ()=>{
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout3.SetActive(false);
			detailLayout4.SetActive(true);
			Sound.PlaySE("Sound/small_door",1,1.0f);
		});
		ClickEvent.SetOnClickEvent(GO_detail4["room5detail4_bottle11"], ()=>{OnClickDetail_BottleOpen1();});
		ClickEvent.SetOnClickEvent(GO_detail4["room5detail4_bottle21"], ()=>{OnClickDetail_BottleOpen2();});
		ClickEvent.SetOnClickEvent(GO_detail4["room5detail4_bottle31"], ()=>{OnClickDetail_BottleOpen3();});
		// The ear is shown even while bottle 1 is closed, so the first click opens the bottle and
		// only a later click picks up item 7.
		ClickEvent.SetOnClickEvent(GO_detail4["room5detail4_bottle1_ear"], ()=>{
			if(!Globals.flags["bottleOpen1"])
			{
				OnClickDetail_BottleOpen1();
			}else{
				OnClickDetail_WolfEarGet();
			}
		});
		ClickEvent.SetOnClickEvent(GO_detail4["room5detail4_bottle3_button"], ()=>{OnClickDetail_ButtonGet();});
		ClickEvent.SetOnClickEvent(GO["room5_bookshelf"], ()=>{
			GameScript.StartEventMode(new []{
				"text 読書もいいけど、やっぱり運動の方が好きだな♪@ charlotte_hohoemi", 
			});
		});
    }
    /// <summary>
    /// Called on entering the room: closes all close-ups, resets the panel digits (to zeros, or to
    /// the answer if solved), then redraws from flags.
    /// </summary>
    public static void OnChangeRoom(){
    	detailLayout1.SetActive(false);
    	detailLayout2.SetActive(false);
    	detailLayout3.SetActive(false);
    	detailLayout4.SetActive(false);
		R5_PanelQuestResetPanel ();
		GameScript.SetRoomLeftOnlyModeArrow();
        ChangeImagesByFlag();
    }
	void Loop () {

	}
	/// <summary>
	/// Each block picks exactly one stage object per group to move in and moves the others out, so
	/// calling this twice with the same flags gives the same result.
	/// </summary>
	public static void ChangeImagesByFlag() {
      	// The hint coin sits at (40,30) only while uncollected and while `item23Use` is unset; in
      	// both other cases it is moved to x=1500.
      	if(!Globals.coinFlags["hintCoin8Get"])
      	{
      	  	if(!Globals.flags["item23Use"])
      	  	{
				GO["hint_coin8"].transform.localPosition = new Vector3(40f,30f,0f);
			}else{
				GO["hint_coin8"].transform.localPosition = new Vector3(1500f,0f,0f);
			}
        }else{
        	GO["hint_coin8"].transform.localPosition = new Vector3(1500f,0f,0f);
        }
      	// Using item 23 swaps door1 for door3, whose click handler is the ending; door2 is moved
      	// out in both cases.
      	if(!Globals.flags["item23Use"])
      	{
			GameScript.ObjectMoveIn(GO["room5_door1"]);
			GameScript.ObjectMoveOut(GO["room5_door2"]);
			GameScript.ObjectMoveOut(GO["room5_door3"]);
        }else{
			GameScript.ObjectMoveOut(GO["room5_door1"]);
			GameScript.ObjectMoveOut(GO["room5_door2"]);
			GameScript.ObjectMoveIn(GO["room5_door3"]);
        }
      	if(!Globals.flags["item20Get"])
      	{
			GameScript.ObjectMoveIn(GO["room5_window1"]);
			GameScript.ObjectMoveOut(GO["room5_window2"]);
      	}else{
			GameScript.ObjectMoveOut(GO["room5_window1"]);
			GameScript.ObjectMoveIn(GO["room5_window2"]);
      	}
      	if(!Globals.flags["item11Use"])
      	{
			GameScript.ObjectMoveIn(GO["room5_shelf1"]);
			GameScript.ObjectMoveOut(GO["room5_shelf2"]);
      	}else{
			GameScript.ObjectMoveOut(GO["room5_shelf1"]);
			GameScript.ObjectMoveIn(GO["room5_shelf2"]);
      	}
      	// Box stages in order: box1 until `item6Use`, box2 until `screwTurn`, box3 until
      	// `R5_PanelQuestClear`, then box4; for example, item6Use=true, screwTurn=true and unsolved
      	// shows box3.
      	if(!Globals.flags["item6Use"])
      	{
			GameScript.ObjectMoveIn(GO["room5_quest_box1"]);
			GameScript.ObjectMoveOut(GO["room5_quest_box2"]);
			GameScript.ObjectMoveOut(GO["room5_quest_box3"]);
			GameScript.ObjectMoveOut(GO["room5_quest_box4"]);
      	}else{
			GameScript.ObjectMoveOut(GO["room5_quest_box1"]);
			if(!Globals.flags["screwTurn"])
			{
				GameScript.ObjectMoveIn(GO["room5_quest_box2"]);
				GameScript.ObjectMoveOut(GO["room5_quest_box3"]);
				GameScript.ObjectMoveOut(GO["room5_quest_box4"]);
			}else{
				GameScript.ObjectMoveOut(GO["room5_quest_box2"]);
				if(!Globals.flags["R5_PanelQuestClear"])
				{
					GameScript.ObjectMoveIn(GO["room5_quest_box3"]);
					GameScript.ObjectMoveOut(GO["room5_quest_box4"]);
				}else{
					GameScript.ObjectMoveOut(GO["room5_quest_box3"]);
					GameScript.ObjectMoveIn(GO["room5_quest_box4"]);
				}
			}
      	}
      	//descriptions-----------------------
      	if(!Globals.flags["item20Get"])
      	{
			GameScript.ObjectMoveIn(GO_detail1["room5detail1_curtain"]);
      	}else{
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_curtain"]);
      	}
      	// Seam stages: seam1 (closed) until scissors are used, seam2 until item 15 is taken, then
      	// seam3.
      	if(!Globals.flags["item14Use"])
      	{
			GameScript.ObjectMoveIn(GO_detail1["room5detail1_seam1"]);
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_seam2"]);
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_seam3"]);
      	}else{
			GameScript.ObjectMoveOut(GO_detail1["room5detail1_seam1"]);
			if(!Globals.flags["item15Get"])
			{
				GameScript.ObjectMoveIn(GO_detail1["room5detail1_seam2"]);
				GameScript.ObjectMoveOut(GO_detail1["room5detail1_seam3"]);
			}else{
				GameScript.ObjectMoveOut(GO_detail1["room5detail1_seam2"]);
				GameScript.ObjectMoveIn(GO_detail1["room5detail1_seam3"]);
			}
      	}
      	if(!Globals.flags["item12Get"])
      	{
			GameScript.ObjectMoveIn(GO_detail2["room5detail2_oil"]);
      	}else{
			GameScript.ObjectMoveOut(GO_detail2["room5detail2_oil"]);
      	}

      	if(!Globals.flags["R5_PanelQuestClear"])
      	{
			GameScript.ObjectMoveOut(GO_detail3["answer_after"]);
      	}else{
			GameScript.ObjectMoveIn(GO_detail3["answer_after"]);
      	}
      	// Until the screw turns, `button_ok` stays out and `base1` stays in, so the digit puzzle
      	// cannot be judged before that step.
      	if(!Globals.flags["item6Use"])
      	{
			GameScript.ObjectMoveIn(GO_detail3["room5detail3_screw_hole"]);
			GameScript.ObjectMoveOut(GO_detail3["room5detail3_screw1"]);
			GameScript.ObjectMoveOut(GO_detail3["room5detail3_screw2"]);
			GameScript.ObjectMoveIn(GO_detail3["room5detail3_base1"]);
			GameScript.ObjectMoveOut(GO_detail3["room5detail3_button_ok"]);
      	}else{
			GameScript.ObjectMoveOut(GO_detail3["room5detail3_screw_hole"]);
			if(!Globals.flags["screwTurn"])
			{
				GameScript.ObjectMoveIn(GO_detail3["room5detail3_screw1"]);
				GameScript.ObjectMoveOut(GO_detail3["room5detail3_screw2"]);
				GameScript.ObjectMoveIn(GO_detail3["room5detail3_base1"]);
				GameScript.ObjectMoveOut(GO_detail3["room5detail3_button_ok"]);
			}else{
				GameScript.ObjectMoveOut(GO_detail3["room5detail3_screw1"]);
				GameScript.ObjectMoveIn(GO_detail3["room5detail3_screw2"]);
				GameScript.ObjectMoveOut(GO_detail3["room5detail3_base1"]);
				GameScript.ObjectMoveIn(GO_detail3["room5detail3_button_ok"]);
			}
      	}

      	// The ear follows bottle 1: it is in while the bottle is closed, and after opening it
      	// stays in only until item 7 is taken.
      	if(!Globals.flags["bottleOpen1"])
      	{
			GameScript.ObjectMoveIn(GO_detail4["room5detail4_bottle11"]);
			GameScript.ObjectMoveOut(GO_detail4["room5detail4_bottle12"]);
			GameScript.ObjectMoveIn(GO_detail4["room5detail4_bottle1_ear"]);
      	}else{
			GameScript.ObjectMoveOut(GO_detail4["room5detail4_bottle11"]);
			GameScript.ObjectMoveIn(GO_detail4["room5detail4_bottle12"]);
			if(!Globals.flags["item7Get"])
			{
				GameScript.ObjectMoveIn(GO_detail4["room5detail4_bottle1_ear"]);
			}else{
				GameScript.ObjectMoveOut(GO_detail4["room5detail4_bottle1_ear"]);
			}
      	}
      	if(!Globals.flags["bottleOpen2"])
      	{
			GameScript.ObjectMoveIn(GO_detail4["room5detail4_bottle21"]);
			GameScript.ObjectMoveOut(GO_detail4["room5detail4_bottle22"]);
      	}else{
			GameScript.ObjectMoveOut(GO_detail4["room5detail4_bottle21"]);
			GameScript.ObjectMoveIn(GO_detail4["room5detail4_bottle22"]);
      	}
      	// Bottle 3's button appears only after the bottle is opened and disappears once item 8 is
      	// taken.
      	if(!Globals.flags["bottleOpen3"])
      	{
			GameScript.ObjectMoveIn(GO_detail4["room5detail4_bottle31"]);
			GameScript.ObjectMoveOut(GO_detail4["room5detail4_bottle32"]);
			GameScript.ObjectMoveOut(GO_detail4["room5detail4_bottle3_button"]);
      	}else{
			GameScript.ObjectMoveOut(GO_detail4["room5detail4_bottle31"]);
			GameScript.ObjectMoveIn(GO_detail4["room5detail4_bottle32"]);
			if(!Globals.flags["item8Get"])
			{
				GameScript.ObjectMoveIn(GO_detail4["room5detail4_bottle3_button"]);
			}else{
				GameScript.ObjectMoveOut(GO_detail4["room5detail4_bottle3_button"]);
			}
      	}
	}
	/// <summary>
	/// Sets the coin flag before the redraw, so `ChangeImagesByFlag` moves the coin to x=1500 and
	/// it cannot be collected again from this spot.
	/// </summary>
	public static void HintCoin8Get(){
        Globals.coinFlags["hintCoin8Get"] = true;
        Globals.coinCount["hintCoin"]++;
      	ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_100");
      	Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin",1,1.0f);
		GameScript.StartEventMode(new []{
			"textonly ヒントコインを入手しました@", 
		});
        ChangeImagesByFlag();
        // Reports coin number 8 as an analytics event after the popup and redraw.
        webclapUnityPlugin2.sendGoogleAnalyticsEvent("director","coin","8");
	}
	/// <summary>
	/// Succeeds only when item 6 is the selected item: it removes the item, sets the flag and
	/// redraws, replacing the screw hole with screw1 in detail 3.
	/// </summary>
	public static void OnClickDetail_ScrewUse(){
        if (Globals.selectedItem == 6)
        {
            GameScript.LostItem(6);
            Globals.flags["item6Use"] = true;
        	ChangeImagesByFlag();
			Sound.PlaySE("Sound/mono_in",1,1.0f);
          	GameScript.StartEventMode(new []{
          	  	"text ピッタリはまったわ@ charlotte_hohoemi", 
          	});
      	}else{
          	GameScript.StartEventMode(new []{
            	"text この穴は何だろう？@ charlotte_komari", 
          	});
      	}
	}
	/// <summary>
	/// Has no item or flag check of its own; it is reached only through the `screw1` click, and
	/// `screw1` is moved in only after `item6Use`.
	/// </summary>
	public static void OnClickDetail_ScrewTurn(){
	    Globals.flags["screwTurn"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/zenmai",1,1.0f);
		GameScript.StartEventMode(new []{
			"text おぉ、何かでてきたわね@ charlotte_odoroki", 
		});
		// Progress is a running total: each solved step adds `GameScript.smallParcent` to
		// `Globals.count["parcentage"]` and then redraws the percentage image.
		Globals.count["parcentage"] += GameScript.smallParcent;
		GameScript.ParcentageImage();
	}
	/// <summary>
	/// The three bottle openers only set their flag, play a sound and redraw; none of them touches
	/// the inventory or the percentage.
	/// </summary>
	public static void OnClickDetail_BottleOpen1(){
	    Globals.flags["bottleOpen1"] = true;
		Sound.PlaySE("Sound/bottle_open",1,1.0f);
		ChangeImagesByFlag();
	}
	public static void OnClickDetail_BottleOpen2(){
	    Globals.flags["bottleOpen2"] = true;
		Sound.PlaySE("Sound/bottle_open",1,1.0f);
		ChangeImagesByFlag();
	}
	public static void OnClickDetail_BottleOpen3(){
	    Globals.flags["bottleOpen3"] = true;
		Sound.PlaySE("Sound/bottle_open",1,1.0f);
		ChangeImagesByFlag();
	}
	/// <summary>
	/// Guarded again here because the ear handler is the only caller and the item must not be given
	/// while bottle 1 is still closed.
	/// </summary>
	public static void OnClickDetail_WolfEarGet(){
	    if(!Globals.flags["bottleOpen1"])
	    {
			return;
	    }
		// `itemAll` marks a full inventory; in that case no item is added and no flag changes, so
		// the player can come back later.
		if(!Globals.flags["itemAll"])
		{
		    GameScript.GetItem(7);
			Globals.flags["item7Get"] = true;
			ChangeImagesByFlag();
		    ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_7");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get",1,1.0f);
			// Besides the text line, the event list carries a "changeimagesbyflag()" entry for the
			// event sequence to run.
			GameScript.StartEventMode(new []{
				"text ふぅ、これで両耳そろったわ@ charlotte_niga", 
				"changeimagesbyflag()",
			});
			Globals.count["parcentage"] += GameScript.smallParcent;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode(new[]{
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@",
			});
		}
	}
	/// <summary>
	/// Same pickup pattern as the other item handlers: add item 8, set its flag, redraw, show the
	/// ItemGet popup with the matching sprite, then add progress.
	/// </summary>
	public static void OnClickDetail_ButtonGet(){
		if(!Globals.flags["itemAll"])
		{
			GameScript.GetItem(8);
			Globals.flags["item8Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_8");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get",1,1.0f);
			GameScript.StartEventMode(new []{
				"text これは何だろう？@ charlotte_hajirai", 
				"changeimagesbyflag()",
			});
			Globals.count["parcentage"] += GameScript.smallParcent;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode(new[]{
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@",
			});
		}
	}
    /// <summary>
    /// Unlocks shelf1 with item 11, which swaps it for shelf2; shelf2's click opens detail 2, where
    /// the oil can be taken.
    /// </summary>
    public static void OnClick_Key11Use()
    {
        if (Globals.selectedItem == 11)
        {
            GameScript.LostItem(11);
            Globals.flags["item11Use"] = true;
            ChangeImagesByFlag();
            Sound.PlaySE("Sound/key_open",1,1.0f);
            GameScript.StartEventMode(new []{
                "text これでよしっと♪@ charlotte_warai", 
            });
			Globals.count["parcentage"] += GameScript.smallParcent;
			GameScript.ParcentageImage();
        }else{
            GameScript.StartEventMode(new []{
                "text 厳重に鍵がかけてあるわ@ charlotte_ikari", 
            });
        }
    }
	/// <summary>
	/// The oil stays in detail 2 until `item12Get` is set, after which the redraw moves it out.
	/// </summary>
	public static void OnClickDetail_OilGet(){
		if(!Globals.flags["itemAll"])
		{
			GameScript.GetItem(12);
			Globals.flags["item12Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_12");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get",1,1.0f);
			GameScript.StartEventMode(new []{
				"text 油さしを見つけたわ@ charlotte_warai", 
				"changeimagesbyflag()",
			});
			Globals.count["parcentage"] += GameScript.smallParcent;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode(new[]{
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@",
			});
		}
	}
	/// <summary>
	/// Cutting the seam with item 14 moves seam2 in, and clicking seam2 yields the wood block (item
	/// 15).
	/// </summary>
	public static void OnClickDetail_ScissorsUse(){
        if (Globals.selectedItem == 14)
        {
            GameScript.LostItem(14);
            Globals.flags["item14Use"] = true;
        	ChangeImagesByFlag();
			Sound.PlaySE("Sound/cutting",1,1.0f);
          	GameScript.StartEventMode(new []{
          	  	"text 何か怪しいわね@ charlotte_ikari", 
          	});
			Globals.count["parcentage"] += GameScript.smallParcent;
			GameScript.ParcentageImage();
      	}else{
          	GameScript.StartEventMode(new []{
            	"text オオカミのぬいぐるみね@ charlotte_hohoemi", 
            	"text お腹が糸で縫われてるわ@ charlotte_niga", 
          	});
      	}
	}
	public static void OnClickDetail_WoodBlockGet(){
		if(!Globals.flags["itemAll"])
		{
			GameScript.GetItem(15);
			Globals.flags["item15Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_15");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get",1,1.0f);
			GameScript.StartEventMode(new []{
				"text こんな所に木のブロックが入ってたわ@ charlotte_odoroki", 
				"changeimagesbyflag()",
			});
			Globals.count["parcentage"] += GameScript.smallParcent;
			GameScript.ParcentageImage();
		}else{
			GameScript.StartEventMode(new[]{
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@",
			});
		}
	}
	/// <summary>
	/// Needs item 18 selected and a free slot; the driver is removed only if `item18Use_plate` is
	/// already set, so whichever of the curtain or plate use comes first leaves it in the
	/// inventory.
	/// </summary>
	public static void OnClickDetail_DriverUse_Curtain(){
        if (Globals.selectedItem == 18)
        {
			if(!Globals.flags["itemAll"])
			{
				if(Globals.flags["item18Use_plate"])
				{
					GameScript.LostItem(18);
				}
	            Globals.flags["item18Use_Curtain"] = true;
				// Setting `item20Get` also swaps window1 for window2 and hides the curtain in
				// detail 1 on the redraw.
				GameScript.GetItem(20);
				Globals.flags["item20Get"] = true;
				ChangeImagesByFlag();
				ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_20");
				Control.subLayouts["ItemGet"].SetActive(true);
				Sound.PlaySE("Sound/item_get",1,1.0f);
				GameScript.StartEventMode(new []{
					"text 木の棒を手に入れたけど、もう少し強い武器が欲しいわね@ charlotte_ikari", 
					"changeimagesbyflag()",
				});
				Globals.count["parcentage"] += GameScript.smallParcent;
				GameScript.ParcentageImage();
			}else{
				GameScript.StartEventMode(new[]{
					"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@",
				});
			}
      	}else{
          	GameScript.StartEventMode(new []{
            	"text こんな所にビスがついてる@ charlotte_ikari", 
          	});
      	}
	}
    /// <summary>
    /// Consuming item 23 reveals door3, so after this the door click runs `OnClick_Escape` instead.
    /// </summary>
    public static void OnClick_HandleUse()
    {
        if (Globals.selectedItem == 23)
        {
            GameScript.LostItem(23);
            Globals.flags["item23Use"] = true;
            ChangeImagesByFlag();
            Sound.PlaySE("Sound/big_door",1,1.0f);
            GameScript.StartEventMode(new []{
                "text ふぅ、何か気疲れしたわね@ charlotte_niga", 
            });
			Globals.count["parcentage"] += GameScript.smallParcent;
			GameScript.ParcentageImage();
        }else{
            GameScript.StartEventMode(new []{
                "text この扉、取っ手が無いわ！@ charlotte_odoroki", 
            });
        }
    }
    /// <summary>
    /// Plays the closing dialogue, alternating voice cues and large text, and ends with
    /// "gameclear"; the clear analytics event is sent right after the sequence is started.
    /// </summary>
    public static void OnClick_Escape()
    {
        GameScript.StartEventMode(new[]{
        	"voice 41",
            "textbig 怖い狼さんから、ようやく逃げられたわ@ charlotte_hohoemi", 
        	"voice 42",
		    "textbig 森で寄り道なんてもう絶対しないわよ@ charlotte_hajirai", 
        	"voice 43",
		    "textbig めでたしめでたし♪@ charlotte_warai", 
        	"voice 44",
		    "textbig あの…@ sakura_hohoemi", 
        	"voice 45",
		    "textbig スープのおかわりってありますか？@ sakura_warai", 
        	"voice 46",
		    "textbig もう出てこなくていいから！！@ charlotte_ikari", 
        	"gameclear",
        });
        webclapUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","12");
    }
	/// <summary>
	/// Index 0 is never used; indices 1 to 4 hold the digits shown on number1 to number4, each in
	/// the range 0 to 9.
	/// </summary>
	public static int[] panel = new int[5];
	/// <summary>
	/// Unsolved, the digits go back to 0000; solved, they are set to 6,8,1,4 so the display keeps
	/// showing the accepted answer.
	/// </summary>
	public static void R5_PanelQuestResetPanel(){
		if (!Globals.flags["R5_PanelQuestClear"]) {
			panel[1] = 0;
			panel[2] = 0;
			panel[3] = 0;
			panel[4] = 0;
			R5_PanelQuestSetPanelImage ();
		} else {
			panel[1] = 6;
			panel[2] = 8;
			panel[3] = 1;
			panel[4] = 4;
			R5_PanelQuestSetPanelImage ();
		}
	}
	/// <summary>
	/// Cycles one digit upward with wrap-around: 8 becomes 9, and 9 becomes 10, which is reset to
	/// 0.
	/// </summary>
	public static void R5_PanelQuestClickPanel(int panelNumber){
		if (!Globals.flags["R5_PanelQuestClear"]) {
			panel[panelNumber]++;
			if (panel[panelNumber] > 9) {
				panel[panelNumber] = 0;
			}
			R5_PanelQuestSetPanelImage ();
			Sound.PlaySE("Sound/put_hi",1,1.0f);
		}
	}
	/// <summary>
	/// Builds each sprite name from its digit, e.g. panel[2]=8 gives "room5detail3_number8", so the
	/// sprite set must cover 0 to 9.
	/// </summary>
	public static void R5_PanelQuestSetPanelImage(){
		ImageUtils.ChangeSprite (GO_detail3["number1"], "room5detail3_number" + panel [1]);
		ImageUtils.ChangeSprite (GO_detail3["number2"], "room5detail3_number" + panel [2]);
		ImageUtils.ChangeSprite (GO_detail3["number3"], "room5detail3_number" + panel [3]);
		ImageUtils.ChangeSprite (GO_detail3["number4"], "room5detail3_number" + panel [4]);
	}
	/// <summary>
	/// Accepts only the exact sequence 6,8,1,4; any other input, e.g. 6,8,1,3, resets all four
	/// digits to 0 rather than keeping the near miss.
	/// </summary>
	public static void R5_PanelQuestClearJudge(){
		if (panel [1] == 6 && panel [2] == 8 && panel [3] == 1 && panel [4] == 4) {
			Globals.flags["R5_PanelQuestClear"] = true;
			ChangeImagesByFlag ();
			GameScript.StartEventMode(new[]{
				"text さて、何が入ってるのかしら？@ charlotte_warai",
			});
			Globals.count["parcentage"] += GameScript.smallParcent;
			GameScript.ParcentageImage();
			webclapUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","4");
		} else {
			R5_PanelQuestResetPanel ();
		}
	}
}
