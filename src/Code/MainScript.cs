/*
 * Boots the app as a Unity MonoBehaviour. Start initializes the plugin and its saved-data globals,
 * sizes the display, registers each full-screen layout with a script object and each sub-layout by
 * key, registers the ad placements, sets up the offer wall, analytics and sound, then calls
 * GameStart; Update hands every frame to the library Loop. The keys written into
 * Control.subLayouts and the ad keys are the same strings HintList and HintMore look up, so
 * renaming one means renaming every lookup, and this registration must be in place before their
 * Initialize methods read their layouts.
 */
using UnityEngine;
using static com.webclap.unityLibraries.LS;
using com.webclap.unityLibraries;

public class MainScript : MonoBehaviour {

	//------------------------------------------------------
	void Start () {
		// Initialize.
		webclapUnityPlugin2.Initialize();     //※Following this procedure is required before using Webclap plugin.
		com.webclap.unityLibraries.LS.Globals.init();    //※Following this procedure is required before using Webclap plugin.

		//Initial setting
		//WebClap AppID --------- 
		LS.Globals.SetWebclapAppIDs("YOUR_WEBCLAP_APP_ID_1", "YOUR_WEBCLAP_APP_ID_2");
		LS.Globals.webclapAppCategory = "moe";
		LS.Globals.androidPackage = "com.MIVATRA.escapeFromRedRidingHood";
		LS.Globals.appAppleId = string.Empty;
		//---------------------------
		
		
		// Build display
		webclapUnityPlugin2.BASE_WIDTH = 720f;
		webclapUnityPlugin2.BASE_HEIGHT = 1120f;	//★Delete when making a landscape screen.
		
		webclapUnityPlugin2.setStageSizeFitBaseSize( GameObject.Find("Camera") ) ;     //This is convenient for a portrait screen.
		
		// Prepare Layout
		com.webclap.unityLibraries.LS.Set_LS_Layout( GameObject.Find("Layout_LS") );     
		com.webclap.unityLibraries.LS.Set_LS_AtlasFromHierarchy( GameObject.Find("Layout_LS").GetComponent<UIAtlas>() );  
		
		com.webclap.unityLibraries.LS.Effect.InstantBlackOut();  
		com.webclap.unityLibraries.LS.Control.SetChildrenActive( GameObject.Find("Camera"), true );    
		
		// Add Sceneries 
		Control.layouts[ "Title" ] =  GameObject.Find("Layout_Title");
		// Each full-screen key is paired with a script object built from the same layout name;
		// gameFirstSencery below picks "Title" among these keys.
		Control.scripts[ "Title" ] =  new TitleScript("Layout_Title");
		
		Control.layouts[ "Game" ] =  GameObject.Find("Layout_Game");
		Control.scripts[ "Game" ] =  new GameScript("Layout_Game");
		
		Control.layouts[ "Clear" ] =  GameObject.Find("Layout_Clear");
		Control.scripts[ "Clear" ] =  new ClearScript("Layout_Clear");
		// Add Sub-sceneries 
		Control.subLayouts[ "Room1"] = GameObject.Find("Layout_Room1");
		Control.subLayouts[ "Room1Detail1"] = GameObject.Find("Layout_Room1_Detail1");
		Control.subLayouts[ "Room1Detail2"] = GameObject.Find("Layout_Room1_Detail2");
		Control.subLayouts[ "Room1Detail3"] = GameObject.Find("Layout_Room1_Detail3");
		Control.subLayouts[ "Room1Detail4"] = GameObject.Find("Layout_Room1_Detail4");
		Control.subLayouts[ "Room1Detail5"] = GameObject.Find("Layout_Room1_Detail5");
		Control.subLayouts[ "Room1Detail6"] = GameObject.Find("Layout_Room1_Detail6");
		Control.subLayouts[ "Room1Detail7"] = GameObject.Find("Layout_Room1_Detail7");

		Control.subLayouts[ "Room2"] = GameObject.Find("Layout_Room2");
		Control.subLayouts[ "Room2Detail1"] = GameObject.Find("Layout_Room2_Detail1");
		Control.subLayouts[ "Room2Detail2"] = GameObject.Find("Layout_Room2_Detail2");

		Control.subLayouts[ "Room3"] = GameObject.Find("Layout_Room3");
		Control.subLayouts[ "Room3Detail1"] = GameObject.Find("Layout_Room3_Detail1");
		Control.subLayouts[ "Room3Detail2"] = GameObject.Find("Layout_Room3_Detail2");
		Control.subLayouts[ "Room3Detail3"] = GameObject.Find("Layout_Room3_Detail3");
		Control.subLayouts[ "Room3Detail4"] = GameObject.Find("Layout_Room3_Detail4");

		Control.subLayouts[ "Room4"] = GameObject.Find("Layout_Room4");
		Control.subLayouts[ "Room4Detail1"] = GameObject.Find("Layout_Room4_Detail1");
		Control.subLayouts[ "Room4Detail2"] = GameObject.Find("Layout_Room4_Detail2");
		Control.subLayouts[ "Room4Detail3"] = GameObject.Find("Layout_Room4_Detail3");
		Control.subLayouts[ "Room4Detail4"] = GameObject.Find("Layout_Room4_Detail4");
		Control.subLayouts[ "Room4Detail5"] = GameObject.Find("Layout_Room4_Detail5");
		Control.subLayouts[ "Room4Detail6"] = GameObject.Find("Layout_Room4_Detail6");

		Control.subLayouts[ "Room5"] = GameObject.Find("Layout_Room5");
		Control.subLayouts[ "Room5Detail1"] = GameObject.Find("Layout_Room5_Detail1");
		Control.subLayouts[ "Room5Detail2"] = GameObject.Find("Layout_Room5_Detail2");
		Control.subLayouts[ "Room5Detail3"] = GameObject.Find("Layout_Room5_Detail3");
		Control.subLayouts[ "Room5Detail4"] = GameObject.Find("Layout_Room5_Detail4");

		Control.subLayouts[ "Room6"] = GameObject.Find("Layout_Room6");
		Control.subLayouts[ "Room6Detail1"] = GameObject.Find("Layout_Room6_Detail1");
		Control.subLayouts[ "Room6Detail2"] = GameObject.Find("Layout_Room6_Detail2");
		Control.subLayouts[ "Room6Detail3"] = GameObject.Find("Layout_Room6_Detail3");
		Control.subLayouts[ "Room6Detail4"] = GameObject.Find("Layout_Room6_Detail4");
		Control.subLayouts[ "Room6Detail5"] = GameObject.Find("Layout_Room6_Detail5");
		Control.subLayouts[ "Room6Detail6"] = GameObject.Find("Layout_Room6_Detail6");

		// HintList, HintMore and the other hint screens fetch their roots with exactly these keys.
		Control.subLayouts[ "Hint"] = GameObject.Find("Layout_Hint");
		Control.subLayouts[ "HintMore"] = GameObject.Find("Layout_HintMore");
		Control.subLayouts[ "HintList"] = GameObject.Find("Layout_HintList");
		Control.subLayouts[ "HintPop"] = GameObject.Find("Layout_HintPop");
		Control.subLayouts[ "ItemGet"] = GameObject.Find("Layout_ItemGet");

		Control.subLayouts[ "Title_Dialog"] = GameObject.Find("Layout_Title_Dialog");

		Control.subLayouts[ "TitlePop"] = GameObject.Find("Layout_TitlePop");
		
		Control.gameFirstSencery = "Title";
		
		
		adInit.init ();
		AdManager adManager=AdManager.GetInstance();
		// The top icon ad is built on its own with an explicit position and size, then added with
		// the rest.
		IAdParamSet iconAd=new IMobileIconAd.ParamSet(){
			key="IMobileIconAd_top",
			android_mediaId=0,
			android_spotId=0,
			iOS_mediaId=0,
			iOS_spotId=0,
			x=160,
			y=507,
			width=110,
			height=100,
			iconNums=1,
			size=30,

		};
		// Keys here are what ShowSelect and Get take later, e.g. "WebclapBannerAd" and
		// "IMobileIconAd_bottom"; the "WebclapAd" y is -1120 / 2 + 150 = -410, as the cast and
		// minus apply to BASE_HEIGHT before dividing.
		adManager.Add(new IAdParamSet[]{	
			new IMobileIconAd.ParamSet(){
				key="IMobileIconAd_bottom",
				android_mediaId=0,
				android_spotId=0,
				titleEnable=true,
			},		                              
			iconAd,
		 	new IMobileBannerAd.ParamSet(){
				key="IMobileBannerAd",
				android_mediaId=0,
				android_spotId=0,
				iOS_mediaId=0,
				iOS_spotId=0,
			},
			new WebclapWebViewAd.ParamSet(){
				key="WebclapAd",
				height=168,
				y=-(int)webclapUnityPlugin2.BASE_HEIGHT/2 + 150,
			},
			new WebclapWebViewAd.ParamSet(){
				key="WebclapBannerAd",
				url=string.Format("http://ads.example/banner3/banner.php?developer=moe&app_id={0}&lang=ja", LS.Globals.webclapAppId_android),
				width=720,
				height=112,
			},
		});
		webclapUnityPlugin2.initIMobileFullScreenAd (0, 0, 0, 0, 0);
		// All registered ads start hidden; screens such as HintList and HintMore then show only
		// the ones they select.
		adManager.HideAll ();

		Sound.SetBGMVolume(0.7f);


//-------------------------------------
		webclapUnityPlugin2.initialize_metaps ("YOUR_METAPS_APP_ID_IOS", "YOUR_METAPS_APP_ID_ANDROID", "YOUR_METAPS_USER_ID", false);
		webclapUnityPlugin2.startGoogleAnalyticsCombo ("UA-00000000-0", string.Empty);

		webclapUnityPlugin2.sendGoogleAnalyticsEvent ("forProgrammer", "start", "mainScript");

		AppStartTimeRectangleAd.waitingFirstLoop = true;
		FiveStarReview.waitingFirstLoop = true;

		debugMode = true;
		// Called last, after every layout, script and ad key above is registered.
		GameStart();
	}
	
	//------------------------------------------------------
	void Update () {
		// Required process.
		Loop();
	}
	
	//------------------------------------------------------
	public static void GameQuit () {
		AppFinishTimeConfirmAd.Run ();
	}
	
	//------------------------------------------------------
	//Opening the metaps's offering wall
	public static void launchOfferWall_metaps () {
		// The offer wall user id is the UUID and the app id joined by "_".
		webclapUnityPlugin2.launchOfferWall_metaps( LS.Globals.UUID + "_" + LS.Globals.webclapAppId , "scenarioId" );
	}
	
	//------------------------------------------------------
	public void OnApplicationPause (bool pauseStatus) {
		if (pauseStatus) {
		}
	}
}
