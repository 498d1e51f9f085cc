/*
 * Drives the main game screen: Initialize caches every child object of the layout in GO by name
 * and wires item slots, room arrows and the event tap area to handlers, then OnChangeScenery picks
 * stage, area and room from story flags, loads that area's textures and shows the current room.
 * Room arrows only change Globals.nowRoom and let SetActiveRoomLayout wrap it into the area's
 * range and switch Room sub-layouts. Items live in Globals.itemBag slots 1 to 5, where 0 marks an
 * empty slot. Scripted events run line by line through ProcessEvent until a processed command
 * leaves eventPause set, and a tap on the event area resumes at eventLine. Objects are hidden by
 * moving them to x=1500 rather than deactivating them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static com.webclap.unityLibraries.LS;

public class GameScript : SceneryBase, ISceneryBase
{
	/// <summary>
	/// These four labels are looked up from fixed layout paths in Initialize; OnChangeScenery and
	/// EndEventMode clear all four.
	/// </summary>
	public static UILabel textArea;// テキストエリア系
	public static UILabel textAreaOnly; // テキスト
	public static UILabel textAreaBig1; // テキスト
	public static UILabel textAreaBig2; // テキスト
	public static float time_limit;
	public static int time_limit_int;
	
	/// <summary>
	/// Keyed by child object name; until Initialize replaces it the dictionary is empty, so every
	/// static helper below that indexes GO throws KeyNotFoundException if called earlier or if a
	/// name is absent from the layout.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>(); //一度使うGameObject
	/// <summary>
	/// These guards make ChangeTexture run each area's Room initializers once per process; nothing
	/// in this class resets them.
	/// </summary>
	public static bool area1Init = false;
	public static bool area2Init = false;
	public static bool area3Init = false;

	/// <summary>
	/// Slot number (1–5) whose item was last opened in the ItemGet window by onClickItemBag.
	/// </summary>
	public static int selectItemNum = 0;

	public static float default_time_limit_second = 0f;
	public static int default_time_limit_minute = 10;

	public static int smallParcent = 1;	
	public static int middleParcent = 4;
	public static int largeParcent = 15;

	/// <summary>
	/// Index of the next script line; it is advanced before the pause check, so a resume continues
	/// after the line that paused.
	/// </summary>
	public static int eventLine = 0;
	public static string[] eventScripts;
	public static bool eventPause = false;

	private const int fullScreenAdPublisherId = 0;
	private const int fullScreenAdSpotId = 0;

    public GameScript(string layoutName) : base(layoutName) { }
	/// <summary>
	/// Must run before OnChangeScenery, because that method and all helpers read GO and the four
	/// labels filled here.
	/// </summary>
	public void Initialize()
	{
		GO = GameObjectUtils.FindAllChildrenGameObject(selfLayout);
		
		Hint.Initialize();
		HintMore.Initialize();
		HintList.Initialize();
		HintPop.Initialize();
		ItemGet.Initialize();
		
		textArea = Find("MiniCharacter/MiniTextArea").GetComponent<UILabel>();
		textAreaOnly = Find("NoCharacter/OnlyTextArea").GetComponent<UILabel>();
		textAreaBig1 = Find("BigCharacter/BigTextArea").GetComponent<UILabel>();
		textAreaBig2 = Find("BigOther/BigTextArea").GetComponent<UILabel>();

		// Each lambda captures a literal slot number, so ItemArea1–ItemArea5 map straight to
		// itemBag indexes 1–5.
		ClickEvent.SetOnClickEvent(GO["ItemArea1"],()=>onClickItemBag(1));
		ClickEvent.SetOnClickEvent(GO["ItemArea2"],()=>onClickItemBag(2));
		ClickEvent.SetOnClickEvent(GO["ItemArea3"],()=>onClickItemBag(3));
		ClickEvent.SetOnClickEvent(GO["ItemArea4"],()=>onClickItemBag(4));
		ClickEvent.SetOnClickEvent(GO["ItemArea5"],()=>onClickItemBag(5));

		// ヘルプボタン
		ClickEvent.SetOnClickEvent(GO["game_helpIcon"], () =>
		{
			// The help icon starts the hint flow and also shows the full-screen ad.
			HintPop.HintConnectConf();
			IMobileFullScreenAd();
		});

		// ルームの矢印
		ClickEvent.SetOnClickEvent(GO["RoomChangeArrowLeft"],()=>{
			// No bounds check here: SetActiveRoomLayout wraps the value, e.g. left from room 1 in
			// area 1 gives 0, which becomes 2.
			Globals.nowRoom--;
			SetActiveRoomLayout();
		});
		ClickEvent.SetOnClickEvent(GO["RoomChangeArrowRight"],()=>{
			Globals.nowRoom++;
			SetActiveRoomLayout();
		});
		ClickEvent.SetOnClickEvent(GO["RoomChangeArrowBack"],()=>{
			// Returning to area 1 needs ChangeTexture before the layout switch so the room sprites
			// use that area's atlases.
			Globals.nowArea = 1;
			Globals.nowRoom = 1;
			ChangeTexture();
			SetActiveRoomLayout();
		});
		ClickEvent.SetOnClickEvent(GO["BackToRoomArrow"],()=>{
			// Clearing the flag makes ParcentageImageOff bring the percentage counter back
			// on-screen when leaving a detail view.
			Globals.flags["parcentageImageOff"] = false;
			ParcentageImageOff();
			SetActiveRoomLayout();
		});

		ClickEvent.SetOnClickEvent(GO["EventModeTapArea"],()=>CancelEventPause());
	}
	
	public void OnChangeScenery()
	{
		// Clearing the flag first makes ParcentageImage show the counter instead of hiding it.
		Globals.flags["parcentageImageOff"] = false;
		ParcentageImage();

		// Story flags pick the stage: storyEvent3 unset gives stage 1; storyEvent3 set with
		// storyEvent5 unset gives stage 2; both set gives stage 3 in area 2, room 3. The flags
		// dictionary must already hold both keys.
		if (!Globals.flags["storyEvent3"])
		{
			// ステージ1 テクスチャ1
			Globals.nowStage = 1;
			Globals.nowArea = 1;
			Globals.nowRoom = 1;
			ChangeTexture();
		}
		else if (Globals.flags["storyEvent3"] && !Globals.flags["storyEvent5"])
		{
			// ステージ2 テクスチャ1
			Globals.nowStage = 2;
			Globals.nowArea = 1;
			Globals.nowRoom = 1;
			ChangeTexture();
		}
		else
		{
			// ステージ3（ミニゲーム） テクスチャ2
			Globals.nowStage = 3;
			Globals.nowArea = 2;
			Globals.nowRoom = 3;
			ChangeTexture();
		}

		// Clearing text and moving the dialogue panels out keeps leftover event dialogue from a
		// previous visit off the screen.
		textArea.text = string.Empty;
		textAreaOnly.text = string.Empty;
		textAreaBig1.text = string.Empty;
		textAreaBig2.text = string.Empty;

		ObjectMoveOut(GO["BigCharacter"]);
		ObjectMoveOut(GO["BigOther"]);
		ObjectMoveOut(GO["MiniCharacter"]);
		ObjectMoveOut(GO["NoCharacter"]);
		ObjectMoveOut(GO["EventModeTapArea"]);

		// Slots are redrawn before SetActiveRoomLayout, which redraws them again only when an item
		// was selected.
		SetItemBagImage();
		SetActiveRoomLayout();

		SetAdPosition();

		ParcentageImage();

		// ハードウェアキーイベント
		Control.SetBackKeyEvent(() => Control.changeScenery("Title"));
	}
	
	/// <summary>
	/// Called every frame for this scenery; it only forwards to the face animation.
	/// </summary>
	public void Loop()
	{
		FaceAnimation.Loop();
	}

	/// <summary>
	/// Stores the item in the lowest empty slot, e.g. with slots 1 and 2 filled and 3 empty it goes
	/// to slot 3. If all five slots are filled the item is not stored.
	/// </summary>
	public static void GetItem(int itemNumber)
	{
		for(int i = 1; i <= 5; i++)
		{
			if (Globals.itemBag[i] == 0)
			{
				Globals.itemBag[i] = itemNumber;
				Globals.flags["itemBox"+i] = true;
				break;
			}
		}

		// itemAll is set only when all five itemBox flags are set, and those flags follow the
		// slots through GetItem and LostItem.
		if (Globals.flags["itemBox1"] && Globals.flags["itemBox2"] && Globals.flags["itemBox3"]
		 && Globals.flags["itemBox4"] && Globals.flags["itemBox5"])
		{
			Globals.flags["itemAll"] = true;
		}

		SetItemBagImage();
	}

	/// <summary>
	/// Empties the first slot holding this item number and clears itemAll only if one was found;
	/// the selection is cleared in every case.
	/// </summary>
	public static void LostItem(int itemNumber)
	{
		for(int i = 1; i <= 5; i++)
		{
			if (Globals.itemBag[i] == itemNumber)
			{
				Globals.itemBag[i] = 0;
				Globals.flags["itemBox"+i] = false;
				Globals.flags["itemAll"] = false;
				break;
			}
		}
		Globals.selectedItem = 0;

		SetItemBagImage();
	}

	/// <summary>
	/// An empty slot has its image moved off-screen and gets the plain base sprite. A filled slot's
	/// image goes to x = -405 + 95*i, e.g. slot 1 at -310 and slot 5 at 70, and its base is
	/// highlighted when its item number equals selectedItem.
	/// </summary>
	public static void SetItemBagImage()
	{
		for(int i = 1; i <= 5; i++)
		{
			if (Globals.itemBag[i] == 0)
			{
				GO["ItemImage"+i].transform.localPosition = new Vector3(1500f, 0f, 0f);
				ImageUtils.ChangeSprite(GO["ItemArea"+i], "game_item_base");
			}
			else
			{
				GO["ItemImage"+i].transform.localPosition = new Vector3(-405f+95*i, 510f, 0f);
				ImageUtils.ChangeSprite(GO["ItemImage"+i], "item_" + Globals.itemBag[i]);
				if (Globals.itemBag[i] == Globals.selectedItem)
				{
					ImageUtils.ChangeSprite(GO["ItemArea"+i], "game_item_base_selected");	
				}
				else
				{
					ImageUtils.ChangeSprite(GO["ItemArea"+i], "game_item_base");	
				}
			}
		}
	}

	/// <summary>
	/// First tap on a filled slot selects its item; a second tap on the same item opens the ItemGet
	/// window with that item's large sprite. Taps on empty slots are ignored.
	/// </summary>
	public static void onClickItemBag(int number)
	{
		if (Globals.itemBag[number] == 0)
		{
			return;
		}

		if (Globals.itemBag[number] == Globals.selectedItem)
		{
			selectItemNum = number;
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_" + Globals.itemBag[selectItemNum]);
			Control.subLayouts["ItemGet"].SetActive(true);
		} 
		else
		{
			Globals.selectedItem = Globals.itemBag[number];
		}
		SetItemBagImage();
	}

	// ルーム移動用矢印の表示崩し
	public static void SetRoomModeArrow()
	{
		ObjectMoveIn(GO["RoomChangeArrowLeft"]);
		ObjectMoveIn(GO["RoomChangeArrowRight"]);
		ObjectMoveOut(GO["RoomChangeArrowBack"]);
		ObjectMoveOut(GO["BackToRoomArrow"]);
	}
	public static void SetRoomBackModeArrow()
	{
		ObjectMoveIn(GO["RoomChangeArrowLeft"]);
		ObjectMoveIn(GO["RoomChangeArrowRight"]);
		ObjectMoveIn(GO["RoomChangeArrowBack"]);
		ObjectMoveOut(GO["BackToRoomArrow"]);
	}
	public static void SetRoomLeftNoneModeArrow()
	{
		ObjectMoveOut(GO["RoomChangeArrowLeft"]);
		ObjectMoveIn(GO["RoomChangeArrowRight"]);
		ObjectMoveIn(GO["RoomChangeArrowBack"]);
		ObjectMoveOut(GO["BackToRoomArrow"]);
	}
	public static void SetRoomRightNoneModeArrow()
	{
		ObjectMoveIn(GO["RoomChangeArrowLeft"]);
		ObjectMoveOut(GO["RoomChangeArrowRight"]);
		ObjectMoveIn(GO["RoomChangeArrowBack"]);
		ObjectMoveOut(GO["BackToRoomArrow"]);
	}
	public static void SetRoomBackOnlyModeArrow()
	{
		ObjectMoveOut(GO["RoomChangeArrowLeft"]);
		ObjectMoveOut(GO["RoomChangeArrowRight"]);
		ObjectMoveIn(GO["RoomChangeArrowBack"]);
		ObjectMoveOut(GO["BackToRoomArrow"]);
	}
	public static void SetRoomLeftOnlyModeArrow()
	{
		ObjectMoveIn(GO["RoomChangeArrowLeft"]);
		ObjectMoveOut(GO["RoomChangeArrowRight"]);
		ObjectMoveOut(GO["RoomChangeArrowBack"]);
		ObjectMoveOut(GO["BackToRoomArrow"]);
	}
	public static void SetRoomRightOnlyModeArrow()
	{
		ObjectMoveOut(GO["RoomChangeArrowLeft"]);
		ObjectMoveIn(GO["RoomChangeArrowRight"]);
		ObjectMoveOut(GO["RoomChangeArrowBack"]);
		ObjectMoveOut(GO["BackToRoomArrow"]);
	}
	/// <summary>
	/// Detail view shows only the arrow back to the room; SetArrowOff below hides all four.
	/// </summary>
	public static void SetDetailModeArrow()
	{
		ObjectMoveOut(GO["RoomChangeArrowLeft"]);
		ObjectMoveOut(GO["RoomChangeArrowRight"]);
		ObjectMoveOut(GO["RoomChangeArrowBack"]);
		ObjectMoveIn(GO["BackToRoomArrow"]);
	}
	public static void SetArrowOff()
	{
		ObjectMoveOut(GO["RoomChangeArrowLeft"]);
		ObjectMoveOut(GO["RoomChangeArrowRight"]);
		ObjectMoveOut(GO["RoomChangeArrowBack"]);
		ObjectMoveOut(GO["BackToRoomArrow"]);
	}

	/// <summary>
	/// Swaps the atlas textures of four shared texture objects according to nowArea, so every room
	/// sprite switches art together. Area 3 loads the Stage1 atlases, as area 1 does, but
	/// initializes Room6. Any other area value changes nothing.
	/// </summary>
	public static void ChangeTexture()
	{
		// ステージ１
		if (Globals.nowArea == 1)
		{
			ImageUtils.ChangeAtlasTexture(GameObject.Find("Textures/texture_room_1"), "Image/Room/Stage1/room_stage1_texture1", "Image/Room/Stage1/room_stage1_texture1_text");
			ImageUtils.ChangeAtlasTexture(GameObject.Find("Textures/texture_room_2"), "Image/Room/Stage1/room_stage1_texture2", "Image/Room/Stage1/room_stage1_texture2_text");
			ImageUtils.ChangeAtlasTexture(GameObject.Find("Textures/texture_room_3"), "Image/Room/Stage1/room_stage1_texture3", "Image/Room/Stage1/room_stage1_texture3_text");
			ImageUtils.ChangeAtlasTexture(GameObject.Find("Textures/texture_room_4"), "Image/Room/Stage1/room_stage1_texture4", "Image/Room/Stage1/room_stage1_texture4_text");
			if (!area1Init)
			{
				Room1.Initialize();
				Room2.Initialize();
				area1Init = true;
			}
		}
		// ステージ２
		else if (Globals.nowArea == 2)
		{
			ImageUtils.ChangeAtlasTexture(GameObject.Find("Textures/texture_room_1"), "Image/Room/Stage2/room_stage2_texture1", "Image/Room/Stage2/room_stage2_texture1_text");
			ImageUtils.ChangeAtlasTexture(GameObject.Find("Textures/texture_room_2"), "Image/Room/Stage2/room_stage2_texture2", "Image/Room/Stage2/room_stage2_texture2_text");
			ImageUtils.ChangeAtlasTexture(GameObject.Find("Textures/texture_room_3"), "Image/Room/Stage2/room_stage2_texture3", "Image/Room/Stage2/room_stage2_texture3_text");
			ImageUtils.ChangeAtlasTexture(GameObject.Find("Textures/texture_room_4"), "Image/Room/Stage2/room_stage2_texture4", "Image/Room/Stage2/room_stage2_texture4_text");
			if (!area2Init)
			{
				Room3.Initialize();
				Room4.Initialize();
				Room5.Initialize();
				area2Init = true;
			}
		}
		// ステージ３
		else if (Globals.nowArea == 3)
		{
			ImageUtils.ChangeAtlasTexture(GameObject.Find("Textures/texture_room_1"), "Image/Room/Stage1/room_stage1_texture1", "Image/Room/Stage1/room_stage1_texture1_text");
			ImageUtils.ChangeAtlasTexture(GameObject.Find("Textures/texture_room_2"), "Image/Room/Stage1/room_stage1_texture2", "Image/Room/Stage1/room_stage1_texture2_text");
			ImageUtils.ChangeAtlasTexture(GameObject.Find("Textures/texture_room_3"), "Image/Room/Stage1/room_stage1_texture3", "Image/Room/Stage1/room_stage1_texture3_text");
			ImageUtils.ChangeAtlasTexture(GameObject.Find("Textures/texture_room_4"), "Image/Room/Stage1/room_stage1_texture4", "Image/Room/Stage1/room_stage1_texture4_text");
			if (!area3Init)
			{
				Room6.Initialize();
				area3Init = true;
			}
		}
	}

	/// <summary>
	/// Wraps nowRoom into the area's range: area 1 uses rooms 1–2 and area 2 uses rooms 3–5, e.g.
	/// right from 5 gives 6, which becomes 3, and left from 3 gives 2, which becomes 5. Area 3 is
	/// not wrapped.
	/// </summary>
	public static void SetActiveRoomLayout()
	{
		if (Globals.nowArea == 1)
		{
			if (Globals.nowRoom > 2)
			{
				Globals.nowRoom = 1;
			}

			if (Globals.nowRoom < 1)
			{
				Globals.nowRoom = 2;
			}
		}
		else if (Globals.nowArea == 2)
		{
			if (Globals.nowRoom > 5)
			{
				Globals.nowRoom = 3;
			}
			if (Globals.nowRoom < 3)
			{
				Globals.nowRoom = 5;
			}
		}

		// The room's OnChangeRoom runs before its sub-layout is activated.
		if (Globals.nowRoom == 1)
		{
			Room1.OnChangeRoom();
		}
		else if (Globals.nowRoom == 2)
		{
			Room2.OnChangeRoom();
		}
		else if (Globals.nowRoom == 3)
		{
			Room3.OnChangeRoom();
		}
		else if (Globals.nowRoom == 4)
		{
			Room4.OnChangeRoom();
		}
		else if (Globals.nowRoom == 5)
		{
			Room5.OnChangeRoom();
		}
		else if (Globals.nowRoom == 6)
		{
			Room6.OnChangeRoom();
		}
		
		// Requires sub-layouts Room1 to Room6; the current one is enabled and the other five
		// disabled.
		Control.subLayouts["Room" + Globals.nowRoom].SetActive(true);
		for (int i = 1; i <= 6; i++)
		{
			if (i == Globals.nowRoom) continue;
			Control.subLayouts["Room" + i].SetActive(false);
		}

		// Moving to a room drops any item selection and redraws the slots only when something was
		// selected.
		if (Globals.selectedItem != 0)
		{
			Globals.selectedItem = 0;
			SetItemBagImage();
		}
		Debug.Log("stage " + Globals.nowStage);
		Debug.Log("room " + Globals.nowRoom);

	}

	/// <summary>
	/// Writes count["parcentage"] into three digit sprites found under the Game layout, then lets
	/// ParcentageImageOff decide whether they are shown.
	/// </summary>
	public static void ParcentageImage()
	{
		
		ImageUtils.SetImageNumbers(Globals.count["parcentage"], 
				new Transform[]{
				Control.layouts["Game"].transform.Find("parcentage/number1").transform,
				Control.layouts["Game"].transform.Find("parcentage/number2").transform,
				Control.layouts["Game"].transform.Find("parcentage/number3").transform
				});

		ParcentageImageOff();
	}
	/// <summary>
	/// With the flag unset, the counter goes to (-220, 405) over one of two backgrounds, the second
	/// used only at exactly 100. With the flag set, both backgrounds and the counter are moved
	/// off-screen.
	/// </summary>
	public static void ParcentageImageOff()
	{
		if (!Globals.flags["parcentageImageOff"])
		{
			if (Globals.count["parcentage"] == 100)
			{
				ObjectMoveOut(GO["game_percentage_back1"]);
				ObjectMoveIn(GO["game_percentage_back2"]);
			}
			else
			{
				ObjectMoveIn(GO["game_percentage_back1"]);
				ObjectMoveOut(GO["game_percentage_back2"]);
			}
			
			GO["parcentage"].transform.localPosition = new Vector3(-220f, 405f, 0f);
		}
		else
		{
			ObjectMoveOut(GO["game_percentage_back1"]);
			ObjectMoveOut(GO["game_percentage_back2"]);

			GO["parcentage"].transform.localPosition = new Vector3(1500f, 0f, 0f);
		}
	}

	public static void StartEventMode(params string[] eventSetting)
	{
		eventLine = 0;
		eventScripts = eventSetting;
		eventPause = false;

		ObjectMoveIn(GO["EventModeTapArea"]);

		for (int i = 0; i < eventScripts.Length; i++)
		{	
			ProcessEvent(eventScripts[i]);
			eventLine++;
			if (eventPause) // 一時停止なら終了
			{	
			 	return;
			}
		}

		// すべて実行したら
		EndEventMode();
	}

	/// <summary>
	/// Stops sound-effect channel 0 before resuming, then continues from eventLine with the same
	/// pause rule as StartEventMode.
	/// </summary>
	public static void CancelEventPause() // イベントモードのタップエリア
	{
		Sound.StopSE(0);
		eventPause = false;

		for (int i = eventLine; i < eventScripts.Length; i++)
		{
			ProcessEvent(eventScripts[i]);
			eventLine++;
			if (eventPause) // 一時停止なら終了
			{	
			 	return;
			}

		}

		// すべて実行したら
		EndEventMode();
	}

	/// <summary>
	/// Hides the tap area and all dialogue panels, clears the text, closes the ItemGet window and
	/// stops sound-effect channels 0 to 4.
	/// </summary>
	public static void EndEventMode()
	{
		eventPause = false;

		ObjectMoveOut(GO["EventModeTapArea"]);
		ObjectMoveOut(GO["MiniCharacter"]);
		ObjectMoveOut(GO["BigCharacter"]);
		ObjectMoveOut(GO["BigOther"]);
		ObjectMoveOut(GO["NoCharacter"]);

			
		textArea.text = string.Empty;
		textAreaBig1.text = string.Empty;
		textAreaBig2.text = string.Empty;
		textAreaOnly.text = string.Empty;
		Control.subLayouts["ItemGet"].SetActive(false);

		Sound.StopSE(0);
		Sound.StopSE(1);
		Sound.StopSE(2);
		Sound.StopSE(3);
		Sound.StopSE(4);
	}

	/// <summary>
	/// Fades the overlay alpha linearly from 1 to 0 over 1.2; each step moves the overlay on-screen
	/// with the new alpha. On completion it hides the overlay, restores alpha 1 for the next fade
	/// and refreshes the room layout.
	/// </summary>
	public static void WhiteOut()
	{
		Easing.EasyStart("whiteOut", Easing.Type.Linear, 1.2f, 1, 0,
		(result) =>
		{
			ObjectMoveIn(GO["white_out"]);
			GO["white_out"].GetComponent<UISprite>().alpha = result;
		},
		() =>
		{
			ObjectMoveOut(GO["white_out"]);
			GO["white_out"].GetComponent<UISprite>().alpha = 1f;
			SetActiveRoomLayout();
		});
	}

	/// <summary>
	/// Same fade as WhiteOut, using the black overlay.
	/// </summary>
	public static void BlackOut()
	{
		Easing.EasyStart("blackOut", Easing.Type.Linear, 1.2f, 1, 0,
		(result) =>
		{
			ObjectMoveIn(GO["black_out"]);
			GO["black_out"].GetComponent<UISprite>().alpha = result;
		},
		() =>
		{
			ObjectMoveOut(GO["black_out"]);
			GO["black_out"].GetComponent<UISprite>().alpha = 1f;
			SetActiveRoomLayout();
		});
	}

	// ------------------------ イベント系 -------------------
	public static void ProcessEvent(string eventScript)
	{
		string[] words = eventScript.Split(' ');
		words[0] = words[0].ToLower();

		switch (words[0])
		{
			case "text":
				ScriptEvent.text(words);
				break;
			case "textbig":
				ScriptEvent.textbig(words);
				break;
			case "textonly":
				ScriptEvent.textonly(words);
				break;
			case "textareaout":
				ScriptEvent.textareaout(words);
				break;
			case "itemget":
				GetItem(int.Parse(words[1]));
				break;
			case "itemlost":
				LostItem(int.Parse(words[1]));
				break;
			case "flag":
				ScriptEvent.flag(words);
				break;
			case "voice":
				ScriptEvent.voice(words);
				break;
			case "se":
				ScriptEvent.se(words);
				break;
			case "bgm":
				ScriptEvent.bgm(words);
				break;
			case "stopbgm()":
				Sound.StopBGM();
				break;
			case "blackout()":
				BlackOut();
				break;
			case "whiteout()":
				WhiteOut();
				break;
			case "setactiveroomlayout()":
				SetActiveRoomLayout();
				break;
			case "changetexture()":
				ChangeTexture();
				break;
			case "itemgetwindow":
				ScriptEvent.itemgetwindow(words);
				break;
			case "changeimagesbyflag()":
				ScriptEvent.CallChangeImagesByFlag();
				break;
			case "changescenery()":
				Control.changeScenery(words[1]);
				break;
			case "gameclear":
				Control.changeScenery("Clear");
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// MoveOut places an object at local (1500, 0, 0) and MoveIn at the local origin. Objects with
	/// another visible position, such as item images and the counter, are positioned directly
	/// instead.
	/// </summary>
	public static void ObjectMoveOut(UISprite sprite)
	{
		ObjectMoveOut(sprite.transform);
	}
	public static void ObjectMoveOut(GameObject gameObject)
	{
		ObjectMoveOut(gameObject.transform);
	}
	public static void ObjectMoveOut(Transform transform)
	{
		transform.localPosition = new Vector3(1500f, 0f, 0f);
	}
	public static void ObjectMoveIn(UISprite sprite)
	{
		ObjectMoveIn(sprite.transform);
	}
	public static void ObjectMoveIn(GameObject gameObject)
	{
		ObjectMoveIn(gameObject.transform);
	}
	public static void ObjectMoveIn(Transform transform)
	{
		transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// Hides every ad, shows three by name, then moves two of them to fixed offsets on this screen.
	/// </summary>
	public static void SetAdPosition()
	{
		AdManager adManager = AdManager.GetInstance();
		adManager.HideAll();
        adManager.ShowSelect(new string[]{"IMobileIconAd_bottom", "IMobileIconAd_top", "WebclapBannerAd"});
		adManager.Get("IMobileIconAd_bottom").Move(0, -362);
		adManager.Get("WebclapBannerAd").Move(0, -504);
	}

	/// <summary>
	/// Shows a full-screen ad using the publisher and spot id constants above.
	/// </summary>
	public static void IMobileFullScreenAd()
	{
		webclapUnityPlugin2.showIMobileFullScreenAd(fullScreenAdPublisherId, fullScreenAdSpotId);
	}
}
