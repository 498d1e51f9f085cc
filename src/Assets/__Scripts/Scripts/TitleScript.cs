/*
 * Sets up the title screen: Initialize binds the start and continue buttons, two external page
 * links, the restart confirmation dialog, the sound switch and a popup close area. OnChangeScenery
 * places the ads, maps the back key to quitting, stops any sound left from the game and resets
 * nowRoom.
 */
using UnityEngine;
using static com.webclap.unityLibraries.LS;

public class TitleScript : SceneryBase, ISceneryBase
{
	public TitleScript(string layoutName) : base(layoutName) { }

	public void Initialize()
	{
		// ゲームスタートボタン
		ClickEvent.SetOnClickEvent(Find("title_button_start"),()=>HintPop.StartConnectConf());
		
		// ゲーム再開ボタン
		ClickEvent.SetOnClickEvent(Find("title_button_continue"),()=>HintPop.ContinueConnectConf());
		
		// 他作品を見るボタン
		ClickEvent.SetOnClickEvent(Find("title_button_other_game"),()=>{
			Application.OpenURL("http://games.example/category.html?category=escape");
		});

		// プロフィールボタン
		ClickEvent.SetOnClickEvent(Find("title_button_prof"),()=>{
			Application.OpenURL("http://games.example/character.html");
		});

		// スタート確認のダイアログ
		ClickEvent.SetOnClickEvent(Control.subLayouts["Title_Dialog"].transform.Find("dialog_ok"),
			()=>{
					// Confirming a restart wipes saved progress through ResetAllData before the
					// Game scenery loads.
					Globals.ResetAllData();
					Control.changeScenery("Game");
				});
		ClickEvent.SetOnClickEvent(Control.subLayouts["Title_Dialog"].transform.Find("dialog_cancel"),
			()=>Control.subLayouts["Title_Dialog"].SetActive(false));

		// BGM・SEのオンオフボタン(swithboard)
		ClickEvent.SetOnClickEvent(Find("SoundSwitch"),()=> {
			Sound.SoundEnableToggle(Find("SoundSwitch"), "sound_on", "sound_off", false);
		},UIButtonMessage.Trigger.OnClick);

		// ポップアップを閉じる用ボタン
		ClickEvent.SetOnClickEvent(Control.subLayouts["TitlePop"].transform.Find("background"),()=>{
			Control.subLayouts["TitlePop"].SetActive(false);
		});
	}
	
	public void OnChangeScenery()
	{	
		// アドのポジション調整
		SetAdPosition();

		// ハードウェアキーイベント
		Control.SetBackKeyEvent(() => MainScript.GameQuit());

		// ゲーム終了時の状態を維持しているかもしれないので止める
		Sound.AllSoundStop();
		Sound.SoundEnableToggle(Find("SoundSwitch"),"sound_on","sound_off",true);
		Globals.nowRoom = 1;
	}

	
	public void Loop()
	{

	}

	/// <summary>
	/// Asks for confirmation only once a game has started, since confirming resets all saved data.
	/// </summary>
	public static void OnClick_Start()
	{
		if (Globals.flags["GameStarted"])
		{
			Control.subLayouts["Title_Dialog"].SetActive(true);
		}
		else
		{
			Control.changeScenery("Game");
		}
	}

	public static void OnClick_Continue()
	{
		Control.changeScenery("Game");
	}

	/// <summary>
	/// Shows two ads by name and places them at y -362 and -510; unlike the game screen, it does
	/// not hide other ads first.
	/// </summary>
	public static void SetAdPosition()
	{
		AdManager adManager = AdManager.GetInstance();
		adManager.ShowSelect(new string[]{"WebclapAd", "IMobileBannerAd"});
		adManager.Get("WebclapAd").Move(0, -362);
		adManager.Get("IMobileBannerAd").Move(0, -510);
	}
	
}
