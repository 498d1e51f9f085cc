/*
 * Drives the clear screen: Initialize binds its four buttons once, and OnChangeScenery runs on
 * each visit to arm the back key, place the ad and send an analytics event. The top button and the
 * back key both return to the Title scenery, while the other three buttons open external pages.
 */
using UnityEngine;
using static com.webclap.unityLibraries.LS;

public class ClearScript : SceneryBase, ISceneryBase{

	public ClearScript(string layoutName) : base(layoutName) {
	}

	/// <summary>
	/// Passed three times in the link opened by clear_button_more, as its referrer source, medium
	/// and content values.
	/// </summary>
	public static string clearTargetPackage_AnalyticsTag = "redRidingHood_Clear";

	public void Initialize() {
		ClickEvent.SetOnClickEvent(
			Find("clear_button_top"),
			() => {	// クリアを押したら
			Control.changeScenery("Title");
		},UIButtonMessage.Trigger.OnClick);
	
		ClickEvent.SetOnClickEvent(
			Find("clear_button_review"),
			() => {	// クリアを押したら
			// Builds the store link from the app's own Android package name held in Globals.
			Application.OpenURL("market://details?id="+com.webclap.unityLibraries.LS.Globals.androidPackage);
		},UIButtonMessage.Trigger.OnClick);
	
		ClickEvent.SetOnClickEvent(
			Find("clear_button_more"),
			() => {	// クリアを押したら
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.MIVATRA.moneyFarm&referrer=utm_source%3D"+clearTargetPackage_AnalyticsTag+"%26utm_medium%3D"+clearTargetPackage_AnalyticsTag+"%26utm_content%3D"+clearTargetPackage_AnalyticsTag);

		},UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(
			Find("clear_button_next"),
			() => {	// クリアを押したら
			Application.OpenURL("http://moe.dornetro.com/category.html?category=escape");
		},UIButtonMessage.Trigger.OnClick);
		
	}

	public void OnChangeScenery() {
		Control.SetBackKeyEvent(
			() => {	// クリアを押したら
			Control.changeScenery("Title");
		});
		SetAdPosition();
		webclapUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "clear");
	}
	
	public void Loop() {
	}
	//---------------------------------------------

	public static void SetAdPosition() {
		AdManager adManager = AdManager.GetInstance();
		// Restricts display to this one ad before fetching the same ad to reposition it, so both
		// calls must use the same key.
		adManager.ShowSelect(new string[]{"WebclapAd"});
		adManager.Get("WebclapAd").Move(0,-336);
	}
	
}
