/*
 * Drives room 6 of the game. Initialize looks up the room layout and its six detail layouts,
 * caches their children in dictionaries, and attaches a handler to every click target. The
 * handlers change Globals.flags, the inventory and the progress count, then call
 * ChangeImagesByFlag, which decides from those flags alone which objects are moved in or out. Two
 * puzzles keep static state here: the block puzzle's panel digits and the box puzzle's recorded
 * press sequence. OnChangeRoom clears both unless they are already solved. Initialize must run
 * before OnChangeRoom, ChangeImagesByFlag or any handler, because they all read the fields it
 * fills.
 */
using UnityEngine;
using System.Collections.Generic;

using static com.webclap.unityLibraries.LS;

/// <summary>
/// Every member except Loop is static, so the puzzle state below is shared and kept across visits
/// to the room until OnChangeRoom resets it.
/// </summary>
public class Room6 : MonoBehaviour {
	/// <summary>
	/// Close-up overlays. 1 opens from the rack, 2 and 3 from the quest box inside 1, 4 from door2,
	/// 5 from the wall holes and 6 from the wall quest.
	/// </summary>
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;
	public static GameObject detailLayout5;
	public static GameObject detailLayout6;

	/// <summary>
	/// Children of the main room layout and of each detail layout, looked up by the names used
	/// throughout. A name that is missing throws KeyNotFoundException, and so does any lookup
	/// before Initialize replaces these empty dictionaries.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail5 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail6 = new Dictionary<string, GameObject>();

	/// <summary>
	/// Block puzzle digits, used at indices 1 to 3 only; index 0 is never read. A value is 0 after
	/// a reset and then cycles 1, 2, 3 on clicks. The solution is 1, 3, 2.
	/// </summary>
	public static int[] panel = new int[4];
	/// <summary>
	/// How many presses have been recorded into order for the box puzzle, from 0 up to 12.
	/// </summary>
	public static int count_button;
	/// <summary>
	/// Box puzzle press sequence. Indices 1 to 12 hold button numbers 1 to 4 in click order and
	/// index 0 is never written, so a length of 13 caps recording at 12 presses.
	/// </summary>
	public static int[] order = new int[13];

