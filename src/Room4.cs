/*
 * Runs one room of a point-and-click game and its six zoomed-in detail views, all through static
 * state. Initialize fetches the layouts, builds name-to-object dictionaries of their children and
 * registers every click handler. OnChangeRoom must come after it, since it uses those fields; it
 * hides the detail views, resets the button puzzle and calls ChangeImagesByFlag. Progress lives in
 * the Globals flag dictionaries. Each handler sets a flag and then calls ChangeImagesByFlag, which
 * moves objects in or out to match the flags. The button puzzle records up to seven presses in
 * order and checks them against a fixed sequence when OK is pressed.
 */
using System.Collections.Generic;
using UnityEngine;
using static com.webclap.unityLibraries.LS;


public class Room4 : MonoBehaviour
{
	/// <summary>
	/// Sub-layouts for the six close-up views, assigned in Initialize. A click on the matching
	/// object in the room makes one of them active.
	/// </summary>
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;
	public static GameObject detailLayout5;
	public static GameObject detailLayout6;

	/// <summary>
	/// Maps child object names to objects, for the room layout and for each detail layout.
	/// Initialize replaces these empty dictionaries, and every later lookup by name needs that to
	/// have run.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail5 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail6 = new Dictionary<string, GameObject>();

	/// <summary>
	/// Index 0 is never used. Slots 1 to 7 hold the button numbers pressed, in press order, and
	/// count_button says how many slots are filled, from 0 to 7.
	/// </summary>
	public static int[] order = new int[8];
	public static int count_button;

