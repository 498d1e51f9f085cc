/*
 * Shows the extra hint for HintList.hintNumber as the sprite "more_hint_<number>", with buttons
 * back to the game, the list or the hint; Initialize must run first to fill GO.
 */
using System.Collections.Generic;
using UnityEngine;
using static com.webclap.unityLibraries.LS;
using com.webclap.unityLibraries;

public class HintMore 
{
	//GameObject dictionary
	public static Dictionary<string, GameObject> GO=new Dictionary<string, GameObject>();
	
	public static void Initialize(){
		GO = GameObjectUtils.FindAllChildrenGameObject( Control.subLayouts["HintMore"] );
		ClickEvent.SetOnClickEvent(GO["hint_back_arrow"],()=>{
			GameScript.SetAdPosition();
			Control.subLayouts["HintMore"].SetActive(false);
		});
		ClickEvent.SetOnClickEvent(GO["hint_back_list"],()=>{
			HintList.DisplayHintList();
		});
		ClickEvent.SetOnClickEvent(GO["hint_back_hint"],()=>{
			Hint.SetAdPosition();
			Hint.DisplayHint();
		});
	}
	
	public static void DisplayMoreHint(){
		SetAdPosition ();
		HintPop.NowPoint();
		Control.subLayouts["Hint"].SetActive (false);
		Control.subLayouts["HintMore"].SetActive (true);
		ImageUtils.ChangeSprite(GO["more_hint_text"],"more_hint_"+HintList.hintNumber);
		// The analytics event goes out only once per hint: the saved flag is checked before
		// sending and set right after.
		if(!Globals.analytics["hintMore"+(HintList.hintNumber).ToString()]){
		webclapUnityPlugin2.sendGoogleAnalyticsEvent ("director", "hintMore", HintList.hintNumber.ToString());
		Globals.analytics["hintMore"+(HintList.hintNumber).ToString()]=true;
		}
	}
	
	public static void SetAdPosition(){
		AdManager adManager=AdManager.GetInstance();
		adManager.HideAll();
		// Only the bottom icon ad and the banner stay visible.
		adManager.ShowSelect(new string[]{"IMobileIconAd_bottom","WebclapBannerAd"});
		adManager.Get("IMobileIconAd_bottom").Move(0, -362);
		adManager.Get("WebclapBannerAd").Move(0, -504);
	}
	
}
