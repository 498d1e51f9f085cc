/*
 * Runs the single-hint screen. Initialize wires its buttons once the "Hint" layout exists.
 * DisplayHint shows that layout over the list and more-hint layouts, loads the image for
 * HintList.hintNumber, and uses a per-hint coin flag to choose which more-hint button slides in.
 * Balance refresh and paid unlocks go through HintPop.
 */
using UnityEngine;
using System.Collections.Generic;


using static com.webclap.unityLibraries.LS;

public class Hint  {
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static void Initialize()
	{
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Hint"]);
		
		ClickEvent.SetOnClickEvent(GO["hint_back_arrow"], () => {
			GameScript.SetAdPosition();
			Control.subLayouts["Hint"].SetActive(false);
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO["hint_back_list"], HintList.DisplayHintList, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["hint_more_hint_before"], () => {
			// A more-hint costs coinUseHintMore (3). With 2 coins the get-coins panel opens; with
			// 3 or more the spend panel opens. Both Display calls then have their ad layout
			// reapplied by HintPop.SetAdPosition.
			if(HintPop.coinCount < HintPop.coinUseHintMore){
				HintPop.DisplayCoinGet_HintMore();
			}else{
				HintPop.DisplayCoinUse_HintMore();
			}

			HintPop.SetAdPosition();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO["hint_more_hint_after"], () => {
			HintMore.SetAdPosition();
			HintMore.DisplayMoreHint();
		}, UIButtonMessage.Trigger.OnClick);

	}


	public static void DisplayHint()
	{
		SetAdPosition();
		
		HintPop.NowPoint();
		
		
		Control.subLayouts["HintList"].SetActive(false);
		Control.subLayouts["HintMore"].SetActive(false);
		Control.subLayouts["Hint"].SetActive(true);

		
		// For hintNumber 5 the sprite name is "hint_5".
		ImageUtils.ChangeSprite(GO["hint_text"], "hint_"+HintList.hintNumber);
		
		// HintPop sets the key, for example "coinUse_HintMore5", after a paid unlock. The
		// dictionary indexer needs the key to exist already, even before any purchase.
		if(!Globals.coinFlags["coinUse_HintMore"+ HintList.hintNumber])
		{
			GameScript.ObjectMoveIn(GO["hint_more_hint_before"]);
			GameScript.ObjectMoveOut(GO["hint_more_hint_after"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["hint_more_hint_before"]);
			GameScript.ObjectMoveIn(GO["hint_more_hint_after"]);
		}
		
		// The flag is set right after sending, so each hint reports only on its first view.
		if(!Globals.analytics["hint"+HintList.hintNumber])
		{
			webclapUnityPlugin2.sendGoogleAnalyticsEvent("director", "hint", ""+HintList.hintNumber);
			Globals.analytics["hint"+HintList.hintNumber] = true;
		}
	}

	#region AdPosition
	public static void SetAdPosition()
	{
		AdManager adManager = AdManager.GetInstance ();
		adManager.HideAll ();
		adManager.ShowSelect (new string[]{"IMobileIconAd_bottom", "WebclapBannerAd"});

		adManager.Get("IMobileIconAd_bottom").Move(0, -362);
		adManager.Get("WebclapBannerAd").Move(0, -504);

	}
	
	#endregion
}