	//init function
	public static void Initialize()
	{

		// Each key must exist in Control.subLayouts, or the indexer throws before any handler is
		// registered.
		detailLayout1 = Control.subLayouts["Room4Detail1"];
		detailLayout2 = Control.subLayouts["Room4Detail2"];
		detailLayout3 = Control.subLayouts["Room4Detail3"];
		detailLayout4 = Control.subLayouts["Room4Detail4"];
		detailLayout5 = Control.subLayouts["Room4Detail5"];
		detailLayout6 = Control.subLayouts["Room4Detail6"];


		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room4"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject(detailLayout5);
		GO_detail6 = GameObjectUtils.FindAllChildrenGameObject(detailLayout6);


		// The hint coins are spread across the views: coin 5 is in detail 6, coin 6 in detail 4
		// and coin 7 in detail 1. Each click passes HintPop.UPCoin two callbacks. The first
		// records the coin and the second activates the TitlePop layout.
		ClickEvent.SetOnClickEvent(
			GO_detail6["hint_coin5"],
			() =>
			{
				HintPop.UPCoin(
					HintPop.coinGet,
					()=>
					{
						HintCoin5Get();
					},
					()=>
					{
						Control.subLayouts["TitlePop"].SetActive(true);
					}
				);
			}
		);

		ClickEvent.SetOnClickEvent(
			GO_detail4["hint_coin6"],
			() =>
			{
				HintPop.UPCoin(
					HintPop.coinGet,
					()=>
					{
						HintCoin6Get();
					},
					()=>
					{
						Control.subLayouts["TitlePop"].SetActive(true);
					}
				);
			}
		);

		ClickEvent.SetOnClickEvent(
			GO_detail1["hint_coin7"],
			() =>
			{
				HintPop.UPCoin(
					HintPop.coinGet,
					()=>
					{
						HintCoin7Get();
					},
					()=>
					{
						Control.subLayouts["TitlePop"].SetActive(true);
					}
				);
			}
		);

		//room4
		ClickEvent.SetOnClickEvent(
			GO["room4_table"],
			() =>
			{
				// Opening any detail view takes the same four steps: set the parcentageImageOff
				// flag, call ParcentageImageOff, switch the arrows to detail mode, then activate
				// the layout.
				Globals.flags["parcentageImageOff"] = true;
				GameScript.ParcentageImageOff();
				GameScript.SetDetailModeArrow();
				detailLayout1.SetActive(true);
			}
		);

		ClickEvent.SetOnClickEvent(
			GO_detail1["room4detail1_wine"],
			() =>
			{
				OnClickDetail_WineGet();
			}
		);

		ClickEvent.SetOnClickEvent(
			GO["room4_picture"],
			() =>
			{
				Globals.flags["parcentageImageOff"] = true;
				GameScript.ParcentageImageOff();
				GameScript.SetDetailModeArrow();
				detailLayout2.SetActive(true);
			}
		);
		ClickEvent.SetOnClickEvent(
			GO["room4_toy_box"],
			() =>
			{
				Globals.flags["parcentageImageOff"] = true;
				GameScript.ParcentageImageOff();
				GameScript.SetDetailModeArrow();
				detailLayout3.SetActive(true);
			}
		);
		ClickEvent.SetOnClickEvent(
			GO_detail3["room4detail3_ear"],
			() =>
			{
				OnClickDetail_WolfRightEarGet();
			}
		);

		// Both quest box objects share one handler, and it does not use i, so it needs no loop
		// copy. It reads R4_ButtonQuestClear at click time. While the flag is false it opens the
		// puzzle view (detail 4); once true it opens detail 5 with a door sound.
		for(int i=1; i<=2; i++)
		{
			ClickEvent.SetOnClickEvent(
				GO["room4_quest_box"+i],
				() =>
				{
					if(Globals.flags["R4_ButtonQuestClear"] == false)
					{
						Globals.flags["parcentageImageOff"] = true;
						GameScript.ParcentageImageOff();
						GameScript.SetDetailModeArrow();
						detailLayout4.SetActive(true);
					}
					else
					{
						Globals.flags["parcentageImageOff"] = true;
						GameScript.ParcentageImageOff();
						GameScript.SetDetailModeArrow();
						detailLayout5.SetActive(true);
						Sound.PlaySE( "Sound/small_door" , 1 , 1f );
					}
				}
			);
		}

		// ChangeImagesByFlag only moves answer_after in after the puzzle is cleared. It swaps the
		// puzzle view for detail 5.
		ClickEvent.SetOnClickEvent(
			GO_detail4["answer_after"],
			() =>
			{
				Globals.flags["parcentageImageOff"] = true;
				GameScript.ParcentageImageOff();
				GameScript.SetDetailModeArrow();
				detailLayout4.SetActive(false);
				detailLayout5.SetActive(true);
				Sound.PlaySE( "Sound/small_door" , 1 , 1f );
			}
		);
		ClickEvent.SetOnClickEvent(
			GO_detail4["room4detail4_button_hole"],
			() =>
			{
				OnClickDetail_ButtonUse();
			}
		);

		// These handlers are only registered if the puzzle is still unsolved when Initialize runs.
		// i_copy is needed because all lambdas would share the for-loop variable i and see 6 after
		// the loop.
		if(Globals.flags["R4_ButtonQuestClear"] == false)
		{
			for(int i=1; i<=5; i++)
			{
				var i_copy = i;
				ClickEvent.SetOnClickEvent(
					GO_detail4["button"+i_copy],
					() =>
					{
						R4_ButtonQuestClickCard(i_copy);
					}
				);
			}
		}

		// OK judges the sequence only while the puzzle is unsolved; after that it does nothing.
		ClickEvent.SetOnClickEvent(
			GO_detail4["room4detail4_button_ok"],
			() =>
			{
				if(Globals.flags["R4_ButtonQuestClear"] == false)
				{
					R4_ButtonQuestClearJudge();
				}
			}
		);

		ClickEvent.SetOnClickEvent(
			GO_detail5["room4detail5_sandpaper"],
			() =>
			{
				OnClickDetail_SandpaperGet();
			}
		);
		//detailLayout6

			ClickEvent.SetOnClickEvent(
			GO["room4_rack"],
			() =>
			{
				Globals.flags["parcentageImageOff"] = true;
				GameScript.ParcentageImageOff();
				GameScript.SetDetailModeArrow();
				detailLayout6.SetActive(true);
			}
		);
		// The cat gets a click handler in every case, but ChangeImagesByFlag decides whether it is
		// moved in.
		ClickEvent.SetOnClickEvent( GO["room4_cat"] , () => 
		{ 
			Sound.PlaySE( "Sound/cat" , 1 , 1f );
			GameScript.StartEventMode(
				new string[]{
					"text 黒猫は魔法少女の友達です♪@ charlotte_warai",
					"text なーんて、サクラちゃんなら言うだろうなぁ@ charlotte_niga"
				}
			);
		});
	}


