/*
 * Handles the item popup. Its close button returns to event mode and hides the popup. Tapping the
 * item looks up the id in the selected bag slot and starts event mode with a one-line script
 * describing that item.
 */
using UnityEngine;
using System.Collections.Generic;

using static com.webclap.unityLibraries.LS;

public class ItemGet  {

	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static void Initialize()
	{
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["ItemGet"]);
		
		// Event mode starts before the layout is hidden, with a bare "text" command and no line
		// after it.
		ClickEvent.SetOnClickEvent(GO["item_get_batsu"], () => {
			GameScript.StartEventMode(new string[]{"text"});
			Control.subLayouts["ItemGet"].SetActive(false);
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["item"], () => {
			// The bag is indexed by GameScript.selectItemNum, and the stored value is an item id,
			// not a slot number.
			switch (Globals.itemBag[GameScript.selectItemNum])
			{
			// Each case passes one string: "text", a space, the line to show, then "@ " and a
			// trailing token. Only the line and the token vary between cases.
			case 1:
				GameScript.StartEventMode(new string[]{"text スプーンです@ charlotte_hohoemi"});
				break;
			case 2:
				GameScript.StartEventMode(new string[]{"text 羽ペンです。インクは付いてないようです@ charlotte_hohoemi"});
				break;
			case 3:
				GameScript.StartEventMode(new string[]{"text 羽ペンにはインクが付いています@ charlotte_hohoemi"});
				break;
			case 4:
				GameScript.StartEventMode(new string[]{"text 台詞のカンペです@ charlotte_niga"});
				break;
			case 5:
				// Ids 5 and 7 show the same line and differ only in the token after "@". Ids 11
				// and 13 share the same line and token, so the player sees them identically.
				GameScript.StartEventMode(new string[]{"text 狼の耳です@ charlotte_niga"});
				break;
			case 6:
				GameScript.StartEventMode(new string[]{"text ゼンマイです@ charlotte_hohoemi"});
				break;
			case 7:
				GameScript.StartEventMode(new string[]{"text 狼の耳です@ charlotte_hohoemi"});
				break;
			case 8:
				GameScript.StartEventMode(new string[]{"text どこかのボタンのようです@ charlotte_hohoemi"});
				break;
			case 9:
				GameScript.StartEventMode(new string[]{"text ワインです@ charlotte_hohoemi"});
				break;
			case 10:
				GameScript.StartEventMode(new string[]{"text 紙やすりです@ charlotte_hohoemi"});
				break;
			case 11:
				GameScript.StartEventMode(new string[]{"text どこかの鍵です@ charlotte_hohoemi"});
				break;
			case 12:
				GameScript.StartEventMode(new string[]{"text 油さしです@ charlotte_hohoemi"});
				break;
			case 13:
				GameScript.StartEventMode(new string[]{"text どこかの鍵です@ charlotte_hohoemi"});
				break;
			case 14:
				GameScript.StartEventMode(new string[]{"text ハサミです@ charlotte_hohoemi"});
				break;
			case 15:
				GameScript.StartEventMode(new string[]{"text 木で出来たブロックです@ charlotte_hohoemi"});
				break;
			case 16:
				GameScript.StartEventMode(new string[]{"text 食材です@ charlotte_hohoemi"});
				break;
			case 17:
				GameScript.StartEventMode(new string[]{"text ランプには灯りがついています@ charlotte_hohoemi"});
				break;
			case 18:
				GameScript.StartEventMode(new string[]{"text ドライバーです@ charlotte_hohoemi"});
				break;
			case 19:
				GameScript.StartEventMode(new string[]{"text 秘伝のスパイスが入ってます@ charlotte_hohoemi"});
				break;
			case 20:
				GameScript.StartEventMode(new string[]{"text 木の棒です@ charlotte_hohoemi"});
				break;
			case 21:
				GameScript.StartEventMode(new string[]{"text ハンマーです@ charlotte_hohoemi"});
				break;
			case 22:
				GameScript.StartEventMode(new string[]{"text ネコのマークが載っているボタンです@ charlotte_hohoemi"});
				break;
			case 23:
				GameScript.StartEventMode(new string[]{"text 取っ手です@ charlotte_hohoemi"});
				break;
				
			// Ids outside 1–23, including 0, do nothing, and the popup stays open.
			default:
				break;
			}
		}, UIButtonMessage.Trigger.OnClick);
		
	}
}
