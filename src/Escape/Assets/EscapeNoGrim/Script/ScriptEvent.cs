/*
 * Implements scene-script commands as static methods that each take the command's split words,
 * with words[1] as the main argument. The four text commands share one pattern: clear and hide the
 * other message panels, read the message, strip a trailing @ while setting GameScript.eventPause,
 * then fill their own area. Other commands set flags, play sounds, move room objects, open the
 * item-get window and redraw room images, with room work dispatched on Globals.nowRoom from 1 to
 * 6.
 */
using UnityEngine;
using System;
using static com.webclap.unityLibraries.LS;

public class ScriptEvent {
	//メッセージウィンドウ表示
	public static void text(string[] words) {
	    GameScript.textAreaBig1.text = string.Empty;
	    GameScript.ObjectMoveOut(GameScript.GO["BigCharacter"]);
	    GameScript.textAreaBig2.text = string.Empty;
	    GameScript.ObjectMoveOut(GameScript.GO["BigOther"]);
	    
		GameScript.textAreaOnly.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["NoCharacter"]);

		// With no message word, a single space is used so the trailing @ check below still has a
		// character to read.
		string message = " ";
		if(words.Length >= 2) {
			message = words[1];
		}

		// 文末が改行記号「@」だった場合そこで処理を中断する
		if(message.Substring(message.Length -1,1) == "@") {
			GameScript.eventPause = true;
			message = message.Substring(0,message.Length -1);
		}

		GameScript.textArea.text = message;

