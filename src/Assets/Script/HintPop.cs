/*
 * Holds the hint coin balance and the popup that gets or spends coins. LoadFromServer fetches the
 * balance into a private cache. UseCoin and UPCoin change it on the server and then reload it.
 * Initialize must run before any other call, because it builds the appUUID these calls send. Seven
 * child panels share one "HintPop" layout, and each Display method shows exactly one of them. Its
 * yes buttons spend coins and then set Globals.coinFlags entries that HintList and Hint read when
 * they redraw. Any server failure opens the "TitlePop" layout.
 */
using UnityEngine;
using System.Collections.Generic;

using static com.webclap.unityLibraries.LS;

public class HintPop  {
	/// <summary>
	/// Taken when the class is first used. Every server call in this class goes through this one
	/// instance.
	/// </summary>
	private static LinkBlastPointServerUtils pointUtils = LinkBlastPointServerUtils.GetInstance();
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

	private static int coinCount_private = 0;
	/// <summary>
	/// Reads only the cached value. It changes only when LoadFromServer runs.
	/// </summary>
	public static int coinCount { 
		get {
			return HintPop.coinCount_private;
		} 
		set {
		}
	}
	public static int coinGet = 1;
	/// <summary>
	/// Prices in coins: a hint costs 1 and a more-hint costs 3.
	/// </summary>
	public static int coinUseHint = 1;
	public static int coinUseHintMore = 3;
	public static int hintCoinRest = 0;
	/// <summary>
	/// Upper figure for CoinRest; the remaining count is this minus Globals.coinCount["hintCoin"].
	/// </summary>
	public static int hintCoinRest_default = 8;

	public static void Initialize()
	{
		// Built once as the device UUID, an underscore, then the app id. A second Initialize keeps
		// the first value.
		if(appUUID == string.Empty) appUUID = com.webclap.unityLibraries.LS.Globals.UUID + "_" + com.webclap.unityLibraries.LS.Globals.webclapAppId ;
		
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["HintPop"]);
		