	/// <summary>
	/// Registers every click handler. Most handlers read flags at click time. The box puzzle card
	/// handlers are the exception: they are attached only if that puzzle is unsolved at the moment
	/// Initialize runs.
	/// </summary>
	public static void Initialize () {
		detailLayout1 = Control.subLayouts["Room6Detail1"];
		detailLayout2 = Control.subLayouts["Room6Detail2"];
		detailLayout3 = Control.subLayouts["Room6Detail3"];
		detailLayout4 = Control.subLayouts["Room6Detail4"];
		detailLayout5 = Control.subLayouts["Room6Detail5"];
		detailLayout6 = Control.subLayouts["Room6Detail6"];

		// GO covers the main room view; the GO_detail dictionaries cover the overlays.
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room6"]);

		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject(detailLayout5);
		GO_detail6 = GameObjectUtils.FindAllChildrenGameObject(detailLayout6);

		ClickEvent.SetOnClickEvent(GO["room6_stairs"], ()=>{
			OnClick_MoveRoom1();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent(GO["room6_cat_button"], ()=>{
			OnClick_ButtonCatGet();
		}, UIButtonMessage.Trigger.OnClick);

		// Each detail view is opened after the same three steps: setting parcentageImageOff, then
		// calling ParcentageImageOff and SetDetailModeArrow.
		ClickEvent.SetOnClickEvent(GO["room6_rack"], ()=>{
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout1.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent(GO_detail1["room6detail1_scissors"], ()=>{
			OnClickDetail_ScissorsGet();
		}, UIButtonMessage.Trigger.OnClick);

		// All three quest box variants share one handler that never reads i, so no per-iteration
		// copy is needed. Before the box puzzle is solved the box opens detail 2; afterwards it
		// opens detail 3 with a door sound.
		for (int i=1; i<=3; i++) {
			ClickEvent.SetOnClickEvent(GO_detail1["room6detail1_quest_box"+i], ()=>{
				Globals.flags["parcentageImageOff"] = true;
				GameScript.ParcentageImageOff();
				GameScript.SetDetailModeArrow();
				if (!Globals.flags["R6_BoxQuestClear"]) { 
					detailLayout1.SetActive(false);
					detailLayout2.SetActive(true);
				}
				else {
					detailLayout1.SetActive(false);
					detailLayout3.SetActive(true);
					Sound.PlaySE("Sound/small_door");
				}
			}, UIButtonMessage.Trigger.OnClick);
		}

		ClickEvent.SetOnClickEvent(GO_detail2["room6detail2_button_hole"], ()=>{
			OnClickDetail_CatButtonUse();
		}, UIButtonMessage.Trigger.OnClick);

		// Attached only while the box puzzle is unsolved at startup; R6_BoxQuestClickCard checks
		// the flags again itself.
		if (!Globals.flags["R6_BoxQuestClear"]) { 
			for (int i=1; i<=4; i++) {
				// C# for-loop variables are shared across iterations. Without this copy every
				// handler would see i after the loop ends (5) and pass a number that
				// R6_BoxQuestClickCard ignores.
				int i_copy = i;
				ClickEvent.SetOnClickEvent(GO_detail2["button"+i_copy], ()=>{
					R6_BoxQuestClickCard(i_copy);
				}, UIButtonMessage.Trigger.OnClick);
			}
		}

		// OK only judges while the puzzle is unsolved; after that the click does nothing.
		ClickEvent.SetOnClickEvent(GO_detail2["room6detail2_button_ok"], ()=>{
			if (!Globals.flags["R6_BoxQuestClear"]) {
				R6_BoxQuestClearJudge();
			}
		}, UIButtonMessage.Trigger.OnClick);

		// answer_after is moved in only once the box puzzle is solved, and it switches from detail
		// 2 straight to detail 3.
		ClickEvent.SetOnClickEvent(GO_detail2["answer_after"], ()=>{
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout2.SetActive(false);
			detailLayout3.SetActive(true);
			Sound.PlaySE("Sound/small_door");
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent(GO_detail3["room6detail3_handle"], ()=>{
			OnClickDetail_HandleGet();
		}, UIButtonMessage.Trigger.OnClick);

		// door2 is moved in only after the block puzzle is solved, and it leads to detail 4.
		ClickEvent.SetOnClickEvent(GO["room6_door2"], ()=>{
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout4.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent(GO_detail4["room6detail4_foods"], ()=>{
			OnClickDetail_FoodsGet();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent(GO_detail4["room6detail4_hammer"], ()=>{
			OnClickDetail_HammerGet();
		}, UIButtonMessage.Trigger.OnClick);

		// Whichever of the four wall hole images is currently moved in, each one opens detail 5.
		for (int i=1; i<=4; i++) {
			ClickEvent.SetOnClickEvent(GO["room6_wall_hole"+i], ()=>{
				Globals.flags["parcentageImageOff"] = true;
				GameScript.ParcentageImageOff();
				GameScript.SetDetailModeArrow();
				detailLayout5.SetActive(true);
			}, UIButtonMessage.Trigger.OnClick);
		}

		ClickEvent.SetOnClickEvent(GO_detail5["room6detail5_bricks"], ()=>{
			OnClickDetail_BricksTap();
		}, UIButtonMessage.Trigger.OnClick);

		// The hole, light and eye handlers act on objects that ChangeImagesByFlag shows at
		// different stages of the wall hole sequence.
		ClickEvent.SetOnClickEvent(GO_detail5["room6detail5_hole"], ()=>{
			OnClickDetail_LampUse();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent(GO_detail5["room6detail5_light"], ()=>{
			OnClickDetail_DriverGet();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent(GO_detail5["room6detail5_eye"], ()=>{
			OnClickDetail_CatEyeTap();
		}, UIButtonMessage.Trigger.OnClick);

		// Either wall quest variant opens detail 6.
		for (int i=1; i<=2; i++) {
			ClickEvent.SetOnClickEvent(GO["room6_wall_quest"+i], ()=>{
				Globals.flags["parcentageImageOff"] = true;
				GameScript.ParcentageImageOff();
				GameScript.SetDetailModeArrow();
				detailLayout6.SetActive(true);
			}, UIButtonMessage.Trigger.OnClick);
		}

		ClickEvent.SetOnClickEvent(GO_detail6["room6detail6_hole"], ()=>{
			OnClickDetail_WoodBlockUse();
		}, UIButtonMessage.Trigger.OnClick);

		for (int i=1; i<=3; i++) {
			// The same per-iteration copy as above, so each panel handler passes its own index 1
			// to 3.
			int i_copy = i;
			ClickEvent.SetOnClickEvent(GO_detail6["panel" + i_copy], ()=>{
				if (!Globals.flags["R6_BlockQuestClear"]) {
					R6_BlockQuestClickPanel(i_copy);
				}
			}, UIButtonMessage.Trigger.OnClick);
		}

		ClickEvent.SetOnClickEvent(GO_detail6["room6detail6_button_ok"], ()=>{
			if (!Globals.flags["R6_BlockQuestClear"]) {
				R6_BlockQuestClearJudge();
			}
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent(GO["room6_door1"], ()=>{
			// door1 is shown only while the block puzzle is unsolved, and clicking it only shows a
			// message.
			GameScript.StartEventMode("text どうやって開けるんだろう？@ charlotte_komari");
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent(GO_detail4["room6detail4_poster"], ()=>{
			GameScript.StartEventMode("text 猫…の後は何だろう？@ charlotte_niga");
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent(GO["room6_cat"], ()=>{
			// The cat ignores clicks until item 22 has been picked up.
			if (!Globals.flags["item22Get"]) { return; }
			Sound.PlaySE("Sound/cat");
			GameScript.StartEventMode("text 猫はお気楽でいいですねー@ charlotte_warai");
		}, UIButtonMessage.Trigger.OnClick);
	}

	/// <summary>
	/// Runs when the room is entered. It closes every detail overlay so the room opens in the main
	/// view. It then discards unfinished puzzle input (panels back to 0, press sequence emptied);
	/// solved puzzles keep their solved state. Finally it turns the arrows off and refreshes
	/// visibility.
	/// </summary>
	public static void OnChangeRoom () {
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		detailLayout4.SetActive(false);
		detailLayout5.SetActive(false);
		detailLayout6.SetActive(false);
		R6_BlockQuestResetPanel();
		R6_BoxQuestSetImage();
		GameScript.SetArrowOff();
		ChangeImagesByFlag();
	}
	
	void Loop () {
	}

	/// <summary>
	/// Recomputes the visibility of every flag-dependent object from Globals.flags alone, so it can
	/// be called after any flag change. In most groups one branch moves one variant in and the
	/// others out, so only one variant shows at a time.
	/// </summary>
	public static void ChangeImagesByFlag () {
		// The cat and its button appear only once catEyeTap is set. The button then leaves after
		// item 22 is taken, while the cat stays.
		if (!Globals.flags["catEyeTap"])  { 
			GameScript.ObjectMoveOut(GO["room6_cat"]);
			GameScript.ObjectMoveOut(GO["room6_cat_button"]);
		}
		else {
			GameScript.ObjectMoveIn(GO["room6_cat"]);
			if (!Globals.flags["item22Get"])  { 
				GameScript.ObjectMoveIn(GO["room6_cat_button"]);
			}
			else {
				GameScript.ObjectMoveOut(GO["room6_cat_button"]);
			}
		}
		if (!Globals.flags["item14Get"])  { 
			GameScript.ObjectMoveIn(GO["room6_scissors"]);
		}
		else {
			GameScript.ObjectMoveOut(GO["room6_scissors"]);
		}

		// Once item 22 is used, box variant 3 replaces variant 1; variant 2 is moved out in both
		// branches.
		if (!Globals.flags["item22Use"])  { 
			GameScript.ObjectMoveIn(GO["room6_quest_box1"]);
			GameScript.ObjectMoveOut(GO["room6_quest_box2"]);
			GameScript.ObjectMoveOut(GO["room6_quest_box3"]);
		}
		else {
			GameScript.ObjectMoveOut(GO["room6_quest_box1"]);
			GameScript.ObjectMoveOut(GO["room6_quest_box2"]);
			GameScript.ObjectMoveIn(GO["room6_quest_box3"]);
		}

		// Solving the block puzzle swaps door1 for door2.
		if (!Globals.flags["R6_BlockQuestClear"])  { 
			GameScript.ObjectMoveIn(GO["room6_door1"]);
			GameScript.ObjectMoveOut(GO["room6_door2"]);
		}
		else {
			GameScript.ObjectMoveOut(GO["room6_door1"]);
			GameScript.ObjectMoveIn(GO["room6_door2"]);
		}

		// Wall hole stages, in order: hole1 before bricksTap; hole2 until item 17 is used; hole3
		// until item 18 is taken; hole2 again until storyEvent7; hole4 until catEyeTap; then none.
		// Example: with bricksTap, item17Use and item18Get true and storyEvent7 false, the code
		// shows hole2.
		if (!Globals.flags["bricksTap"])  { 
			GameScript.ObjectMoveIn(GO["room6_wall_hole1"]);
			GameScript.ObjectMoveOut(GO["room6_wall_hole2"]);
			GameScript.ObjectMoveOut(GO["room6_wall_hole3"]);
			GameScript.ObjectMoveOut(GO["room6_wall_hole4"]);
		}
		else if (!Globals.flags["item17Use"])  { 
			GameScript.ObjectMoveOut(GO["room6_wall_hole1"]);
			GameScript.ObjectMoveIn(GO["room6_wall_hole2"]);
			GameScript.ObjectMoveOut(GO["room6_wall_hole3"]);
			GameScript.ObjectMoveOut(GO["room6_wall_hole4"]);
		}
		else {
			GameScript.ObjectMoveOut(GO["room6_wall_hole1"]);
			if (!Globals.flags["item18Get"])  { 
				GameScript.ObjectMoveOut(GO["room6_wall_hole2"]);
				GameScript.ObjectMoveIn(GO["room6_wall_hole3"]);
				GameScript.ObjectMoveOut(GO["room6_wall_hole4"]);
			}
			else if (!Globals.flags["storyEvent7"])  { 
				GameScript.ObjectMoveIn(GO["room6_wall_hole2"]);
				GameScript.ObjectMoveOut(GO["room6_wall_hole3"]);
				GameScript.ObjectMoveOut(GO["room6_wall_hole4"]);
			}
			else if (!Globals.flags["catEyeTap"])  { 
				GameScript.ObjectMoveOut(GO["room6_wall_hole2"]);
				GameScript.ObjectMoveOut(GO["room6_wall_hole3"]);
				GameScript.ObjectMoveIn(GO["room6_wall_hole4"]);
			}
			else {
				GameScript.ObjectMoveOut(GO["room6_wall_hole2"]);
				GameScript.ObjectMoveOut(GO["room6_wall_hole3"]);
				GameScript.ObjectMoveOut(GO["room6_wall_hole4"]);
			}
		}

		if (!Globals.flags["item15Use"])  { 
			GameScript.ObjectMoveIn(GO["room6_wall_quest1"]);
			GameScript.ObjectMoveOut(GO["room6_wall_quest2"]);
		}
		else {
			GameScript.ObjectMoveOut(GO["room6_wall_quest1"]);
			GameScript.ObjectMoveIn(GO["room6_wall_quest2"]);
		}

		if (!Globals.flags["item14Get"])  { 
			GameScript.ObjectMoveIn(GO_detail1["room6detail1_scissors"]);
		}
		else {
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_scissors"]);
		}

		if (!Globals.flags["item22Use"])  { 
			GameScript.ObjectMoveIn(GO_detail1["room6detail1_quest_box1"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_quest_box2"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_quest_box3"]);
		}
		else {
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_quest_box1"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_quest_box2"]);
			GameScript.ObjectMoveIn(GO_detail1["room6detail1_quest_box3"]);
		}

		// Before item 22 is used, detail 2 shows the hole and the button10 to button40 images.
		// Afterwards the clickable button1 to button4 and OK replace them, so the puzzle input can
		// only be reached after item 22 is placed.
		if (!Globals.flags["item22Use"])  { 
			GameScript.ObjectMoveIn(GO_detail2["room6detail2_button_hole"]);
			GameScript.ObjectMoveOut(GO_detail2["room6detail2_button_ok"]);
			GameScript.ObjectMoveIn(GO_detail2["room6detail2_button10"]);
			GameScript.ObjectMoveIn(GO_detail2["room6detail2_button20"]);
			GameScript.ObjectMoveIn(GO_detail2["room6detail2_button30"]);
			GameScript.ObjectMoveIn(GO_detail2["room6detail2_button40"]);
			GameScript.ObjectMoveOut(GO_detail2["button1"]);
			GameScript.ObjectMoveOut(GO_detail2["button2"]);
			GameScript.ObjectMoveOut(GO_detail2["button3"]);
			GameScript.ObjectMoveOut(GO_detail2["button4"]);
		}
		else {
			GameScript.ObjectMoveOut(GO_detail2["room6detail2_button_hole"]);
			GameScript.ObjectMoveIn(GO_detail2["room6detail2_button_ok"]);
			GameScript.ObjectMoveOut(GO_detail2["room6detail2_button10"]);
			GameScript.ObjectMoveOut(GO_detail2["room6detail2_button20"]);
			GameScript.ObjectMoveOut(GO_detail2["room6detail2_button30"]);
			GameScript.ObjectMoveOut(GO_detail2["room6detail2_button40"]);
			GameScript.ObjectMoveIn(GO_detail2["button1"]);
			GameScript.ObjectMoveIn(GO_detail2["button2"]);
			GameScript.ObjectMoveIn(GO_detail2["button3"]);
			GameScript.ObjectMoveIn(GO_detail2["button4"]);
		}
		if (!Globals.flags["R6_BoxQuestClear"])  { 
			GameScript.ObjectMoveOut(GO_detail2["answer_after"]);
		}
		else {
			GameScript.ObjectMoveIn(GO_detail2["answer_after"]);
		}

		if (!Globals.flags["item23Get"])  { 
			GameScript.ObjectMoveIn(GO_detail3["room6detail3_handle"]);
		}
		else {
			GameScript.ObjectMoveOut(GO_detail3["room6detail3_handle"]);
		}

		if (!Globals.flags["item16Get"])  { 
			GameScript.ObjectMoveIn(GO_detail4["room6detail4_foods"]);
		}
		else {
			GameScript.ObjectMoveOut(GO_detail4["room6detail4_foods"]);
		}

		if (!Globals.flags["item21Get"])  { 
			GameScript.ObjectMoveIn(GO_detail4["room6detail4_hammer"]);
		}
		else {
			GameScript.ObjectMoveOut(GO_detail4["room6detail4_hammer"]);
		}

		if (!Globals.flags["bricksTap"])  { 
			GameScript.ObjectMoveIn(GO_detail5["room6detail5_bricks"]);
			GameScript.ObjectMoveOut(GO_detail5["room6detail5_hole"]);
		}
		else {
			GameScript.ObjectMoveOut(GO_detail5["room6detail5_bricks"]);
			GameScript.ObjectMoveIn(GO_detail5["room6detail5_hole"]);
		}
		// The light shows only between item 17 being used and item 18 being taken, the same stage
		// as hole3 in the main room.
		if (!Globals.flags["item17Use"])  { 
			GameScript.ObjectMoveOut(GO_detail5["room6detail5_light"]);
		}
		else if (!Globals.flags["item18Get"])  { 
			GameScript.ObjectMoveIn(GO_detail5["room6detail5_light"]);
		}
		else {
			GameScript.ObjectMoveOut(GO_detail5["room6detail5_light"]);
		}
		// The eye shows after storyEvent7 and disappears once tapped, the same stage as hole4.
		if (!Globals.flags["storyEvent7"])  { 
			GameScript.ObjectMoveOut(GO_detail5["room6detail5_eye"]);
		}
		else if (!Globals.flags["catEyeTap"])  { 
			GameScript.ObjectMoveIn(GO_detail5["room6detail5_eye"]);
		}
		else {
			GameScript.ObjectMoveOut(GO_detail5["room6detail5_eye"]);
		}

		// Using item 15 hides the hole and reveals panel2 and the OK button; panels 1 and 3 are
		// not touched here.
		if (!Globals.flags["item15Use"])  { 
			GameScript.ObjectMoveIn(GO_detail6["room6detail6_hole"]);
			GameScript.ObjectMoveOut(GO_detail6["panel2"]);
			GameScript.ObjectMoveOut(GO_detail6["room6detail6_button_ok"]);
		}
		else {
			GameScript.ObjectMoveOut(GO_detail6["room6detail6_hole"]);
			GameScript.ObjectMoveIn(GO_detail6["panel2"]);
			GameScript.ObjectMoveIn(GO_detail6["room6detail6_button_ok"]);
		}
	}

	/// <summary>
	/// Awards the hint coin. It sets the coin flag, increments the coin count by one, shows the
	/// ItemGet popup with the coin sprite, then refreshes visibility and sends an analytics event.
	/// </summary>
	public static void HintCoin6Get () {
		Globals.coinFlags["hintCoin6Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin");
		GameScript.StartEventMode("textonly ヒントコインを入手しました@");
		ChangeImagesByFlag();
		webclapUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "6");
	}

	/// <summary>
	/// Leaves by the stairs. Area and room are set to 1 first, so ChangeTexture and
	/// SetActiveRoomLayout act on the new location.
	/// </summary>
	public static void OnClick_MoveRoom1 () {
		Globals.nowArea = 1;
		Globals.nowRoom = 1;
		GameScript.ChangeTexture();
		GameScript.SetActiveRoomLayout();
		ChangeImagesByFlag();
	}

	/// <summary>
	/// Pick-up pattern shared by the methods below. A full inventory (itemAll) shows a message and
	/// returns before any state changes. Otherwise the item is added, its Get flag set, visibility
	/// refreshed so the picked object disappears, the ItemGet popup shows item_get_N, and progress
	/// grows by smallParcent.
	/// </summary>
	public static void OnClickDetail_ScissorsGet () {
		if (Globals.flags["itemAll"]) { 
			GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
			return; 
		}
		GameScript.GetItem(14);
		Globals.flags["item14Get"] = true;
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_14");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/item_get");
		GameScript.StartEventMode("text ハサミ発見♪@ charlotte_warai", "changeimagesbyflag()");
		Globals.count["parcentage"] += GameScript.smallParcent;
		GameScript.ParcentageImage();
	}

	public static void OnClickDetail_WoodBlockUse () {
		// Only item 15 as the selected item works; any other selection just shows a message. On
		// success the item is removed and item15Use drives the detail 6 change.
		if (Globals.selectedItem != 15) { 
			GameScript.StartEventMode("text この窪みは何だろう？@ charlotte_komari");
			return;
		}
		GameScript.LostItem(15);
		Globals.flags["item15Use"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/mono_in");
	}

	public static void OnClickDetail_FoodsGet () {
		if (Globals.flags["itemAll"]) { 
			GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
			return; 
		}
		GameScript.GetItem(16);
		Globals.flags["item16Get"] = true;
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_16");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/item_get");
		GameScript.StartEventMode("text 食材ゲット♪@ charlotte_warai", "changeimagesbyflag()");
		Globals.count["parcentage"] += GameScript.smallParcent;
		GameScript.ParcentageImage();
		webclapUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "9");
	}

	/// <summary>
	/// No precondition. bricksTap hides the bricks and shows the hole in detail 5, and moves the
	/// main wall from hole1 to hole2.
	/// </summary>
	public static void OnClickDetail_BricksTap () {
		Globals.flags["bricksTap"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/object_down");
		GameScript.StartEventMode("text あれっ？レンガがとれちゃった@ charlotte_odoroki");
	}

	public static void OnClickDetail_LampUse () {
		if (Globals.selectedItem != 17) { 
			// Once item 17 has been placed, clicking the hole with another selection is silent
			// instead of repeating the message.
			if (Globals.flags["item17Use"]) { return; }
			GameScript.StartEventMode("text 暗くて何も見えないわ@ charlotte_komari");
			return;
		}
		GameScript.LostItem(17);
		Globals.flags["item17Use"] = true;
		ChangeImagesByFlag();
		GameScript.StartEventMode("text あれっ？何かあるみたいね@ charlotte_ikari");
		Globals.count["parcentage"] += GameScript.smallParcent;
		GameScript.ParcentageImage();
	}

	/// <summary>
	/// Reachable only while the light is shown, between item 17 being used and item 18 being taken.
	/// </summary>
	public static void OnClickDetail_DriverGet () {
		if (Globals.flags["itemAll"]) { 
			GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
			return; 
		}
		GameScript.GetItem(18);
		Globals.flags["item18Get"] = true;
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_18");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/item_get");
		GameScript.StartEventMode("text こんな所にドライバーがあったわ@ charlotte_ikari", "changeimagesbyflag()");
		Globals.count["parcentage"] += GameScript.smallParcent;
		GameScript.ParcentageImage();
	}

	public static void OnClickDetail_HammerGet () {
		// Needs item 20 selected and a free slot. Both checks run before LostItem, so a failure
		// leaves item 20 held and nothing changed. On success item 20 is consumed and item 21 is
		// given in its place.
		if (Globals.selectedItem != 20) { 
			GameScript.StartEventMode("text この木は何だろう？穴が開いてるけど…@ charlotte_komari");
			return;
		}
		if (Globals.flags["itemAll"]) { 
			GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
			return; 
		}
		GameScript.LostItem(20);
		Globals.flags["item20Use"] = true;
		GameScript.GetItem(21);
		Globals.flags["item21Get"] = true;
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_21");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/item_get");
		GameScript.StartEventMode("text ハンマーの完成！これで武器もそろったわ！@ charlotte_ikari", "changeimagesbyflag()");
		Globals.count["parcentage"] += GameScript.smallParcent;
		GameScript.ParcentageImage();
		webclapUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "11");
	}

	/// <summary>
	/// Setting catEyeTap reveals the cat and its button in the main room and ends the wall hole
	/// stages.
	/// </summary>
	public static void OnClickDetail_CatEyeTap () {
		Globals.flags["catEyeTap"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/cat");
		GameScript.StartEventMode("text きゃー@ charlotte_odoroki");
	}

	/// <summary>
	/// Same pick-up pattern, but progress grows by middleParcent.
	/// </summary>
	public static void OnClick_ButtonCatGet () {
		if (Globals.flags["itemAll"]) { 
			GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
			return; 
		}
		GameScript.GetItem(22);
		Globals.flags["item22Get"] = true;
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_22");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/item_get");
		GameScript.StartEventMode("text 猫のボタンですね@ charlotte_hohoemi", "changeimagesbyflag()");
		Globals.count["parcentage"] += GameScript.middleParcent;
		GameScript.ParcentageImage();
	}

	public static void OnClickDetail_CatButtonUse () {
		// Requires item 22 selected. On success item22Use swaps the box to variant 3 and enables
		// the box puzzle buttons, and progress grows by largeParcent.
		if (Globals.selectedItem != 22) { 
			GameScript.StartEventMode("text あれっ？ボタンがない…@ charlotte_komari");
			return;
		}
		GameScript.LostItem(22);
		Globals.flags["item22Use"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/mono_in");
		GameScript.StartEventMode("text 猫さんがいたずらして取ってしまったのね@ charlotte_warai");
		Globals.count["parcentage"] += GameScript.largeParcent;
		GameScript.ParcentageImage();
	}

	public static void OnClickDetail_HandleGet () {
		if (Globals.flags["itemAll"]) { 
			GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
			return; 
		}
		GameScript.GetItem(23);
		Globals.flags["item23Get"] = true;
		ChangeImagesByFlag();
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_23");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/item_get");
		GameScript.StartEventMode("text どこかの取っ手ね@ charlotte_hohoemi", "changeimagesbyflag()");
		Globals.count["parcentage"] += GameScript.smallParcent;
		GameScript.ParcentageImage();
	}

	/// <summary>
	/// Unsolved: all panels go to 0. Solved: they are set to the solution 1, 3, 2 so the digits
	/// keep showing it. Either way the digit images are redrawn.
	/// </summary>
	public static void R6_BlockQuestResetPanel () {
		if (!Globals.flags["R6_BlockQuestClear"])  { 
			panel[1] = 0;
			panel[2] = 0;
			panel[3] = 0;
			R6_BlockQuestSetPanelImage();
		}
		else {
			panel[1] = 1;
			panel[2] = 3;
			panel[3] = 2;
			R6_BlockQuestSetPanelImage();
		}
	}
	
	/// <summary>
	/// Advances one digit with wrap-around: 0, 1, 2, 3, then back to 1. For example, panel[2] at 3
	/// becomes 4 and then wraps to 1. The handlers pass panelNumber 1 to 3.
	/// </summary>
	public static void R6_BlockQuestClickPanel (int panelNumber) {
		if (!Globals.flags["R6_BlockQuestClear"]) { 
			panel[panelNumber]++;
			if (panel[panelNumber] > 3) {
				panel[panelNumber] = 1;
			}
			R6_BlockQuestSetPanelImage();
			Sound.PlaySE("Sound/put_hi");
		}
	}

	/// <summary>
	/// Sprite names are built from the digit, so a reset panel shows room6detail6_number0.
	/// </summary>
	public static void R6_BlockQuestSetPanelImage () {
		ImageUtils.ChangeSprite(GO_detail6["number1"], "room6detail6_number"+panel[1]);
		ImageUtils.ChangeSprite(GO_detail6["number2"], "room6detail6_number"+panel[2]);
		ImageUtils.ChangeSprite(GO_detail6["number3"], "room6detail6_number"+panel[3]);
	}

	/// <summary>
	/// Checks the exact combination 1, 3, 2. On success it sets the flag, refreshes visibility
	/// (swapping the doors) and adds middleParcent. A wrong guess resets all three panels to 0.
	/// </summary>
	public static void R6_BlockQuestClearJudge () {
		if (panel[1] == 1 && panel[2] == 3 && panel[3] == 2) {
			Globals.flags["R6_BlockQuestClear"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/key_open");
			GameScript.StartEventMode("text これぐらいの謎なら簡単ね♪@ charlotte_warai");
			Globals.count["parcentage"] += GameScript.middleParcent;
			GameScript.ParcentageImage();
		} 
		else {
			R6_BlockQuestResetPanel();
		}
	}

	/// <summary>
	/// Clears the recorded sequence and count unless the puzzle is solved. count_button is zeroed
	/// on every loop pass, which has the same effect as zeroing it once.
	/// </summary>
	public static void R6_BoxQuestSetImage () {
		if (!Globals.flags["R6_BoxQuestClear"])  { 
			for (int i=1; i<=12; i++) {
				count_button = 0;
				order[i] = 0;
			}
		}
	}
	
	/// <summary>
	/// Ignored once solved or before item 22 is used. Only button numbers 1 to 4 are recorded, and
	/// the count guard drops presses after the twelfth until a reset. Example: pressing 1 then 3
	/// leaves count_button at 2, order[1] at 1 and order[2] at 3.
	/// </summary>
	public static void R6_BoxQuestClickCard (int buttonNumber) {
		if (Globals.flags["R6_BoxQuestClear"]) { return; }
		if (!Globals.flags["item22Use"]) { return; }
		for (int i=1; i<=4; i++) {
			if (buttonNumber == i) {
				if (count_button >= order.Length - 1) { return; }
				count_button++;
				order[count_button] = buttonNumber;
				Sound.PlaySE("Sound/put_hi");
			}
		}
	}

	/// <summary>
	/// The sequence must be exactly 1, 3 four times and then 2, 4 twice, with all 12 slots filled;
	/// fewer presses leave zeros and fail. Success sets progress to 98 outright rather than adding
	/// to it. Failure clears the sequence so input starts over.
	/// </summary>
	public static void R6_BoxQuestClearJudge () {
		if (order[1]==1 && order[2]==3 && 
		    order[3]==1 && order[4]==3 && 
		    order[5]==1 && order[6]==3 && 
		    order[7]==1 && order[8]==3 && 
		    order[9]==2 && order[10]==4 && 
		    order[11]==2 && order[12]==4) {
			Globals.flags["R6_BoxQuestClear"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/key_open");
			GameScript.StartEventMode("text ふぅ、暗記って大変よね@ charlotte_niga", "text でも、頭の体操って思えばいいわよね♪@ charlotte_warai");
			Globals.count["parcentage"] = 98;
			GameScript.ParcentageImage();
		} 
		else {
			R6_BoxQuestSetImage();
			GameScript.StartEventMode("text あれっ？間違ってたみたい@ charlotte_naki");
		}
	}
	
}