		if(words.Length >= 3) {
			// The part before the first underscore picks the body: "charlotte_smile" gives the
			// charlotte body and face sprite "mini_charlotte_smile"; any other prefix gets one of
			// two sakura bodies chosen by the earOn flag.
			string[] faceData = words[2].Split('_');
			if(faceData[0] == "charlotte") {
				ImageUtils.ChangeSprite(GameScript.GO["MiniCharacter"].transform.Find("MiniBody"),"mini_charlotte_body");
			}
			else {
				if(!Globals.flags["earOn"]) {	
					ImageUtils.ChangeSprite(GameScript.GO["MiniCharacter"].transform.Find("MiniBody"),"mini_sakura_body1");
				}else{
					ImageUtils.ChangeSprite(GameScript.GO["MiniCharacter"].transform.Find("MiniBody"),"mini_sakura_body2");
				}
			}
			ImageUtils.ChangeSprite(GameScript.GO["MiniCharacter"].transform.Find("MiniFace"),"mini_"+words[2]);
			GameScript.ObjectMoveIn(GameScript.GO["MiniCharacter"]);
		}else{
			// Without a face word the mini portrait is moved out, leaving only the text.
			GameScript.ObjectMoveOut(GameScript.GO["MiniCharacter"]);
		}
	}
	//メッセージウィンドウ（大）表示
	public static void textbig(string[] words) {
		GameScript.textArea.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["MiniCharacter"]);
		
		GameScript.textAreaOnly.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["NoCharacter"]);
		
		string message = " ";
		if(words.Length >= 2) {
			message = words[1];
		}

		// 文末が改行記号「@」だった場合そこで処理を中断する
		if(message.Substring(message.Length -1,1) == "@") {
			GameScript.eventPause = true;
			message = message.Substring(0,message.Length -1);
		}
		// Both big text areas receive the same message; words[2] then decides whether
		// BigCharacter, with its face set by FaceAnimation, or BigOther is moved in, and the other
		// is moved out.
		GameScript.textAreaBig1.text = message;
		GameScript.textAreaBig2.text = message;
		if(words.Length >= 3) {
			FaceAnimation.change_face(words[2]);
			GameScript.ObjectMoveIn(GameScript.GO["BigCharacter"]);
			GameScript.ObjectMoveOut(GameScript.GO["BigOther"]);
		}else{
			GameScript.ObjectMoveOut(GameScript.GO["BigCharacter"]);
			GameScript.ObjectMoveIn(GameScript.GO["BigOther"]);
		}
	}
	//メッセージウィンドウ(テキスト単体）表示
	public static void textonly(string[] words) {
		GameScript.textArea.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["MiniCharacter"]);

		GameScript.textAreaBig1.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["BigCharacter"]);
		GameScript.textAreaBig2.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["BigOther"]);
	
		string message = " ";
		// NoCharacter is moved in only when a message word is given; otherwise it is moved out and
		// the area gets a single space.
		if(words.Length >= 2) {
			message = words[1];
			GameScript.ObjectMoveIn(GameScript.GO["NoCharacter"]);
		}else{
			GameScript.ObjectMoveOut(GameScript.GO["NoCharacter"]);
		}

		// 文末が改行記号「@」だった場合そこで処理を中断する
		if(message.Substring(message.Length -1,1) == "@") {
			GameScript.eventPause = true;
			message = message.Substring(0,message.Length -1);
		}
		GameScript.textAreaOnly.text = message;
	}
	//メッセージウィンドウを格納
	public static void textareaout(string[] words) {
		// Clears and hides all four message panels; a given message is still written to
		// textAreaOnly while its NoCharacter panel stays hidden.
		GameScript.textArea.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["MiniCharacter"]);
		
		GameScript.textAreaBig1.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["BigCharacter"]);
		GameScript.textAreaBig2.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["BigOther"]);
		
		GameScript.textAreaOnly.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO["NoCharacter"]);
		
		string message = " ";
		if(words.Length >= 2) {
			message = words[1];
		}
		
		// 文末が改行記号「@」だった場合そこで処理を中断する
		if(message.Substring(message.Length -1,1) == "@") {
			GameScript.eventPause = true;
			message = message.Substring(0,message.Length -1);
		}
		GameScript.textAreaOnly.text = message;
	}
	//フラグ処理
	public static void flag(string[] words) {
		// words[1] names the flag and words[2] must be exactly "true" or "false"; any other value
		// logs an error and leaves the flag unchanged.
		if(words[2] == "true") Globals.flags[words[1]] = true;
		else if(words[2] == "false") Globals.flags[words[1]] = false;
		else Debug.LogError("ScriptEvent : syntax error itemget true or false");
	}

	public static void CallChangeImagesByFlag() {
		// Redraws the current room's images from its flags; a room number outside 1 to 6 only logs
		// an error.
		if(Globals.nowRoom == 1) {
			 Room1.ChangeImagesByFlag();
		}else if(Globals.nowRoom == 2) {
			 Room2.ChangeImagesByFlag();
		}else if(Globals.nowRoom == 3) {
			Room3.ChangeImagesByFlag();	
		}else if(Globals.nowRoom == 4) {
			Room4.ChangeImagesByFlag();	
		}else if(Globals.nowRoom == 5) {
			Room5.ChangeImagesByFlag();	
		}else if(Globals.nowRoom == 6) {
			Room6.ChangeImagesByFlag();	
		}else{
			Debug.LogError("ScriptEvent : CallChangeImagesByFlag() script not found");
		}
	}
	// ボイス再生
	public static void voice(string[] words) {
		// words[1] is a path under Sound/Voice/; voices and effects pass different second
		// arguments to PlaySE.
		Sound.PlaySE("Sound/Voice/"+words[1],0,1.0f);
	}
	// 効果音再生
	public static void se(string[] words) {
		Sound.PlaySE("Sound/"+words[1],1);
	}
	// BGM再生
	public static void bgm(string[] words) {
		Sound.PlayBGM("Sound/"+words[1]);
	}
	// オブジェクトイン
		public static void objectmovein(string[] words) {
		// words[1] keys into the current room's GO map; with a room outside 1 to 6 the command
		// does nothing.
		if(Globals.nowRoom == 1) {
			GameScript.ObjectMoveIn(Room1.GO[words[1]]);
		}else if(Globals.nowRoom == 2) {
			GameScript.ObjectMoveIn(Room2.GO[words[1]]);
		}else if(Globals.nowRoom == 3) {
			GameScript.ObjectMoveIn(Room3.GO[words[1]]);	
		}else if(Globals.nowRoom == 4) {
			GameScript.ObjectMoveIn(Room4.GO[words[1]]);	
		}else if(Globals.nowRoom == 5) {
			GameScript.ObjectMoveIn(Room5.GO[words[1]]);	
		}else if(Globals.nowRoom == 6) {
			GameScript.ObjectMoveIn(Room6.GO[words[1]]);	
		}
	}
	// オブジェクトアウト
	public static void objectmoveout(string[] words) {
		// Mirrors objectmovein, moving the current room's object out instead.
		if(Globals.nowRoom == 1) {
			GameScript.ObjectMoveOut(Room1.GO[words[1]]);
		}else if(Globals.nowRoom == 2) {
			GameScript.ObjectMoveOut(Room2.GO[words[1]]);
		}else if(Globals.nowRoom == 3) {
			GameScript.ObjectMoveOut(Room3.GO[words[1]]);	
		}else if(Globals.nowRoom == 4) {
			GameScript.ObjectMoveOut(Room4.GO[words[1]]);	
		}else if(Globals.nowRoom == 5) {
			GameScript.ObjectMoveOut(Room5.GO[words[1]]);	
		}else if(Globals.nowRoom == 6) {
			GameScript.ObjectMoveOut(Room6.GO[words[1]]);	
		}
	}
	// アイテムゲットウィンドウ表示
	public static void itemgetwindow(string[] words) {
		// Sets the item sprite to "item_get_" plus words[1] before activating the ItemGet
		// sub-layout and playing the pickup sound.
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_"+words[1]);
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/Item_Get",1);
	}
}
