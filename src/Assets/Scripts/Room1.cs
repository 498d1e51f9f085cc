/*
 * Runs the first room of a Unity escape scene. Initialize looks up the room layout and its seven
 * detail sub-layouts, indexes their child objects by name and attaches click handlers. The
 * handlers change shared state in Globals (flags, selected item, progress count, current area and
 * room) and then call ChangeImagesByFlag, which moves each conditional object in or out to match
 * that state. OnChangeRoom hides the detail layouts, resets the eight-panel puzzle and starts the
 * opening event until openingEvent is set. Initialize must run before OnChangeRoom or
 * ChangeImagesByFlag, because both read the dictionaries it fills.
 */
using UnityEngine;
using System.Collections.Generic;
using static com.webclap.unityLibraries.LS;

public class Room1 : MonoBehaviour {
	/// <summary>
	/// Cached detail sub-layouts that open over the room; OnChangeRoom hides all seven, so no
	/// detail view stays open after a room change.
	/// </summary>
	public static GameObject detailLayout1, detailLayout2, detailLayout3, detailLayout4, detailLayout5, detailLayout6, detailLayout7;
	/// <summary>
	/// Name-to-object lookup for children of the main Room1 layout. It starts empty and is replaced
	/// in Initialize, so indexing it before that throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail5 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail6 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail7 = new Dictionary<string, GameObject>();

	/// <summary>
	/// State of the eight-panel puzzle, indexed by button number, so slot 0 is never read. Each
	/// used slot holds a value from 1 to 4, and R1_PanelQuestResetPanel starts them all at 1.
	/// </summary>
	public static int[] panel = new int[] { 0, 1, 1, 1, 1, 1, 1, 1, 1 };

