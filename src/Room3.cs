/*
 * Drives one room of a point-and-click scene. Initialize looks up the room layout and four detail
 * overlays, caches their child objects by name, and wires click handlers that either open an
 * overlay or call the item and puzzle methods below. Each handler changes shared state in Globals
 * (flags, selected item, stage, progress count) and then calls ChangeImagesByFlag, which works out
 * from those flags and the current stage which variant of each object is moved in or out.
 * OnChangeRoom hides all overlays, resets the button puzzle and redraws. The four-button panel
 * keeps its own static state in button, order and count_button, and R3_ButtonPanelClearJudge
 * checks it.
 */
using UnityEngine;
using System.Collections.Generic;
using static com.webclap.unityLibraries.LS;

/// <summary>
/// 部屋３
/// </summary>
public class Room3 : MonoBehaviour {
	
	// ディテイルレイアウト
	public static GameObject detailLayout1;
	// ディテイルレイアウト
	public static GameObject detailLayout2;
	// ディテイルレイアウト
	public static GameObject detailLayout3;
	// ディテイルレイアウト
	public static GameObject detailLayout4;

	// ゲームオブジェクトディクショナリ
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();	
	// ゲームオブジェクトディクショナリ
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	// ゲームオブジェクトディクショナリ	
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	// ゲームオブジェクトディクショナリ
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();	
	// ゲームオブジェクトディクショナリ
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();

	/// <summary>
	/// Displayed value of each panel button, indexed 1 to 4 with slot 0 unused. Each value runs
	/// from 1 to 6 and is appended to the button's sprite name, so every button starts showing
	/// value 1.
	/// </summary>
	public static int[] button = { 0, 1, 1, 1, 1 };

	/// <summary>
	/// Number of distinct panel buttons pressed since the last reset, from 0 to 4. It is also the
	/// next write position in order.
	/// </summary>
	public static int count_button;
	/// <summary>
	/// order[k] holds the number of the button pressed k-th for the first time, for k from 1 to 4.
	/// Slot 0 is unused, and pressing a button again adds no new entry, so count_button never
	/// exceeds 4 and the array of 5 is never overrun.
	/// </summary>
	public static int[] order = new int[5];

	/// <summary>
	/// 初期化
	/// </summary>
	public static void Initialize () {
		// ディテイルレイアウトを取得
		detailLayout1 = Control.subLayouts["Room3Detail1"];
		detailLayout2 = Control.subLayouts["Room3Detail2"];
		detailLayout3 = Control.subLayouts["Room3Detail3"];
		detailLayout4 = Control.subLayouts["Room3Detail4"];

		// ルームレイアウトのゲームオブジェクト取得
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room3"]);
		// ディテイルレイアウトのゲームオブジェクト取得
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		// ディテイルレイアウトのゲームオブジェクト取得
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		// ディテイルレイアウトのゲームオブジェクト取得
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		// ディテイルレイアウトのゲームオブジェクト取得
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);

		// 扉をクリックしたら
		ClickEvent.SetOnClickEvent(GO["room3_door1"], delegate() {
			OnClick_DoorOpen();
		});

		// スタートボタンをクリックしたら
		ClickEvent.SetOnClickEvent(GO["stage3_start"], delegate() {
			OnClick_Stage3Start();
		});

		// 穴をクリックしたら
		for (var i = 1; i <= 2; i++) {
            // Both hole variants open the same overlay, and ChangeImagesByFlag shows only one of
            // them, chosen by item10Use. The loop variable is used only for the lookup, outside
            // the delegate, so no copy of i is needed here.
            ClickEvent.SetOnClickEvent(GO["room3_door_hole" + i], delegate () {
				// Every overlay opener follows the same steps before activating its layout: set
				// parcentageImageOff, hide the progress image, then switch the arrows to detail
				// mode.
				Globals.flags["parcentageImageOff"] = true;
				GameScript.ParcentageImageOff();
				GameScript.SetDetailModeArrow();
				detailLayout1.SetActive (true);
			});
		}

		// 削れ扉をクリックしたら
		ClickEvent.SetOnClickEvent(GO_detail1["room3detail1_door_hole1"], delegate() { 
			OnClickDetail_SandpaperUse(); 
		});

		// 耳穴をクリックしたら
		ClickEvent.SetOnClickEvent(GO_detail1["room3detail1_door_hole2"], delegate() { 
			OnClickDetail_WolfEarUse(); 
		});

		// 本棚をクリックしたら
		ClickEvent.SetOnClickEvent(GO["room3_book"], delegate() { 
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout2.SetActive (true);
		});