		// Paths are relative to the popup root, so each panel's yes and no buttons are found
		// separately even though their names repeat.
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintCoinGet/hint_popup_yes"), () => {
			MainScript.launchOfferWall_metaps();
		});
		// The "no" and close buttons on hint panels restore HintList's ad layout. The ones on
		// more-hint panels restore Hint's, matching the screen left showing underneath.
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintCoinGet/hint_popup_no"), () => {
			HintList.SetAdPosition();
			Control.subLayouts["HintPop"].SetActive(false);
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet/hint_popup_yes"), () => {
			MainScript.launchOfferWall_metaps();
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet/hint_popup_no"), () => {
			Hint.SetAdPosition();
			Control.subLayouts["HintPop"].SetActive(false);
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintCoinUse/hint_popup_yes"), () => {
			HintPop.UseCoin(HintPop.coinUseHint, "hint", () => {
				// The flag is set before DisplayHintList so the list redraws with this hint
				// unlocked.
				Globals.coinFlags["coinUse_Hint" + HintList.hintNumber] = true;
				HintList.DisplayHintList();
				Control.subLayouts["HintPop"].SetActive(false);
			}, () => {
				Control.subLayouts["HintPop"].SetActive(false);
				Control.subLayouts["TitlePop"].SetActive(true);
			});
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintCoinUse/hint_popup_no"), () => {
			HintList.SetAdPosition();
			Control.subLayouts["HintPop"].SetActive(false);
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse/hint_popup_yes"), () => {
			HintPop.UseCoin(HintPop.coinUseHintMore, "hintMore", () => {
				// Set before Hint.DisplayHint, which reads this flag to slide in the after button
				// in place of the before button.
				Globals.coinFlags["coinUse_HintMore" + HintList.hintNumber] = true;
				Hint.DisplayHint();
				Control.subLayouts["HintPop"].SetActive(false);
			}, () => {
				Control.subLayouts["HintPop"].SetActive(false);
				Control.subLayouts["TitlePop"].SetActive(true);
			});
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse/hint_popup_no"), () => {
			Hint.SetAdPosition();
			Control.subLayouts["HintPop"].SetActive(false);
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintCoinRest/hint_popup_batsu"), () => {
			HintList.SetAdPosition();
			Control.subLayouts["HintPop"].SetActive(false);
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintCoinComp/hint_popup_batsu"), () => {
			HintList.SetAdPosition();
			Control.subLayouts["HintPop"].SetActive(false);
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintCoinNone/hint_popup_batsu"), () => {
			HintList.SetAdPosition();
			Control.subLayouts["HintPop"].SetActive(false);
		});
	}
	/// <summary>
	/// Each of these methods turns off the six other panels explicitly, so whichever panel showed
	/// before is hidden.
	/// </summary>
	public static void DisplayCoinGet_Hint()
	{
		Control.subLayouts["HintPop"].transform.Find("hintCoinGet").gameObject.SetActive(true);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinComp").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinRest").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinNone").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].SetActive(true);
		SetAdPosition();
	}
	public static void DisplayCoinGet_HintMore()
	{
		Control.subLayouts["HintPop"].transform.Find("hintCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet").gameObject.SetActive(true);
		Control.subLayouts["HintPop"].transform.Find("hintCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinComp").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinRest").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinNone").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].SetActive(true);
		SetAdPosition();
	}
	public static void DisplayCoinUse_Hint()
	{
		Control.subLayouts["HintPop"].transform.Find("hintCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinUse").gameObject.SetActive(true);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinComp").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinRest").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinNone").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].SetActive(true);
		SetAdPosition();
	}
	public static void DisplayCoinUse_HintMore()
	{
		Control.subLayouts["HintPop"].transform.Find("hintCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse").gameObject.SetActive(true);
		Control.subLayouts["HintPop"].transform.Find("hintCoinComp").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinRest").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinNone").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].SetActive(true);
		SetAdPosition();
	}
	public static void DisplayCoinRest()
	{
		Control.subLayouts["HintPop"].transform.Find("hintCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinComp").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinRest").gameObject.SetActive(true);
		Control.subLayouts["HintPop"].transform.Find("hintCoinNone").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].SetActive(true);
		// Digits are filled only after the panel is active.
		CoinRest();
		SetAdPosition();
	}
	public static void DisplayCoinComp()
	{
		Control.subLayouts["HintPop"].transform.Find("hintCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinComp").gameObject.SetActive(true);
		Control.subLayouts["HintPop"].transform.Find("hintCoinRest").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinNone").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].SetActive(true);
		SetAdPosition();
	}
	public static void DisplayCoinNone()
	{
		Control.subLayouts["HintPop"].transform.Find("hintCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinComp").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinRest").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinNone").gameObject.SetActive(true);
		Control.subLayouts["HintPop"].SetActive(true);
		SetAdPosition();
	}
	
	public static void CoinRest()
	{
		// Example: with 3 recorded in Globals.coinCount["hintCoin"], the remaining count is 8 − 3
		// = 5, shown across two digit images.
		HintPop.hintCoinRest = HintPop.hintCoinRest_default - Globals.coinCount["hintCoin"];
		ImageUtils.SetImageNumbers(HintPop.hintCoinRest,
		                           new Transform[]{ Control.subLayouts["HintPop"].transform.Find("hintCoinRest/restCoin/number1").transform,
		                           Control.subLayouts["HintPop"].transform.Find("hintCoinRest/restCoin/number2").transform });
	}
	
	
	private static string appUUID = string.Empty;

	/// <summary>
	/// The call returns the balance directly, so one of the two callbacks runs before this method
	/// returns. A result of -1 means failure.
	/// </summary>
	public static void LoadFromServer(System.Action successAction, System.Action failedAction)
	{
		int result = pointUtils.GetPointByServer(appUUID, 0);
		
		if(result != -1){
			coinCount_private = result;
			successAction();
		}else{
			coinCount_private = 0; // 当たり前だけど・・・
			failedAction();
		}
	}
	
	public static void UPCoin(int upPoint, System.Action successAction, System.Action failedAction){
		
		// Only SUCCESS triggers a reload; every other result goes straight to failedAction.
		LinkBlastPointServerUtils.PointUpResult result = pointUtils.ServerPointUp(upPoint, appUUID);			
		
		switch(result){
		case LinkBlastPointServerUtils.PointUpResult.SUCCESS:

			// successAction is passed for both outcomes. If the reload fails after a successful
			// point-up, success is still reported, with the cached balance reset to 0.
			LoadFromServer(successAction, successAction);
			
			break;

		default:
			
			failedAction();
			
			break;
		}
	}	
	
	
	/// <summary>
	/// tag names what the coins were spent on ("hint" or "hintMore" from Initialize). It is sent
	/// with a timestamp string as extra data.
	/// </summary>
	public static void UseCoin(int usePoint, string tag, System.Action successAction, System.Action failedAction){
				
		System.Random r = new System.Random();
		// The format is local time to ten-thousandths of a second, an underscore, then a random
		// double, for example "…123456.7890_0.4182…", so two spends in the same instant still
		// differ.
		string timestamp = System.DateTime.Now.ToString("yyyyMMddHHmmss.ffff") + "_" + r.NextDouble();
							
		bool result = pointUtils.ServerPointUse(appUUID, usePoint, new string[]{ tag, timestamp});
		
		if(result){
			// As in UPCoin, a failed reload after a successful spend still calls successAction.
			LoadFromServer(successAction, successAction);
		}else{
			failedAction();
		}
	}
	

	/// <summary>
	/// Writes the fresh balance to the two-digit counters on the HintList, Hint and HintMore
	/// layouts, so each screen shows the same value whichever is opened next.
	/// </summary>
	public static void NowPoint()
	{
		HintPop.LoadFromServer(() => {
			ImageUtils.SetImageNumbers(HintPop.coinCount,
			                           new Transform[]{ Control.subLayouts["HintList"].transform.Find("nowPoint/number_1").transform,
			                           Control.subLayouts["HintList"].transform.Find("nowPoint/number_2").transform });
			ImageUtils.SetImageNumbers(HintPop.coinCount,
			                           new Transform[]{ Control.subLayouts["Hint"].transform.Find("nowPoint/number_1").transform,
			                           Control.subLayouts["Hint"].transform.Find("nowPoint/number_2").transform });
			ImageUtils.SetImageNumbers(HintPop.coinCount,
			                           new Transform[]{ Control.subLayouts["HintMore"].transform.Find("nowPoint/number_1").transform,
			                           Control.subLayouts["HintMore"].transform.Find("nowPoint/number_2").transform });
		}, () => {
			Control.subLayouts["TitlePop"].SetActive(true);
		});
	}