	/// <summary>
	/// Fills every lookup and attaches the handlers. Each layout and child name used here must
	/// exist, because a missing dictionary key throws KeyNotFoundException and stops the rest of
	/// the setup.
	/// </summary>
	public static void Initialize () {
		detailLayout1 = Control.subLayouts["Room1Detail1"];
		detailLayout2 = Control.subLayouts["Room1Detail2"];
		detailLayout3 = Control.subLayouts["Room1Detail3"];
		detailLayout4 = Control.subLayouts["Room1Detail4"];
		detailLayout5 = Control.subLayouts["Room1Detail5"];
		detailLayout6 = Control.subLayouts["Room1Detail6"];
		detailLayout7 = Control.subLayouts["Room1Detail7"];
		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts["Room1"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject (detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject (detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject (detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject (detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject (detailLayout5);
		GO_detail6 = GameObjectUtils.FindAllChildrenGameObject (detailLayout6);
		GO_detail7 = GameObjectUtils.FindAllChildrenGameObject (detailLayout7);

		// HintPop.UPCoin gets HintPop.coinGet and two callbacks: the first records the coin
		// through HintCoin1Get, and the second shows the TitlePop layout.
		ClickEvent.SetOnClickEvent (GO["hint_coin1"], () => {
			HintPop.UPCoin (HintPop.coinGet, () => {
				HintCoin1Get();
			}, () => {
				Control.subLayouts["TitlePop"].SetActive(true);
			});
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO["tutorial"], () => {
			OnClick_Tutorial();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO["room1_door"], () => {
			OnClick_MoveArea2();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO["stage2_start"], () => {
			OnClick_Stage2Start();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO["room1_floor_door1"], () => {
			OnClick_KeyUse();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO["room1_floor_door2"], () => {
			OnClick_MoveRoom6();
		}, UIButtonMessage.Trigger.OnClick);

		// The three right-memo variants all open detail layout 1. ChangeImagesByFlag shows only
		// one of them at a time, so the handler needs no index.
		for(int i1=1; i1<=3; i1++){
			// Detail views open in this order: set parcentageImageOff, hide the percentage image,
			// switch the arrows to detail mode, then show the layout. Later detail handlers repeat
			// the same steps.
			ClickEvent.SetOnClickEvent(GO["room1_memo_right"+i1], () => {
				Globals.flags["parcentageImageOff"] = true;
				GameScript.ParcentageImageOff();
				GameScript.SetDetailModeArrow();
				detailLayout1.SetActive(true);
			}, UIButtonMessage.Trigger.OnClick);
		}
		ClickEvent.SetOnClickEvent (GO_detail1["room1detail1_memo1"], () => {
			OnClickDetail_RightMemoTap();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO_detail1["room1detail1_hole1"], () => {
			OnClickDetail_SpoonUse();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO_detail1["room1detail1_hole2"], () => {
			OnClickDetail_HoleTap();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO["room1_memo_left"], () => {
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout2.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		// The note swaps detail 4 for detail 3 instead of opening it on top, so closing detail 3
		// does not leave detail 4 behind it.
		ClickEvent.SetOnClickEvent (GO_detail4["room1detail4_note"], () => {
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout4.SetActive(false);
			detailLayout3.SetActive(true);
			Sound.PlaySE("Sound/paper", 1, 1.0f);
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO["room1_rack"], () => {
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout4.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		// Both vase images, before and after the wine is used, lead to the same detail view 5.
		for(int i1=1; i1<=2; i1++){
			ClickEvent.SetOnClickEvent (GO_detail4["room1detail4_vase"+i1], () => {
				Globals.flags["parcentageImageOff"] = true;
				GameScript.ParcentageImageOff();
				GameScript.SetDetailModeArrow();
				detailLayout4.SetActive(false);
				detailLayout5.SetActive(true);
			}, UIButtonMessage.Trigger.OnClick);
		}
		ClickEvent.SetOnClickEvent (GO_detail5["room1detail5_vase"], () => {
			OnClickDetail_WineUse();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO["room1_quest_box1"], () => {
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout6.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		for (int i1 = 1; i1<=8; i1++) {
			// A fresh copy is needed because every lambda in a C# for loop captures the same loop
			// variable. Without it, every button would see the final value 9, which is outside the
			// eight puzzle buttons.
			int i_copy = i1;
			ClickEvent.SetOnClickEvent (GO_detail6["button"+i_copy], () => {
				// The handler checks again at click time so that the panels stay fixed once the
				// puzzle is solved.
				if(!Globals.flags["R1_PanelQuestClear"]){
					R1_PanelQuestClickPanel(i_copy);
				}
			}, UIButtonMessage.Trigger.OnClick);
		}
		ClickEvent.SetOnClickEvent (GO_detail6["room1detail6_button_ok"], () => {
			if(!Globals.flags["R1_PanelQuestClear"]){
				R1_PanelQuestClearJudge();
			}
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO["room1_quest_box2"], () => {
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout7.SetActive(true);
			Sound.PlaySE("Sound/zgon", 1, 1.0f);
		}, UIButtonMessage.Trigger.OnClick);
		// answer_after is only moved in once the puzzle is cleared, and it leads to the same
		// detail view 7 as room1_quest_box2.
		ClickEvent.SetOnClickEvent (GO_detail6["answer_after"], () => {
			Globals.flags["parcentageImageOff"] = true;
			GameScript.ParcentageImageOff();
			GameScript.SetDetailModeArrow();
			detailLayout6.SetActive(false);
			detailLayout7.SetActive(true);
			Sound.PlaySE("Sound/zgon", 1, 1.0f);
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO_detail7["room1detail7_ink"], () => {
			OnClickDetail_FeatherUse();
		}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent (GO_detail2["room1detail2_memo"], () => {
			GameScript.StartEventMode(new string[]{"text 台本覚えてないから、台詞もメチャクチャね…@ charlotte_niga",
				"text さて、これからの行動を確認よ！@ charlotte_ikari"});
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO_detail3["room1detail3_note"], () => {
			GameScript.StartEventMode(new string[]{"text フムフム@ charlotte_hohoemi"});
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO_detail1["room1detail1_recipes"], () => {
			GameScript.StartEventMode(new string[]{"text 特性スープのレシピ？\n1、トマトスープを煮込みます@ charlotte_hohoemi",
				"text 2、七面鳥や野菜を入れます\n3、秘伝のスパイスをひとふり@ charlotte_hohoemi",
				"text なるほどね@ charlotte_warai"});
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent (GO_detail5["room1detail5_vase_hint"], () => {
			GameScript.StartEventMode(new string[]{"text なるほどね…@ charlotte_ikari"});
		}, UIButtonMessage.Trigger.OnClick);
	}

	/// <summary>
	/// Runs on entry to this room. It closes the detail views, puts the puzzle back to its start or
	/// solved state, chooses the arrow mode and refreshes the objects before any event begins.
	/// </summary>
	public static void OnChangeRoom () {
		detailLayout1.SetActive (false);
		detailLayout2.SetActive (false);
		detailLayout3.SetActive (false);
		detailLayout4.SetActive (false);
		detailLayout5.SetActive (false);
		detailLayout6.SetActive (false);
		detailLayout7.SetActive (false);
		R1_PanelQuestResetPanel ();
		// In stage 2 the arrows stay off until moveButtonOn is set, which keeps the player in this
		// room. The stage-2 start event script lists that flag.
		if(Globals.nowStage==2 && !Globals.flags["moveButtonOn"]){
			GameScript.SetArrowOff();
		}else{
			GameScript.SetRoomRightOnlyModeArrow();
		}
		// The refresh runs while openingEvent is still false on the first visit, so the tutorial
		// object is moved out during the opening dialogue.
		ChangeImagesByFlag ();
		Globals.flags["GameStarted"] = true;
		// The opening script lists openingEvent as true among its last entries, so the event plays
		// again on later entries only if that flag is still false.
		if(!Globals.flags["openingEvent"]){
			GameScript.StartEventMode(new string[]{"flag parcentageImageOff true",
				"changeimagesbyflag()",

				"voice 1",
				"textbig おばあさんが、狼だったなんて…@ charlotte_odoroki",
				"voice 2",
				"textbig 何とかしてこの家から脱出しなくちゃ！@ charlotte_ikari",
				"voice 3",
				"textbig どこにいった？？@ sakura_ikari",
				"voice 4",
				"textbig シャルロットちゃんはどこにいった？？@ sakura_ikari",
				"voice 5",
				"textbig サクラちゃん、「赤ずきん」だよ…！@ charlotte_niga",
				"voice 6",
				"textbig あっ…@ sakura_odoroki",
				"voice 7",
				"textbig 赤ずきんはどこにいった？？@ sakura_niga",
				"voice 8",
				"textbig …@ sakura_hajirai",
				"voice 9",
				"textbig え、えっと次は…@ sakura_niga",
				"voice 10",
				"textbig まずい！！狼が完全にセリフを忘れてる…@ charlotte_odoroki",
				"voice 11",
				"textbig 狼をフォローしながら、脱出しなくちゃ！@ charlotte_ikari",

				"flag openingEvent true",
				"changeimagesbyflag()"});
		}
	}

	void Loop () {
	}

	/// <summary>
	/// Sets every conditional object from the current flags. Each block picks one of two or three
	/// states, so calling this again with the same flags gives the same layout. Handlers call it
	/// after each change.
	/// </summary>
	public static void ChangeImagesByFlag(){
		// The tutorial object is moved in only after the opening event and before the tutorial has
		// been opened; in every other case it is moved out.
		if(!Globals.flags["openingEvent"]){
			GameScript.ObjectMoveOut (GO["tutorial"]);
		}else if(!Globals.flags["tutorial"]){
			GameScript.ObjectMoveIn (GO["tutorial"]);
		}else{
			GameScript.ObjectMoveOut (GO["tutorial"]);
		}
		// The hint coin stays at (-290, -205) until it is collected, and after that it is moved to
		// x 1500.
		if(!Globals.coinFlags["hintCoin1Get"]){
			GO["hint_coin1"].transform.localPosition = new Vector3(-290f,-205f,0f);
		}else{
			GO["hint_coin1"].transform.localPosition = new Vector3(1500f,0f,0f);
		}
        // The stage-2 start object appears only in stage 2, and only until storyEvent4 is set by
        // its own event.
        if (Globals.nowStage == 2)
        {
            if (!Globals.flags["storyEvent4"])
            {
                GameScript.ObjectMoveIn(GO["stage2_start"]);
            }
            else
            {
                GameScript.ObjectMoveOut(GO["stage2_start"]);
            }
        }
        else
        {
            GameScript.ObjectMoveOut(GO["stage2_start"]);
        }

        // Using item 13 swaps the locked floor door for the open one, whose click moves to room 6.
        if (!Globals.flags["item13Use"]){
			GameScript.ObjectMoveIn (GO["room1_floor_door1"]);
			GameScript.ObjectMoveOut (GO["room1_floor_door2"]);
		}else{
			GameScript.ObjectMoveOut (GO["room1_floor_door1"]);
			GameScript.ObjectMoveIn (GO["room1_floor_door2"]);
		}

		// The right memo has three states: before the tap it shows variant 1, after the tap
		// without the spoon it shows 2, and after the spoon it shows 3. item1Use matters only once
		// rightMemoTap is set.
		if(!Globals.flags["rightMemoTap"]){
			GameScript.ObjectMoveIn (GO["room1_memo_right1"]);
			GameScript.ObjectMoveOut (GO["room1_memo_right2"]);
			GameScript.ObjectMoveOut (GO["room1_memo_right3"]);
		}else{
			GameScript.ObjectMoveOut (GO["room1_memo_right1"]);
			if(!Globals.flags["item1Use"]){
				GameScript.ObjectMoveIn (GO["room1_memo_right2"]);
				GameScript.ObjectMoveOut (GO["room1_memo_right3"]);
			}else{
				GameScript.ObjectMoveOut (GO["room1_memo_right2"]);
				GameScript.ObjectMoveIn (GO["room1_memo_right3"]);
			}
		}

		if(Globals.nowStage == 1){
			GameScript.ObjectMoveOut (GO["room1_memo_left"]);
		}else{
			GameScript.ObjectMoveIn (GO["room1_memo_left"]);
		}

		if(!Globals.flags["item9Use"]){
			GameScript.ObjectMoveIn (GO["room1_vase1"]);
			GameScript.ObjectMoveOut (GO["room1_vase2"]);
		}else{
			GameScript.ObjectMoveOut (GO["room1_vase1"]);
			GameScript.ObjectMoveIn (GO["room1_vase2"]);
		}

		if(!Globals.flags["R1_PanelQuestClear"]){
			GameScript.ObjectMoveIn (GO["room1_quest_box1"]);
			GameScript.ObjectMoveOut (GO["room1_quest_box2"]);
		}else{
			GameScript.ObjectMoveOut (GO["room1_quest_box1"]);
			GameScript.ObjectMoveIn (GO["room1_quest_box2"]);
		}

		//detail
		if(!Globals.flags["rightMemoTap"]){
			// The detail-1 objects follow the same two flags as the right memo, so the memo and
			// the hole in the detail view always match the room view.
			GameScript.ObjectMoveIn (GO_detail1["room1detail1_memo1"]);
			GameScript.ObjectMoveOut (GO_detail1["room1detail1_memo2"]);
			GameScript.ObjectMoveOut (GO_detail1["room1detail1_hole1"]);
			GameScript.ObjectMoveOut (GO_detail1["room1detail1_hole2"]);
		}else{
			GameScript.ObjectMoveOut (GO_detail1["room1detail1_memo1"]);
			GameScript.ObjectMoveIn (GO_detail1["room1detail1_memo2"]);
			if(!Globals.flags["item1Use"]){
				GameScript.ObjectMoveIn (GO_detail1["room1detail1_hole1"]);
				GameScript.ObjectMoveOut (GO_detail1["room1detail1_hole2"]);
			}else{
				GameScript.ObjectMoveOut (GO_detail1["room1detail1_hole1"]);
				GameScript.ObjectMoveIn (GO_detail1["room1detail1_hole2"]);
			}
		}

		// The vase hint in detail 5 appears only after the wine has been poured.
		if(!Globals.flags["item9Use"]){
			GameScript.ObjectMoveIn (GO_detail4["room1detail4_vase1"]);
			GameScript.ObjectMoveOut (GO_detail4["room1detail4_vase2"]);
			GameScript.ObjectMoveOut (GO_detail5["room1detail5_vase_hint"]);
		}else{
			GameScript.ObjectMoveOut (GO_detail4["room1detail4_vase1"]);
			GameScript.ObjectMoveIn (GO_detail4["room1detail4_vase2"]);
			GameScript.ObjectMoveIn (GO_detail5["room1detail5_vase_hint"]);
		}

		if(!Globals.flags["R1_PanelQuestClear"]){
			GameScript.ObjectMoveOut (GO_detail6["answer_after"]);
		}else{
			GameScript.ObjectMoveIn (GO_detail6["answer_after"]);
		}
	}

	/// <summary>
	/// Records the coin and adds one to the hint-coin count before the refresh, so the refresh
	/// moves the coin away. It also sends an analytics event with label "1".
	/// </summary>
	public static void HintCoin1Get(){
		Globals.coinFlags["hintCoin1Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin", 1, 1.0f);
		GameScript.StartEventMode(new string[]{"textonly ヒントコインを入手しました@"});
		ChangeImagesByFlag();
		webclapUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "1");
	}

	/// <summary>
	/// Marks the tutorial as seen and turns the percentage image back on; the refresh then moves
	/// the tutorial object out.
	/// </summary>
	public static void OnClick_Tutorial(){
		Globals.flags["tutorial"] = true;
		Globals.flags["parcentageImageOff"] = false;
		GameScript.ParcentageImage ();
		ChangeImagesByFlag ();
	}

	public static void OnClickDetail_RightMemoTap(){
		Globals.flags["rightMemoTap"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/paper", 1, 1.0f);
	}

	/// <summary>
	/// This works only when item 1 is selected. It uses up the item, sets item1Use so the memo and
	/// hole switch to their later images, and adds smallParcent to the progress count. Any other
	/// selection only shows a description.
	/// </summary>
	public static void OnClickDetail_SpoonUse(){
		if(Globals.selectedItem == 1){
			GameScript.LostItem(1);
			Globals.flags["item1Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/object_down", 1, 1.0f);
			GameScript.StartEventMode(new string[]{"text 穴から向こうの部屋が見えるわ！@ charlotte_odoroki"});
			Globals.count["parcentage"] += GameScript.smallParcent;
			GameScript.ParcentageImage ();
			webclapUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "1");
		}else{
			GameScript.StartEventMode(new string[]{"text 壁に石がめり込んでいる\n何かこの壁、柔らかいわね@ charlotte_ikari"});
		}
	}

	public static void OnClickDetail_HoleTap(){
		// The first tap plays the story dialogue, whose script sets storyEvent1. Later taps accept
		// item 4.
		if(!Globals.flags["storyEvent1"]){
			GameScript.StartEventMode(new string[]{"voice 12",
				"textbig 昨日の晩、あんなに台本みたのに@ sakura_hajirai",
				"voice 13",
				"textbig 全然思い出せない…@ sakura_hajirai",
				"voice 14",
				"textbig 赤ずきんを、私はどうすればいいんだろう？@ sakura_niga",
				"voice 15",
				"textbig あっちゃ～、なんとか助けてあげないと…@ charlotte_niga", 
				"flag storyEvent1 true",
				"changeimagesbyflag()"
			});
		}else{
			if(Globals.selectedItem == 4){
				GameScript.LostItem(4);
				Globals.flags["item4Use"] = true;
				ChangeImagesByFlag();
				Sound.PlaySE("Sound/paper", 1, 1.0f);
				GameScript.StartEventMode(new string[]{"text サクラちゃん、これ見て！@ charlotte_niga",
					"text ありがとう！とりあえず他の部屋行くね♪@ sakura_warai"});
				Globals.count["parcentage"] += GameScript.middleParcent;
				GameScript.ParcentageImage ();
				webclapUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "3");
			}else if(!Globals.flags["item4Use"]){
				GameScript.StartEventMode(new string[]{"text どーしよう？まだ赤頭巾と狼が会うわけにはいかない…@ charlotte_komari",
					"text 何とか会わずにフォローしなきゃ！@ charlotte_ikari"});
			}
		}
	}

	/// <summary>
	/// Selecting item 2 swaps it for item 3 and adds progress. The swap is refused with a
	/// full-inventory message while itemAll is set.
	/// </summary>
	public static void OnClickDetail_FeatherUse(){
		if(Globals.selectedItem == 2){
			if(!Globals.flags["itemAll"]){
				GameScript.LostItem(2);
				Globals.flags["item2Use"] = true;
				GameScript.GetItem(3);
				Globals.flags["item3Get"] = true;
				ChangeImagesByFlag();
				ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_3");
				Control.subLayouts["ItemGet"].SetActive(true);
				Sound.PlaySE("Sound/item_get", 1, 1.0f);
				GameScript.StartEventMode(new string[]{"text 後は何かメモ用紙でもあれば…@ charlotte_warai",
					"changeimagesbyflag()"});
				Globals.count["parcentage"] += GameScript.smallParcent;
				GameScript.ParcentageImage ();
			}else{
				GameScript.StartEventMode(new string[]{"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"});
			}
		}else{
			GameScript.StartEventMode(new string[]{"text 黒インクね@ charlotte_hohoemi"});
		}
	}

	/// <summary>
	/// The door works only after item 4 has been used. It sets the area and room first, because
	/// ChangeTexture and SetActiveRoomLayout read those values before this room refreshes.
	/// </summary>
	public static void OnClick_MoveArea2(){
		if(Globals.flags["item4Use"]){
			Globals.nowArea = 2;
			Globals.nowRoom = 3;
			GameScript.ChangeTexture ();
			GameScript.SetActiveRoomLayout ();
			ChangeImagesByFlag ();
		}else{
			Sound.PlaySE("Sound/sakura", 1, 1.0f);
			GameScript.StartEventMode(new string[]{"text 何か、今は開けちゃいけない気が…@ charlotte_niga"});
		}
	}

	public static void OnClickDetail_WineUse(){
		if(Globals.selectedItem == 9){
			GameScript.LostItem(9);
			Globals.flags["item9Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/water_drop", 1, 1.0f);
			GameScript.StartEventMode(new string[]{"text ここに使っていいんだよね？@ charlotte_hajirai"});
			Globals.count["parcentage"] += GameScript.smallParcent;
			GameScript.ParcentageImage ();
		}else{
			GameScript.StartEventMode(new string[]{"text 綺麗な花ね@ charlotte_hohoemi"});
		}
	}

    /// <summary>
    /// Runs only until storyEvent4 is set; its script also sets moveButtonOn and activates the room
    /// layout.
    /// </summary>
    public static void OnClick_Stage2Start()
    {
        if (!Globals.flags["storyEvent4"])
        {
            GameScript.StartEventMode(new string[]{"voice 28",
				"textbig はぁ、はぁ…@ charlotte_komari",
				"voice 29",
				"textbig やるべき事を紙に書いたら、\n少し気持ちが落ち着いたわ@ charlotte_niga",
				"voice 30",
				"textbig 必ず上手く脱出してみせるんだから！@ charlotte_ikari",
                "flag storyEvent4 true",
                "flag moveButtonOn true",
                "setactiveroomlayout()",
                "changeimagesbyflag()"
            });
        }
    }

	/// <summary>
	/// Item 13 opens the floor door and adds largeParcent to the progress count. Item 11 gets its
	/// own refusal line, and any other selection gets the generic locked message.
	/// </summary>
	public static void OnClick_KeyUse(){
		if(Globals.selectedItem == 13){
			GameScript.LostItem(13);
			Globals.flags["item13Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/key_open", 1, 1.0f);
			GameScript.StartEventMode(new string[]{"text 開いた！@ charlotte_warai"});
			Globals.count["parcentage"] += GameScript.largeParcent;
			GameScript.ParcentageImage ();
		}else if(Globals.selectedItem == 11){
			GameScript.StartEventMode(new string[]{"text ここの鍵じゃないみたい@ charlotte_hajirai"});
		}else{
			GameScript.StartEventMode(new string[]{"text 鍵がかかってるみたいね@ charlotte_komari"});
		}
	}

	/// <summary>
	/// Has no condition of its own: it can only be reached through room1_floor_door2, which
	/// ChangeImagesByFlag shows only after item13Use.
	/// </summary>
	public static void OnClick_MoveRoom6(){
		Globals.nowArea = 3;
		Globals.nowRoom = 6;
		GameScript.ChangeTexture ();
		GameScript.SetActiveRoomLayout ();
		ChangeImagesByFlag ();
	}

	/// <summary>
	/// An unsolved puzzle starts with every panel at 1. A solved puzzle shows the answer
	/// 2,4,4,3,4,2,3,4, so reopening detail 6 after clearing it still displays the solution.
	/// </summary>
	public static void R1_PanelQuestResetPanel(){
		if(!Globals.flags["R1_PanelQuestClear"]){
			panel[1] = 1;
			panel[2] = 1;
			panel[3] = 1;
			panel[4] = 1;
			panel[5] = 1;
			panel[6] = 1;
			panel[7] = 1;
			panel[8] = 1;
			R1_PanelQuestSetPanelImage();
		}else{
			panel[1] = 2;
			panel[2] = 4;
			panel[3] = 4;
			panel[4] = 3;
			panel[5] = 4;
			panel[6] = 2;
			panel[7] = 3;
			panel[8] = 4;
			R1_PanelQuestSetPanelImage();
		}
	}

	/// <summary>
	/// panelNumber must be from 1 to 8. Each press moves a panel through 1, 2, 3, 4 and back to 1,
	/// so a panel at 4 goes to 1. The sprites are then redrawn and a sound plays.
	/// </summary>
	public static void R1_PanelQuestClickPanel(int panelNumber){
		if(!Globals.flags["R1_PanelQuestClear"]){
			panel[panelNumber]++;
			if(panel[panelNumber]>4)
				panel[panelNumber] = 1;
			R1_PanelQuestSetPanelImage();
			Sound.PlaySE("Sound/put_hi", 1, 1.0f);
		}else{
		}
	}

	public static void R1_PanelQuestSetPanelImage(){
		for (int i1 = 1; i1<=8; i1++) {
			// Sprite names join the button number and its value, so button 3 at value 4 uses
			// "room1detail6_button34".
			ImageUtils.ChangeSprite(GO_detail6["button"+i1], "room1detail6_button"+i1+panel[i1]);
		}
	}

	public static void R1_PanelQuestClearJudge(){
		// All eight panels must match 2,4,4,3,4,2,3,4 exactly. Any mismatch resets every panel to
		// 1 rather than keeping the correct ones.
		if(panel[1]==2 && panel[2]==4 && panel[3]==4 && panel[4]==3 && panel[5]==4 && panel[6]==2 && panel[7]==3 && panel[8]==4){
			Globals.flags["R1_PanelQuestClear"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/key_open", 1, 1.0f);
			GameScript.StartEventMode(new string[]{"text 正解です♪@ charlotte_warai"});
			Globals.count["parcentage"] += GameScript.smallParcent;
			GameScript.ParcentageImage ();
			// Setting the clear flag before the refresh makes room1_quest_box2 and answer_after
			// appear. The handlers at the top then ignore any further presses on the panels and
			// the OK button.
			webclapUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "2");
		}else{
			R1_PanelQuestResetPanel();
		}
	}
}