		// ネジをクリックしたら
		ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_screw"], delegate() { 
			OnClickDetail_ScrewGet(); 
		});

		// 玉クリックしたら
		ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_wool_ball1"], delegate() { 
			OnClickDetail_Key11Get(); 
		});

		// クエストボックスをクリックしたら
		for (var i = 1; i <= 2; i++) {
			ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_quest_box" + i], delegate() {
				Globals.flags["parcentageImageOff"] = true;
				GameScript.ParcentageImageOff();
				GameScript.SetDetailModeArrow();
				// Detail 2 is closed before detail 3 opens, so only one overlay is active at a
				// time. The handlers that open detail 4 below do the same swap.
				detailLayout2.SetActive (false);
				detailLayout3.SetActive (true);
			});
		}		

		// レバーをクリックしたら
		ClickEvent.SetOnClickEvent(GO_detail3["room3detail3_lever1"], delegate() { 
			OnClickDetail_OilUse(); 
		});

		// ボタンをクリックしたら
		for (var i = 1; i <= 4; i++) {
			// A delegate created in a for loop captures the shared variable i, which is 5 once the
			// loop ends. The per-iteration copy makes button1 pass 1, button2 pass 2, and so on,
			// to R3_ButtonPanelClickPanel.
			var i_copy = i;
			ClickEvent.SetOnClickEvent(GO_detail3["button" + i_copy], delegate() { 
				R3_ButtonPanelClickPanel(i_copy); 
			});
		}

		// 決定ボタンをクリックしたら
		ClickEvent.SetOnClickEvent(GO_detail3["room3detail3_button_ok"], delegate() {
			// Once the panel is solved, the OK button no longer runs the judge, so a later check
			// cannot reset the solved values.
			if (!Globals.flags["R3_ButtonPanelQuestClear"]) {
				R3_ButtonPanelClearJudge();
			}
		});

		// クエストボックスをクリックしたら
		ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_quest_box3"], delegate() { 
			// ChangeImagesByFlag brings quest_box3 in only after the panel is solved, so this
			// direct route from detail 2 to detail 4 exists only after clearing it.
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout2.SetActive (false);
			detailLayout4.SetActive (true);
			Sound.PlaySE ("Sound/small_door", 1, 1.0f);
		});

		// 回答釣ったらをクリックしたら
		ClickEvent.SetOnClickEvent(GO_detail3["answer_after"], delegate() { 
			// answer_after is visible only while R3_ButtonPanelQuestClear is set, which gives a
			// second way from detail 3 into detail 4.
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout3.SetActive (false);
			detailLayout4.SetActive (true);
			Sound.PlaySE ("Sound/small_door", 1, 1.0f);
		});		

		// 瓶をクリックしたら
		ClickEvent.SetOnClickEvent(GO_detail4["room3detail4_key"], delegate() { 
			OnClickDetail_Key13Get();
		});

		// 底板をクリックしたら
		ClickEvent.SetOnClickEvent(GO_detail4["room3detail4_bottom_plate1"], delegate() { 
			OnClickDetail_DriverUse_Plate(); 
		});

		// 底板をクリックしたら
		ClickEvent.SetOnClickEvent(GO_detail4["room3detail4_bottom_plate2"], delegate() { 
			OnClickDetail_BottlePlateOpen();
		});

		// 秘伝のスパイスをクリックしたら
		ClickEvent.SetOnClickEvent(GO_detail4["room3detail4_spices"], delegate() { 
			OnClickDetail_SpicesGet();
		});

		// 暖炉をクリックしたら
		ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_fireplace"], delegate() {
			// The fireplace and cat handlers only play a line of dialogue (the second cat also a
			// sound) and change no flags.
			GameScript.StartEventMode (new string[] {
				"text 温かくて何か眠くなっちゃうな@ charlotte_niga",
			});
		});

		// 猫クリックしたら
		ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_cat1"], delegate() {
			GameScript.StartEventMode (new string[] {
				"text サクラちゃんが好きそうな黒猫ね♪@ charlotte_hohoemi",
			});
		});

		// 猫クリックしたら
		ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_cat2"], delegate() {
			Sound.PlaySE ("Sound/cat", 1, 1.0f);
			GameScript.StartEventMode (new string[] {
				"text 毛糸で遊んじゃ駄目ですよー@ charlotte_warai",
			});
		});				
	}

	/// <summary>
	/// 部屋が切り替わったら
	/// </summary>
	public static void OnChangeRoom () {
		// ディテイルを非表示
		detailLayout1.SetActive (false);
		detailLayout2.SetActive (false);
		detailLayout3.SetActive (false);
		detailLayout4.SetActive (false);

		// ボタンパネルの数字リセット
		R3_ButtonPanelResetPanel();

		// Arrows stay off after storyEvent3 until moveButtonOn is set again. The door-event script
		// passed to StartEventMode contains "flag moveButtonOn false", and the stage 3 start
		// script contains "flag moveButtonOn true". In every other case the room uses its
		// left-only arrow mode.
		if (Globals.flags ["storyEvent3"] && !Globals.flags ["moveButtonOn"]) {
			GameScript.SetArrowOff ();
		}
		else {
			GameScript.SetRoomLeftNoneModeArrow ();
		}

		// 初めて踏み入れたら
		if (!Globals.flags ["room3Visit"]) {
			// おばあさんの所に行ったか確認
			GameScript.StartEventMode (new string[] { // おばあさんの所に行ったか確認
				"text やれやれ、サクラちゃんはおばあさんの部屋に\nちゃんと行ったみたいね@ charlotte_niga", 
			});	
			// The visit flag is set right after the dialogue is queued, so the first-visit line
			// plays only once.
			Globals.flags ["room3Visit"] = true;
		}

		// 画像を変更
		ChangeImagesByFlag ();
	}

	/// <summary>
	/// ループ処理
	/// </summary>
	void Loop () {
	}


	/// <summary>
	/// 画像を変更
	/// </summary>
	public static void ChangeImagesByFlag() {
        // stage3スタートボタン
        if (Globals.flags["item19Use"]) {
			// Each block below brings one variant of an object in and moves the others out, so
			// each group shows a single state. The start button appears only while item19Use is
			// set and storyEvent6 is not.
			if (!Globals.flags ["storyEvent6"]) {
				GameScript.ObjectMoveIn(GO["stage3_start"]);
			}
			else {
				GameScript.ObjectMoveOut(GO["stage3_start"]);
			}
		}
		else {
			GameScript.ObjectMoveOut(GO["stage3_start"]);
		}	

        // 背景
        if (!Globals.flags["changeBackground"]) {
            // story7_background is brought in only while changeBackground is set. The stage 3 door
            // script sets that flag to true before its dialogue and back to false after it.
            GameScript.ObjectMoveOut(GO["story7_background"]);
        }
        else {
            GameScript.ObjectMoveIn(GO["story7_background"]);
        }

        // 扉１
        if (Globals.nowStage == 1) {
			// In stage 1 the door has three states in sequence: uncut hole while item10Use is
			// unset, cut hole with the door closed, then the open door once doorOpen_room3 is set.
			// Every other stage shows the cut hole with the door closed.
			if(!Globals.flags["item10Use"]){
				GameScript.ObjectMoveIn(GO["room3_door_hole1"]);
				GameScript.ObjectMoveOut(GO["room3_door_hole2"]);
				GameScript.ObjectMoveIn(GO["room3_door1"]);
				GameScript.ObjectMoveOut(GO["room3_door2"]);
			}else if(!Globals.flags["doorOpen_room3"]){
				GameScript.ObjectMoveOut(GO["room3_door_hole1"]);
				GameScript.ObjectMoveIn(GO["room3_door_hole2"]);
				GameScript.ObjectMoveIn(GO["room3_door1"]);
				GameScript.ObjectMoveOut(GO["room3_door2"]);
			}else{
				GameScript.ObjectMoveOut(GO["room3_door_hole1"]);
				GameScript.ObjectMoveIn(GO["room3_door_hole2"]);
				GameScript.ObjectMoveOut(GO["room3_door1"]);
				GameScript.ObjectMoveIn(GO["room3_door2"]);
			}
		} else {
			GameScript.ObjectMoveOut(GO["room3_door_hole1"]);
			GameScript.ObjectMoveIn(GO["room3_door_hole2"]);
			GameScript.ObjectMoveIn(GO["room3_door1"]);
			GameScript.ObjectMoveOut(GO["room3_door2"]);
		}
		
		// 猫１
		if (Globals.nowStage == 1) {
			// Stage 1 shows cat1 before storyEvent2, then cat3 until item6Get, then cat4 until
			// storyEvent7, then no cat. From stage 2 on, cat2 is shown before storyEvent7 and cat4
			// after it. A stage below 1 leaves all four untouched.
			if(!Globals.flags["storyEvent2"]){
				GameScript.ObjectMoveIn(GO["room3_cat1"]);
				GameScript.ObjectMoveOut(GO["room3_cat2"]);
				GameScript.ObjectMoveOut(GO["room3_cat3"]);
				GameScript.ObjectMoveOut(GO["room3_cat4"]);
			}else{
				GameScript.ObjectMoveOut(GO["room3_cat1"]);
				GameScript.ObjectMoveOut(GO["room3_cat2"]);
				if(!Globals.flags["item6Get"]){
					GameScript.ObjectMoveIn(GO["room3_cat3"]);
					GameScript.ObjectMoveOut(GO["room3_cat4"]);
				}else if(!Globals.flags["storyEvent7"]){
					GameScript.ObjectMoveOut(GO["room3_cat3"]);
					GameScript.ObjectMoveIn(GO["room3_cat4"]);
				}else{
					GameScript.ObjectMoveOut(GO["room3_cat3"]);
					GameScript.ObjectMoveOut(GO["room3_cat4"]);
				}
			}
		} else if (Globals.nowStage >= 2) {
			if(!Globals.flags["storyEvent7"]){
				GameScript.ObjectMoveOut(GO["room3_cat1"]);
				GameScript.ObjectMoveIn(GO["room3_cat2"]);
				GameScript.ObjectMoveOut(GO["room3_cat3"]);
				GameScript.ObjectMoveOut(GO["room3_cat4"]);
			} else {
				GameScript.ObjectMoveOut(GO["room3_cat1"]);
				GameScript.ObjectMoveOut(GO["room3_cat2"]);
				GameScript.ObjectMoveOut(GO["room3_cat3"]);
				GameScript.ObjectMoveIn(GO["room3_cat4"]);
			}
		}	
		
		// 毛糸１
		if (Globals.nowStage == 1) {
			// Wool: wool1 in stage 1. From stage 2 on, wool2 shows until item 11 is taken and
			// wool3 after that.
			GameScript.ObjectMoveIn(GO["room3_wool1"]);
			GameScript.ObjectMoveOut(GO["room3_wool2"]);
			GameScript.ObjectMoveOut(GO["room3_wool3"]);
		}
		else if(Globals.nowStage >= 2) {
			GameScript.ObjectMoveOut(GO["room3_wool1"]);
			if(!Globals.flags["item11Get"]){
				GameScript.ObjectMoveIn(GO["room3_wool2"]);
				GameScript.ObjectMoveOut(GO["room3_wool3"]);
			}else{
				GameScript.ObjectMoveOut(GO["room3_wool2"]);
				GameScript.ObjectMoveIn(GO["room3_wool3"]);
			}
		}

		// クエストボックス１
		if(!Globals.flags["leverDown"]){
			// Quest box: box1 while the lever is up, box2 while the panel is unsolved, and box3
			// once it is solved. The detail 2 block below mirrors this for the clickable boxes.
			GameScript.ObjectMoveIn(GO["room3_quest_box1"]);
			GameScript.ObjectMoveOut(GO["room3_quest_box2"]);
			GameScript.ObjectMoveOut(GO["room3_quest_box3"]);
		}else{
			GameScript.ObjectMoveOut(GO["room3_quest_box1"]);
			if(!Globals.flags["R3_ButtonPanelQuestClear"]){				
				GameScript.ObjectMoveIn(GO["room3_quest_box2"]);
				GameScript.ObjectMoveOut(GO["room3_quest_box3"]);
			}else{	
				GameScript.ObjectMoveOut(GO["room3_quest_box2"]);
				GameScript.ObjectMoveIn(GO["room3_quest_box3"]);
			}
		}

		// ディテイルの画像を変更
		if (!Globals.flags["item10Use"]) {
			// The detail hole follows the same item10Use flag as the room hole. After the
			// sandpaper is used, clicks on the hole go to OnClickDetail_WolfEarUse instead of
			// OnClickDetail_SandpaperUse.
			GameScript.ObjectMoveIn(GO_detail1["room3detail1_door_hole1"]);
			GameScript.ObjectMoveOut(GO_detail1["room3detail1_door_hole2"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail1["room3detail1_door_hole1"]);
			GameScript.ObjectMoveIn(GO_detail1["room3detail1_door_hole2"]);
		}	

		// 猫２
		if (Globals.nowStage == 1) {
			// Detail cats are chosen per stage, unlike the room cats. Stage 2 always shows cat2,
			// stage 3 hides all after storyEvent7, and a stage above 3 changes nothing. The screw
			// appears only in stage 1, between storyEvent2 and item6Get.
			if(!Globals.flags["storyEvent2"]){
				GameScript.ObjectMoveIn(GO_detail2["room3detail2_cat1"]);
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_cat2"]);
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_screw"]);
			}else{
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_cat1"]);
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_cat2"]);
				if(!Globals.flags["item6Get"]){
					GameScript.ObjectMoveIn(GO_detail2["room3detail2_screw"]);
				}else{
					GameScript.ObjectMoveOut(GO_detail2["room3detail2_screw"]);
				}
			}
		} else if (Globals.nowStage == 2) {
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_cat1"]);
			GameScript.ObjectMoveIn(GO_detail2["room3detail2_cat2"]);
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_screw"]);
		} else if (Globals.nowStage == 3) {			
			if(!Globals.flags["storyEvent7"]){
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_cat1"]);
				GameScript.ObjectMoveIn(GO_detail2["room3detail2_cat2"]);
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_screw"]);
			}else{
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_cat1"]);
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_cat2"]);
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_screw"]);
			}
		}	
		
		// 毛糸２
		if (Globals.nowStage == 1) {
			GameScript.ObjectMoveIn(GO_detail2["room3detail2_wool1"]);
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_wool2"]);
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_wool_ball1"]);
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_wool_ball2"]);
		}
		else if (Globals.nowStage >= 2) {
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_wool1"]);
			GameScript.ObjectMoveIn(GO_detail2["room3detail2_wool2"]);
			// wool_ball1 is the click target for OnClickDetail_Key11Get. After item11Get it is
			// replaced by wool_ball2, which has no handler, so the item can be taken only once
			// from here.
			if(!Globals.flags["item11Get"]){
				GameScript.ObjectMoveIn(GO_detail2["room3detail2_wool_ball1"]);
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_wool_ball2"]);
			}else{
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_wool_ball1"]);
				GameScript.ObjectMoveIn(GO_detail2["room3detail2_wool_ball2"]);
			}
		}

		// クエストボックス２
		if(!Globals.flags["leverDown"]){
			GameScript.ObjectMoveIn(GO_detail2["room3detail2_quest_box1"]);
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_quest_box2"]);
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_quest_box3"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail2["room3detail2_quest_box1"]);
			if(!Globals.flags["R3_ButtonPanelQuestClear"]){				
				GameScript.ObjectMoveIn(GO_detail2["room3detail2_quest_box2"]);
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_quest_box3"]);
			}else{	
				GameScript.ObjectMoveOut(GO_detail2["room3detail2_quest_box2"]);
				GameScript.ObjectMoveIn(GO_detail2["room3detail2_quest_box3"]);
			}
		}

		// クエストレバー
		if(!Globals.flags["leverDown"]){
			// The OK button is shown only with the lever down. Together with the leverDown check
			// in R3_ButtonPanelClickPanel, this keeps the panel inactive until then.
			GameScript.ObjectMoveIn(GO_detail3["room3detail3_lever1"]);
			GameScript.ObjectMoveOut(GO_detail3["room3detail3_lever2"]);
			GameScript.ObjectMoveOut(GO_detail3["room3detail3_button_ok"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail3["room3detail3_lever1"]);
			GameScript.ObjectMoveIn(GO_detail3["room3detail3_lever2"]);
			GameScript.ObjectMoveIn(GO_detail3["room3detail3_button_ok"]);
		}

		// 回答
		if(!Globals.flags["R3_ButtonPanelQuestClear"]){
			GameScript.ObjectMoveOut(GO_detail3["answer_after"]);
		}else{
			GameScript.ObjectMoveIn(GO_detail3["answer_after"]);
		}
		
		// The key in the bottle stays visible, and clickable, until item13Get is set.
		if(!Globals.flags["item13Get"]){
			GameScript.ObjectMoveIn(GO_detail4["room3detail4_key"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail4["room3detail4_key"]);
		}	

		// クエスト底板
		if(!Globals.flags["item18Use_plate"]){
			// The bottom plate has three steps: screwed plate until item18Use_plate, loose plate
			// until bottlePlateOpen, then the spices until item19Get, after which nothing remains.
			GameScript.ObjectMoveIn(GO_detail4["room3detail4_bottom_plate1"]);
			GameScript.ObjectMoveOut(GO_detail4["room3detail4_bottom_plate2"]);
			GameScript.ObjectMoveOut(GO_detail4["room3detail4_spices"]);
		}else if(!Globals.flags["bottlePlateOpen"]){
			GameScript.ObjectMoveOut(GO_detail4["room3detail4_bottom_plate1"]);
			GameScript.ObjectMoveIn(GO_detail4["room3detail4_bottom_plate2"]);
			GameScript.ObjectMoveOut(GO_detail4["room3detail4_spices"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail4["room3detail4_bottom_plate1"]);
			GameScript.ObjectMoveOut(GO_detail4["room3detail4_bottom_plate2"]);
			if(!Globals.flags["item19Get"]){
				GameScript.ObjectMoveIn(GO_detail4["room3detail4_spices"]);
			}else{
				GameScript.ObjectMoveOut(GO_detail4["room3detail4_spices"]);
			}
		}			

	}
	//----------------ディテイルメニュー--------------//
	/// <summary>
	/// ゼンマイ
	/// </summary>
	public static void OnClickDetail_ScrewGet () {
		// Item pickups share one pattern. While itemAll is set, the pickup is refused with a
		// notice. Otherwise the item is added, its Get flag is set, the scene is redrawn, and the
		// ItemGet overlay shows sprite item_get_N with a sound. The dialogue script also carries a
		// changeimagesbyflag() line.
		if (!Globals.flags ["itemAll"]) {
			GameScript.GetItem(6);
			Globals.flags["item6Get"] = true;
			ChangeImagesByFlag ();

			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_6");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE ("Sound/item_get", 1, 1.0f);

			GameScript.StartEventMode (new string[] {
				"text ゼンマイを見つけました♪@ charlotte_warai",
				"changeimagesbyflag()",
            }); 

			// Progress is a running total in Globals.count["parcentage"]. Each successful action
			// adds smallParcent or middleParcent, and ParcentageImage then redraws the indicator.
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.smallParcent;
			GameScript.ParcentageImage ();
		} else {
			// アイテム欄いっぱいだったら
			GameScript.StartEventMode (new string[] {
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@",
			});				
		}
	}

	/// <summary>
	/// サンドペーパー
	/// </summary>
	public static void OnClickDetail_SandpaperUse () {
		// Item 10 cuts the hole. It is removed from the inventory, and item10Use swaps both hole
		// variants. Items 5 and 7, which are used on the cut hole, only get a different line here,
		// and any other selection gets a default line.
		if (Globals.selectedItem == 10) {
			GameScript.LostItem (10);
			Globals.flags ["item10Use"] = true;
			ChangeImagesByFlag ();
			GameScript.StartEventMode (new string[] {
				"text 少しぐらい削っても怒られないわよね？@ charlotte_hajirai",
			});
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.middleParcent;
			GameScript.ParcentageImage ();
		} else if (Globals.selectedItem == 5) {
			GameScript.StartEventMode (new string[] {
				"text この穴じゃ小さいわね@ charlotte_komari",
			});
		} else if (Globals.selectedItem == 7) {
			GameScript.StartEventMode (new string[] {
				"text この穴じゃ小さいわね@ charlotte_komari",
			});
		} else {
			GameScript.StartEventMode (new string[] {
				"text この扉、よく見るとボロボロね@ charlotte_ikari",
			});
		}
	}
		
	/// <summary>
	/// 狼の耳アイテム==================================
	/// </summary>
	public static void OnClickDetail_WolfEarUse () {
		// Items 5 and 7 can be placed in either order. Each sets its own Use flag, and only the
		// one placed second, which finds the other flag already set, adds middleParcent and sends
		// the clear event labelled 6. Placing the first item only gives a reminder line.
		if (Globals.selectedItem == 5) {
			GameScript.LostItem (5);
			Globals.flags ["item5Use"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/throw", 1, 1.0f);
			if (Globals.flags ["item7Use"]) {
				Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.middleParcent;
				GameScript.ParcentageImage ();
				GameScript.StartEventMode (new string[] { // 耳２の場面
					"text ふぅ、これで扉を開けても大丈夫ね\n上手くやってくれるかしら？@ charlotte_niga",

				});
				webclapUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "6");
			} else {
				GameScript.StartEventMode (new string[] { // 耳２の場面
					"text サクラちゃん、耳忘れてるよ！@ charlotte_ikari",
					"text あれれ？@ sakura_niga",

				});
			}
		} else if (Globals.selectedItem == 7) {
			GameScript.LostItem (7);
			Globals.flags ["item7Use"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/throw", 1, 1.0f);
			if (Globals.flags ["item5Use"]) {
				Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.middleParcent;
				GameScript.ParcentageImage ();
				GameScript.StartEventMode (new string[] { // 耳１の場面
					"text ふぅ、これで扉を開けても大丈夫ね\n上手くやってくれるかしら？@ charlotte_niga",
				});
				webclapUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "6");
			} else {
				GameScript.StartEventMode (new string[] { // 耳２の場面
					"text サクラちゃん、耳忘れてるよ！@ charlotte_ikari",
					"text あれれ？@ sakura_niga",

				});
			}
		} else {
			// With no ear item selected, clicking the cut hole only plays a line of dialogue.
			GameScript.StartEventMode (new string[] { // 狼の耳
				"text えへへ、穴開けちゃった♪@ charlotte_niga",

			});
		}
	}

	/// <summary>
	/// 扉オープン======================================
	/// </summary>
	public static void OnClick_DoorOpen () {
        // ステージ１
        if (Globals.nowStage == 1){
			// 扉２開いてる
			if (Globals.flags ["item5Use"] && Globals.flags ["item7Use"]) {
				// Stage, area and room are set to 2, 1 and 1 before the event starts, so nowStage
				// is already 2 by the next click and further door clicks take the stage 2 branch.
				// The script itself sets earOn, doorOpen_room3 and storyEvent3 and drops item 3.
				if(!Globals.flags ["storyEvent3"]){
				Globals.nowStage = 2;
				Globals.nowArea = 1;
				Globals.nowRoom = 1;
				GameScript.StartEventMode (new string[] { // 耳２の場面
					"flag earOn true",
					"flag doorOpen_room3 true",
					"changeimagesbyflag()",
					"voice 20",
					"textbig お婆さんの耳はどうしてそんなに大きいの？@ charlotte_hohoemi", //　おばあさんとサクラの会話
					"voice 21",
					"textbig え？？えっと…@ sakura_niga",
					"voice 22",
					"textbig ごめん、質問を変えるね@ charlotte_niga",
					"voice 23",
					"textbig お婆さんの口はどうしてそんなに大きいの？@ charlotte_hohoemi",
					"voice 24",
					"textbig …@ sakura_komari",
					"voice 25",
					"textbig なんでだろう…胸が小さいからかも…@ sakura_hajirai",
					"voice 26",
					"textbig !?@ charlotte_odoroki",
					"voice 27",
					"textbig 一旦逃げよう！！@ charlotte_ikari",
					"itemlost 3",
					"flag storyEvent3 true",
					"flag moveButtonOn false",
					"changeimagesbyflag()",
					"changetexture()",
					"setactiveroomlayout()",
					"blackout()",
				});
			}
			} else {
				// Without both ear items, the message depends only on whether storyEvent2 has
				// happened.
				if(!Globals.flags ["storyEvent2"]){
					GameScript.StartEventMode (new string[] { // おばあさんと会う前
						"text おばあさんの部屋の扉です。\nまだ開けるには早いわね@ charlotte_niga",
					});
				}else{
					GameScript.StartEventMode (new string[] { // おばあさんと会った後
						"text 会わずに狼の耳を届けなきゃ@ charlotte_niga",
					});
				}
			}
		}
        // ステージ２
        else if (Globals.nowStage == 2){
            // In stage 2 the door only repeats a reminder line and changes nothing.
            GameScript.StartEventMode(new string[] { // 扉のクリック
                "text スープを完成させなきゃ@ charlotte_ikari",              
            });
        }
        // ステージ３
        else if (Globals.nowStage == 3) {
			// In stage 3 the full event needs item 21 and runs only before storyEvent7. Its script
			// lists itemlost 21 and sets storyEvent7, so it plays once and the message branch
			// below takes over.
			if (Globals.flags ["item21Get"]) {
				if(!Globals.flags ["storyEvent7"]){
					GameScript.StartEventMode (new string[] { // 狼の家到着
						"flag changeBackground true",
						"changeimagesbyflag()",
						"voice 36",
						"textbig 食べ物をたくさん食べたから眠ってるわ…@ charlotte_hohoemi",
						"voice 37",
						"textbig よかった、ここだけ台本と\nサクラちゃんの普段の生活が一致してる@ charlotte_niga",
						"voice 38",
						"textbig 狼覚悟！！@ charlotte_ikari",
						"voice 39",
						"textbig ぐ～@ sakura_niga",
						"voice 40",
						"textbig よし！悪い狼は倒したわ@ charlotte_warai",
						"itemlost 21",
						"flag storyEvent7 true",
						"flag changeBackground false",
						"changeimagesbyflag()",
					});
				}
			}else{
				if(!Globals.flags ["storyEvent7"]){
					GameScript.StartEventMode (new string[] { // 狼の家到着
						"text オオカミ退治の武器を探さなきゃ！@ charlotte_ikari",
					});
				}else{
					GameScript.StartEventMode (new string[] { // 狼の家到着
						"text 後は脱出するだけね@ charlotte_hohoemi",
					});
				}
			}
		}
	}

	/// <summary>
	/// 玉
	/// </summary>
	public static void OnClickDetail_Key11Get () {
		// Same pickup pattern as OnClickDetail_ScrewGet, for item 11 from the wool ball. It adds
		// smallParcent.
		if (!Globals.flags ["itemAll"]) {			
			GameScript.GetItem(11);
			Globals.flags["item11Get"] = true;
			ChangeImagesByFlag ();

			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_11");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE ("Sound/item_get", 1, 1.0f);

			GameScript.StartEventMode (new string[] {
				"text あっ、鍵だ！@ charlotte_odoroki",
				"changeimagesbyflag()",
			});

			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.smallParcent;
			GameScript.ParcentageImage ();
		} else {
			// アイテム欄いっぱいだったら
			GameScript.StartEventMode (new string[] {
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@",
			});					
		}
	}

	/// <summary>
	/// 油
	/// </summary>
	public static void OnClickDetail_OilUse () {
		// The lever takes two clicks. The first, with item 12 selected, oils it. The second, with
		// any selection, pulls it. Item 12 is removed only when item12Use_Lamp is already set, so
		// a single remaining use keeps it in the inventory.
		if (!Globals.flags ["item12Use_Lever"]) {			
			if (Globals.selectedItem == 12) {
				if (Globals.flags ["item12Use_Lamp"]) {
					GameScript.LostItem (12);
				}
				Globals.flags ["item12Use_Lever"] = true;
				ChangeImagesByFlag ();
				GameScript.StartEventMode (new string[] {
					"text これで動くかな？@ charlotte_hohoemi",
				});
				Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.smallParcent;
				GameScript.ParcentageImage ();
			} else{
				GameScript.StartEventMode (new string[] { 
					"text このレバー錆付いてるわ@ charlotte_naki",
				});
			}
		} else {
			// leverDown swaps in lever2 and the OK button, unlocks clicks on the panel buttons,
			// and sends the clear event labelled 7.
			Globals.flags ["leverDown"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/lever_switch", 1, 1.0f);
			GameScript.StartEventMode (new string[] {
				"text やったね♪@ charlotte_warai",
			});
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.smallParcent;
			GameScript.ParcentageImage ();
			webclapUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "7");
		}
	}

	/// <summary>
	/// 小鍵
	/// </summary>
	public static void OnClickDetail_Key13Get () {
		// Same pickup pattern, for the small key, item 13. This pickup adds middleParcent rather
		// than smallParcent.
		if (!Globals.flags ["itemAll"]) {			
			GameScript.GetItem(13);
			Globals.flags["item13Get"] = true;
			ChangeImagesByFlag ();

			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_13");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE ("Sound/item_get", 1, 1.0f);

			GameScript.StartEventMode (new string[] { // 小鍵入手
				"text どこの鍵かしら？@ charlotte_ikari",
				"changeimagesbyflag()",
			});

			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.middleParcent;
			GameScript.ParcentageImage ();
		} else {
			// アイテム欄いっぱいだったら
			GameScript.StartEventMode (new string[] {
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@",
			});					
		}
	}

	/// <summary>
	/// ドライバー　底板
	/// </summary>
	public static void OnClickDetail_DriverUse_Plate () {
		// Works like the oil step: item 18 is removed only when item18Use_Curtain is already set.
		// Any other selection does nothing and gives no message.
		if (Globals.selectedItem == 18) {
			if (Globals.flags ["item18Use_Curtain"]) {
				GameScript.LostItem (18);
			}
			Globals.flags ["item18Use_plate"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/nail", 1, 1.0f);
			GameScript.StartEventMode (new string[] { // ドライバー
				"text 何かこの奥怪しいな…@ charlotte_ikari",
			});
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.smallParcent;
			GameScript.ParcentageImage ();
		}
	}

	/// <summary>
	/// 底板オープン
	/// </summary>
	public static void OnClickDetail_BottlePlateOpen () {
		// There is no item check here. This target is shown only after item18Use_plate is set, so
		// the driver step is already done whenever it can be clicked.
		Globals.flags ["bottlePlateOpen"] = true;
		ChangeImagesByFlag ();
	}

	/// <summary>
	/// 秘伝のスパイス
	/// </summary>
	public static void OnClickDetail_SpicesGet () {
		// Same pickup pattern, for item 19. This method sets item19Get but not item19Use, which is
		// the flag that brings in the stage 3 start button.
		if (!Globals.flags ["itemAll"]) {
			GameScript.GetItem(19);
			Globals.flags["item19Get"] = true;
			ChangeImagesByFlag ();

			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_19");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE ("Sound/item_get", 1, 1.0f);

			GameScript.StartEventMode (new string[] {
				"text 秘伝のスパイスを発見♪@ charlotte_warai",
				"changeimagesbyflag()",
			});

			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.smallParcent;
			GameScript.ParcentageImage ();
		} else {
			// アイテム欄いっぱいだったら
			GameScript.StartEventMode (new string[] {
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@",
			});					
		}
	}

	/// <summary>
	/// stage3スタート
	/// </summary>
	public static void OnClick_Stage3Start () {
		// Runs only before storyEvent6. Its script sets storyEvent6, which moves the start button
		// out, and sets moveButtonOn, which OnChangeRoom reads to restore the arrows.
		if (!Globals.flags ["storyEvent6"]) {
			GameScript.StartEventMode (new string[] { // 狼の家到着
				"voice 33",
				"textbig ふぅ、すごい量のご馳走だから@ charlotte_warai",
				"voice 34",
				"textbig 台本通りお腹いっぱいになってくれるはずね@ charlotte_warai",
				"voice 35",
				"textbig あとは武器を調達するだけよ！@ charlotte_ikari",
				"flag storyEvent6 true",
				"flag moveButtonOn true",
				"setactiveroomlayout()",
				"changeimagesbyflag()",
			});
		}			
	}



	//********************ボタンパネル**************************//
	/// <summary>
	/// ボタンパネルの数字リセット
	/// </summary>
	public static void R3_ButtonPanelResetPanel () {
		// Unsolved: clears count_button, the order entries and the buttonNum flags, and sets every
		// value back to 1. Solved: forces the answer values 2, 4, 5, 3, so the panel keeps showing
		// them on each room entry. Both paths redraw the sprites.
		if (!Globals.flags ["R3_ButtonPanelQuestClear"]) {
			count_button = 0;
			for (var i = 1; i <= 4; i++) {
				order[i] = 0;
				Globals.flags ["buttonNum" + i] = false;
			}
			button [1] = 1;
			button [2] = 1;
			button [3] = 1;
			button [4] = 1;
			R3_ButtonPanelSetPanelImage ();
		} else {
			button [1] = 2;
			button [2] = 4;
			button [3] = 5;
			button [4] = 3;
			R3_ButtonPanelSetPanelImage ();
		}
	}
		
	/// <summary>
	/// ボタンパネルのクリック
	/// </summary>
	public static void R3_ButtonPanelClickPanel (int buttonNumber) {
		// Clicks are ignored until the lever is down and after the panel is solved. A button's
		// first press records it in order, and every press, the first included, advances its
		// value. For example, pressing button 3 twice after a reset gives count_button 1, order[1]
		// = 3 and button[3] = 3.
		if (!Globals.flags ["R3_ButtonPanelQuestClear"] && Globals.flags ["leverDown"]) {
			if (!Globals.flags ["buttonNum" + buttonNumber]) {
				count_button++;
				order [count_button] = buttonNumber;
				Globals.flags ["buttonNum" + buttonNumber] = true;
			}
			button [buttonNumber] ++;
			// Values wrap from 6 back to 1, so a seventh press returns a button to where it
			// started.
			if (button [buttonNumber] > 6)
				button [buttonNumber] = 1;
			R3_ButtonPanelSetPanelImage ();
		}	
	}

	/// <summary>
	/// ボタンパネルの画像を設定
	/// </summary>
	public static void R3_ButtonPanelSetPanelImage () {
		// Each sprite name joins the button number and its value with no separator, so button 1
		// showing 2 uses room3detail3_button12. Values stay single digits because they are kept
		// within 1 to 6.
		ImageUtils.ChangeSprite(Room3.GO_detail3["button1"], "room3detail3_button1" + button [1]);
		ImageUtils.ChangeSprite(Room3.GO_detail3["button2"], "room3detail3_button2" + button [2]);
		ImageUtils.ChangeSprite(Room3.GO_detail3["button3"], "room3detail3_button3" + button [3]);
		ImageUtils.ChangeSprite(Room3.GO_detail3["button4"], "room3detail3_button4" + button [4]);
	}

	/// <summary>
	/// ボタンパネルのクリア判定
	/// </summary>
	public static void R3_ButtonPanelClearJudge () {
		// The panel is solved only if the buttons were first pressed in the order 3, 2, 1, 4 and
		// now show 2, 4, 5, 3. From a reset, one solution is button 3 four times, button 2 three
		// times, button 1 once, then button 4 twice. A button never pressed leaves a 0 in order,
		// so the check fails.
		if (order [1] == 3 && order [2] == 2 && order [3] == 1 && order [4] == 4 && button [1] == 2 && button [2] == 4 && button [3] == 5 && button [4] == 3) {
			Globals.flags ["R3_ButtonPanelQuestClear"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/key_open", 1, 1.0f);
			GameScript.StartEventMode (new string[] { // クリア
				"text サクラちゃん大丈夫かしら？@ charlotte_niga",
			});
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.smallParcent;
			GameScript.ParcentageImage ();
			// Clear event labelled 8. Any wrong answer takes the else branch and resets the whole
			// panel, including the recorded order.
			webclapUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "8");
		} else {
			R3_ButtonPanelResetPanel ();
		}
	}
}