#region button子分類

	// Start
	public static void StartConnectConf()
	{
		// Each of these three methods lets a title-screen action proceed only after the balance
		// loads. Otherwise it shows "TitlePop" instead.
		HintPop.LoadFromServer(() => {
			TitleScript.OnClick_Start();
		}, () => {
			Control.subLayouts["TitlePop"].SetActive(true);
		});
	}
	
	// Continue
	public static void ContinueConnectConf()
	{
		HintPop.LoadFromServer(() => {
			TitleScript.OnClick_Continue();
		}, () => {
			Control.subLayouts["TitlePop"].SetActive(true);
		});
	}
	
	// Hint
	public static void HintConnectConf()
	{
		HintPop.LoadFromServer(() => {
			// Resets the list to its first page before drawing it.
			HintList.page = 1;
			HintList.DisplayHintList();
		}, () => {
			Control.subLayouts["TitlePop"].SetActive(true);
		});
	}
	
	#endregion

	#region AdPosition
	public static void SetAdPosition()
	{
		AdManager adManager = AdManager.GetInstance ();
		// Hides all ads, then shows only the bottom icon ad at y −220. Hint.SetAdPosition places
		// it lower, at −362.
		adManager.HideAll ();
		adManager.ShowSelect (new string[]{"IMobileIconAd_bottom"});
		adManager.Get("IMobileIconAd_bottom").Move(0, -220);
		
	}
	#endregion
}
