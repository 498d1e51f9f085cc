/*
 * Shows a paged list of hints, four per page, each either locked behind a coin or already
 * unlocked. Initialize must run first: it fills GO from the HintList sub-layout and wires the
 * buttons. DisplayHintList opens the list, PageMove redraws the current page from page and the
 * saved coinUse flags, and OnClick_HintList stores the chosen hint in hintNumber, which HintMore
 * also reads, before opening a coin popup or the hint itself.
 */
using System.Collections.Generic;
using UnityEngine;
using static com.webclap.unityLibraries.LS;
using com.webclap.unityLibraries;

public class HintList 
{

	//GameObject dictionary
	public static Dictionary<string, GameObject> GO=new Dictionary<string, GameObject>();
	
	//HintList gui page
	public static int page=1;
	/// <summary>
	/// 1-based number of the last chosen hint, (page - 1) * 4 + slot.
	/// </summary>
	public static int hintNumber=0;
	/// <summary>
	/// Total number of hints, unlocked all at once in DisplayHintList.
	/// </summary>
	public static int hintDefault=12;
//hint list初期化
	public static void Initialize(){
		GO = GameObjectUtils.FindAllChildrenGameObject( Control.subLayouts["HintList"] );
		ClickEvent.SetOnClickEvent(GO["hint_back_arrow"],()=>{
			GameScript.SetAdPosition();
			Globals.flags["countdown"]=true;
			Control.subLayouts["HintList"].SetActive(false);
		});
		ClickEvent.SetOnClickEvent(GO["hint_coin_conf"],()=>{
			if(Globals.coinCount["hintCoin"]==HintPop.hintCoinRest_default)
			{
				HintPop.DisplayCoinComp();
			}else{
				HintPop.DisplayCoinRest();
			}
		});
		ClickEvent.SetOnClickEvent(GO["hint_coin_get"],()=>{
			MainScript.launchOfferWall_metaps();
		});
		ClickEvent.SetOnClickEvent(GO["hint_page_move_arrow_right"],()=>{
			page++;
			PageMove();
		});
		ClickEvent.SetOnClickEvent(GO["hint_page_move_arrow_left"],()=>{
			page--;
			PageMove();
		});
		for(int i=1;i<=4;i++){
			// Copied per iteration so each handler keeps its own slot; capturing i would hand
			// every button the 5 left after the loop.
			int i_copy=i;
			ClickEvent.SetOnClickEvent(GO["hint_list_button"+i_copy],()=>{
				OnClick_HintList(i_copy);
			});
	
		}
		ClickEvent.SetOnClickEvent(GO["hint_list_banner"], () =>{
			Application.OpenURL("http://games.example/category.html?category=escape");
		} );

	}

	public static void DisplayHintList(){
		Globals.flags["countdown"]=false;
		Control.subLayouts["Hint"].SetActive (false);
		Control.subLayouts["HintMore"].SetActive (false);
		Control.subLayouts["HintList"].SetActive (true);
		PageMove ();
		SetAdPosition ();
		HintPop.NowPoint();
		// When the saved hintCoin count equals HintPop's default, hints 1 to hintDefault are all
		// flagged unlocked and the four overlays are moved out.
		if(Globals.coinCount["hintCoin"]==HintPop.hintCoinRest_default){
			for(int i=1;i<=hintDefault;i++){
				Globals.coinFlags["coinUse_Hint"+i]=true;
				Globals.coinFlags["coinUse_HintMore"+i]=true;
			}
			GameScript.ObjectMoveOut(GO["hint_list_before1"]);
			GameScript.ObjectMoveOut(GO["hint_list_before2"]);
			GameScript.ObjectMoveOut(GO["hint_list_before3"]);
			GameScript.ObjectMoveOut(GO["hint_list_before4"]);
		}else{
			PageMove ();
		}
	}

	public static void PageMove(){
		for (int i=1; i<=4;i++) {
			// Slot i on page p shows hint (p - 1) * 4 + i, e.g. page 2 slot 3 is hint 7; its
			// overlay turns to "dummy" once that hint's coinUse flag is set.
			ImageUtils.ChangeSprite(GO["hint_list_button"+i],"hint_list_button"+((page-1)*4+i));
			if(!Globals.coinFlags["coinUse_Hint"+((page-1)*4+i)]){
				ImageUtils.ChangeSprite(GO["hint_list_before"+i],"hint_list_before"+((page-1)*4+i));
			}else{
				ImageUtils.ChangeSprite(GO["hint_list_before"+i],"dummy");
			}
		}
		// The left arrow is hidden on page 1 and the right on page 3, so arrow clicks keep page
		// within 1 to 3 and hints within 1 to 12.
		if (page == 1) 
		{
			GameScript.ObjectMoveIn (GO["hint_page_move_arrow_right"]);
			GameScript.ObjectMoveOut (GO["hint_page_move_arrow_left"]);
			GameScript.ObjectMoveIn(GO["hint_list_button1"]);
			GameScript.ObjectMoveIn(GO["hint_list_button2"]);
			GameScript.ObjectMoveIn(GO["hint_list_button3"]);
			GameScript.ObjectMoveIn(GO["hint_list_button4"]);
		} else if (page == 3) 
		{
			GameScript.ObjectMoveOut (GO["hint_page_move_arrow_right"]);
			GameScript.ObjectMoveIn (GO["hint_page_move_arrow_left"]);
		} else {
			GameScript.ObjectMoveIn (GO["hint_page_move_arrow_right"]);
			GameScript.ObjectMoveIn (GO["hint_page_move_arrow_left"]);
			GameScript.ObjectMoveIn(GO["hint_list_button1"]);
			GameScript.ObjectMoveIn(GO["hint_list_button2"]);
			GameScript.ObjectMoveIn(GO["hint_list_button3"]);
			GameScript.ObjectMoveIn(GO["hint_list_button4"]);
		}
	}

	public static void OnClick_HintList(int listNumber){
		for(int i=1; i<=4;i++){
			if(listNumber==i){
				hintNumber=(page-1)*4+i;
				// A locked hint opens the get-coin popup when HintPop.coinCount is 0 and the
				// use-coin popup otherwise; an unlocked one opens straight away and hides the
				// list.
				if(!Globals.coinFlags["coinUse_Hint"+((page-1)*4+i)]){
					if(HintPop.coinCount==0)
					{
						HintPop.DisplayCoinGet_Hint ();
					}else{
						HintPop.DisplayCoinUse_Hint ();
						}
				}else{
					Hint.DisplayHint();
					Control.subLayouts["HintList"].SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Hides every ad and leaves only the banner, moved to y -504.
	/// </summary>
	public static void SetAdPosition(){
		AdManager adManager=AdManager.GetInstance();
		adManager.HideAll();
		adManager.ShowSelect(new string[]{"WebclapBannerAd",});
		adManager.Get("WebclapBannerAd").Move(0, -504);
		
	}
}