	//ステージに入ったら最初に呼ばれる関数
	public static void OnChangeRoom()
	{
		// Closing all six detail views means every entry starts in the room view.
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		detailLayout4.SetActive(false);
		detailLayout5.SetActive(false);
		detailLayout6.SetActive(false);

		//buttonQuest
		R4_ButtonQuestSetImage();

		GameScript.SetRoomModeArrow();//矢印設定

		ChangeImagesByFlag();//画像変更

	}


	/// <summary>
	/// Empty instance method; nothing in this class calls it.
	/// </summary>
	private void Loop()
	{
	}


	//フラグによる画像変更
	public static void ChangeImagesByFlag()
	{
		if(Globals.coinFlags["hintCoin5Get"] == false)
		{
			// An uncollected coin sits at its position in the view. A collected coin is moved to
			// local (1500, 0, 0) rather than deactivated.
			GO_detail6["hint_coin5"].transform.localPosition = new Vector3(310f , 50f , 0);
		}
		else
		{
			GO_detail6["hint_coin5"].transform.localPosition = new Vector3(1500f , 0 , 0);
		}
		if(Globals.coinFlags["hintCoin6Get"] == false)
		{
			GO_detail4["hint_coin6"].transform.localPosition = new Vector3(70f , 320f , 0);
		}
		else
		{
			GO_detail4["hint_coin6"].transform.localPosition = new Vector3(1500f , 0 , 0);
		}
		if(Globals.coinFlags["hintCoin7Get"] == false)
		{
			GO_detail1["hint_coin7"].transform.localPosition = new Vector3(-320f , -30f , 0);
		}
		else
		{
			GO_detail1["hint_coin7"].transform.localPosition = new Vector3(1500f , 0 , 0);
		}

		// Exactly one of the two table wine objects is moved in: wine1 before item 9 is taken,
		// wine2 after.
		if(Globals.flags["item9Get"] == false)
		{
			GameScript.ObjectMoveIn(GO["room4_table_wine1"]);
			GameScript.ObjectMoveOut(GO["room4_table_wine2"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room4_table_wine1"]);
			GameScript.ObjectMoveIn(GO["room4_table_wine2"]);
		}

		// The cat is moved in only on stage 1 after storyEvent2 is set; on any other stage it
		// stays moved out.
		if(Globals.nowStage == 1)
		{
			if(Globals.flags["storyEvent2"] == false)
			{
				GameScript.ObjectMoveOut(GO["room4_cat"]);
			}
			else
			{
				GameScript.ObjectMoveIn(GO["room4_cat"]);
			}
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room4_cat"]);
		}


		// Inserting item 8 swaps quest box 1 for box 2 in the room. Below, it also swaps the empty
		// hole for the OK button in detail 4.
		if(Globals.flags["item8Use"] == false)
		{
			GameScript.ObjectMoveIn(GO["room4_quest_box1"]);
			GameScript.ObjectMoveOut(GO["room4_quest_box2"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room4_quest_box1"]);
			GameScript.ObjectMoveIn(GO["room4_quest_box2"]);
		}


		if(Globals.flags["item9Get"] == false)
		{
			GameScript.ObjectMoveIn(GO_detail1["room4detail1_wine"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO_detail1["room4detail1_wine"]);
		}

		if(Globals.flags["item5Get"] == false)
		{
			GameScript.ObjectMoveIn(GO_detail3["room4detail3_ear"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO_detail3["room4detail3_ear"]);
		}

		if(Globals.flags["item8Use"] == false)
		{
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_button_hole"]);
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_button_ok"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO_detail4["room4detail4_button_hole"]);
			GameScript.ObjectMoveIn(GO_detail4["room4detail4_button_ok"]);
		}

		if(Globals.flags["R4_ButtonQuestClear"] == false)
		{
			GameScript.ObjectMoveOut(GO_detail4["answer_after"]);
		}
		else
		{
			GameScript.ObjectMoveIn(GO_detail4["answer_after"]);
		}

		if(Globals.flags["item10Get"] == false)
		{
			GameScript.ObjectMoveIn(GO_detail5["room4detail5_sandpaper"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO_detail5["room4detail5_sandpaper"]);
		}
	}


	//ヒントコインゲットしました。
	public static void HintCoin5Get()
	{
		// Coin handlers 5, 6 and 7 differ only in the coin flag key and the analytics label. Each
		// sets its flag, adds one to the shared hintCoin count, shows the ItemGet layout with
		// sprite item_get_100, then calls ChangeImagesByFlag to move the coin out.
		Globals.coinFlags["hintCoin5Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item") , "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE( "Sound/hintcoin" , 1 , 1f );
		GameScript.StartEventMode(
			new string[]{
				"textonly ヒントコインを入手しました@"
			}
		);
		ChangeImagesByFlag();
		webclapUnityPlugin2.sendGoogleAnalyticsEvent("director","coin","5");
	}


	//ヒントコインゲットしました。
	public static void HintCoin6Get()
	{
		Globals.coinFlags["hintCoin6Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item") , "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE( "Sound/hintcoin" , 1 , 1f );
		GameScript.StartEventMode(
			new string[]{
				"textonly ヒントコインを入手しました@"
			}
		);
		ChangeImagesByFlag();
		webclapUnityPlugin2.sendGoogleAnalyticsEvent("director","coin","6");
	}


	//ヒントコインゲットしました。
	public static void HintCoin7Get()
	{
		Globals.coinFlags["hintCoin7Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item") , "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE( "Sound/hintcoin" , 1 , 1f );
		GameScript.StartEventMode(
			new string[]{
				"textonly ヒントコインを入手しました@"
			}
		);
		ChangeImagesByFlag();
		webclapUnityPlugin2.sendGoogleAnalyticsEvent("director","coin","7");
	}


	//狼の右耳ゲットしました。
	public static void OnClickDetail_WolfRightEarGet()
	{
		//story2 selected
		if(Globals.flags["storyEvent2"] == false)
		{
			// The branch is guarded by storyEvent2, not item5Get. The event script itself sets
			// item5Get and storyEvent2 through its flag commands and calls changeimagesbyflag(),
			// so this method never writes those flags.
			GameScript.StartEventMode(
				new string[]{
					"voice 16" , 
					"textbig ！！@ charlotte_odoroki" , 
					"voice 17" , 
					"textbig 狼の耳が忘れられてる@ charlotte_niga" , 
					"voice 18" , 
					"textbig 何とかして、狼さんにあわずにこれを渡さなきゃ…@ charlotte_hajirai" , 
					"voice 19" , 
					"textbig 耳がなきゃ狼さんに見えないじゃないの！！@ charlotte_ikari" , 
					"se item_get" , 
					"itemget 5" , 
					"itemgetwindow 5" , 
					"flag item5Get true" , 
					"flag storyEvent2 true" , 
					"text 狼の耳を届けなきゃ@ charlotte_ikari" , 
					"changeimagesbyflag()" , 
				}
			);
			//percentage
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.smallParcent;
			// The progress percentage is raised by smallParcent here in code, outside the event
			// script.
			GameScript.ParcentageImage();
		}
	}


	//ワインゲットしました。
	public static void OnClickDetail_WineGet()
	{
		// When itemAll is set, the player gets only the full-inventory message and nothing
		// changes.
		if(Globals.flags["itemAll"] == false)
		{
			GameScript.GetItem(9);
			// item9Get is set before ChangeImagesByFlag so that the wine moves out of both the
			// room and the detail view at once.
			Globals.flags["item9Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item") , "item_get_9");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE( "Sound/item_get" , 1 , 1f );
			GameScript.StartEventMode(
				new string[]{
					"text ワイン発見♪@ charlotte_warai" , 
					"changeimagesbyflag()" , 
				}
			);
			//percentage
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.smallParcent;
			GameScript.ParcentageImage();
		}
		else
		{
			GameScript.StartEventMode(
				new string[]{
					"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@" , 
				}
			);
		}
	}

	/// <summary>
	/// The outcome depends on the selected item. Item 8 is used up and sets item8Use, which unlocks
	/// the puzzle input. Item 6 gets its own refusal line, and any other item gets a generic
	/// remark.
	/// </summary>
	public static void OnClickDetail_ButtonUse()
	{
		//ボタン
		if(Globals.selectedItem == 8)
		{
			GameScript.LostItem(8);
			Globals.flags["item8Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE( "Sound/mono_in" , 1 , 1f );
			GameScript.StartEventMode(
				new string[]{
					"text ここのボタンだったんだ@ charlotte_warai"
				}
			);
			//percentage
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.smallParcent;
			GameScript.ParcentageImage();
		}
		else if(Globals.selectedItem == 6)
		{
			GameScript.StartEventMode(
				new string[]{
					"text ここじゃないみたいね@ charlotte_komari"
				}
			);
		}
		else
		{
			GameScript.StartEventMode(
				new string[]{
					"text この窪み何だろう？@ charlotte_ikari"
				}
			);

		}
	}

	//紙やすりゲットしました。
	public static void OnClickDetail_SandpaperGet()
	{
		// Follows the same pattern as the wine pickup for item 10, and also sends an analytics
		// event.
		if(Globals.flags["itemAll"] == false)
		{
			GameScript.GetItem(10);
			Globals.flags["item10Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item") , "item_get_10");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE( "Sound/item_get" , 1 , 1f );
			GameScript.StartEventMode(
				new string[]{
					"text 紙やすり？これでどうすればいいのよ@ charlotte_naki" , 
					"changeimagesbyflag()" , 
				}
			);
			//percentage
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.smallParcent;
			GameScript.ParcentageImage();
			
			webclapUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","5");
		}
		else
		{
			GameScript.StartEventMode(
				new string[]{
					"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@" , 
				}
			);
		}
	}

	//クエスト、ボタン
	public static void R4_ButtonQuestSetImage()
	{
		// After a clear nothing is reset, so the solved state stays. Otherwise count_button goes
		// back to 0 and slots 1 to 7 of order are zeroed.
		if(Globals.flags["R4_ButtonQuestClear"] == false)
		{
			for(int i=1; i<=7; i++)
			{
				count_button = 0;
				order[i] = 0;
			}
		}
	}

	/// <summary>
	/// A press is ignored until the button (item 8) has been inserted, and again after the puzzle
	/// is cleared.
	/// </summary>
	public static void R4_ButtonQuestClickCard(int buttonNumber)
	{
		if(Globals.flags["R4_ButtonQuestClear"] == false)
		{
			if(Globals.flags["item8Use"] == true)
			{
				// The loop acts as a range check: only numbers 1 to 5 match an i, and they match
				// exactly once.
				for(int i=1; i<=5; i++)
				{
					if(buttonNumber == i)
					{
						// At most seven presses are stored. The guard lets count_button go from 6
						// to 7, and after that presses play the sound but are not recorded.
						// Example: presses 1, 1, 2 leave count_button at 3 and order[1..3] as 1,
						// 1, 2.
						if(count_button <= 6)
						{
							count_button++;
							order[count_button] = buttonNumber;
						}
						Sound.PlaySE( "Sound/put_hi" , 1 , 1f );
					}
				}
			}
		}
	}

	public static void R4_ButtonQuestClearJudge()
	{
		// The only accepted sequence is 1, 1, 2, 2, 3, 5, 4. Fewer than seven presses leave zeros
		// in the later slots, so they always fail.
		if( order[1]==1 && order[2]==1 && order[3]==2 && order[4]==2 && order[5]==3 && order[6]==5 && order[7]==4 )
		{
			// Setting the clear flag makes ChangeImagesByFlag move in answer_after. It also makes
			// later button and OK presses do nothing.
			Globals.flags["R4_ButtonQuestClear"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/key_open" , 1 , 1f);
			GameScript.StartEventMode(
				new string[]{
					"text こんな所でグズグズしてられないわ@ charlotte_ikari"
				}
			);
			//percentage
			Globals.count["parcentage"] = Globals.count["parcentage"] + GameScript.middleParcent;
			GameScript.ParcentageImage();
		}
		else
		{
			// A wrong answer clears the record, so the next try starts again from the first press.
			R4_ButtonQuestSetImage();
			GameScript.StartEventMode(
				new string[]{
					"text あれっ？間違ってたみたい@ charlotte_naki"
				}
			);
		}
	}
}
