using UnityEngine;

/// <summary>
/// Static state shared by every scene. Each Savable* store is fetched by its name, so renaming a
/// name string points that field at a different saved store.
/// </summary>
public class Globals
{
	//now stage
	public static int nowStage = 1;
	public static int nowArea = 1;
	public static int nowRoom = 1;

	//flags
	public static com.webclap.unityLibraries.LS.Globals.SavableBool flags = com.webclap.unityLibraries.LS.Globals.SavableBool.GetInstance("flags");

	//selectedItem
	public static int selectedItem = 0;

	//savedItemBag. "key" is itemBagNumber and "value" is index of spriteName.
	public static com.webclap.unityLibraries.LS.Globals.SavableInt itemBag = com.webclap.unityLibraries.LS.Globals.SavableInt.GetInstance("itemBag");

	//flags of setting
	public static com.webclap.unityLibraries.LS.Globals.SavableInt setting = com.webclap.unityLibraries.LS.Globals.SavableInt.GetInstance("setting");

	//counts
	public static com.webclap.unityLibraries.LS.Globals.SavableInt count = com.webclap.unityLibraries.LS.Globals.SavableInt.GetInstance("count");

	//flags of coin comsumption 
	public static com.webclap.unityLibraries.LS.Globals.SavableBool coinFlags = com.webclap.unityLibraries.LS.Globals.SavableBool.GetInstance("coinFlags");

	//count of coin
	public static com.webclap.unityLibraries.LS.Globals.SavableInt coinCount = com.webclap.unityLibraries.LS.Globals.SavableInt.GetInstance("coinCount");

	//flags for analytics
	public static com.webclap.unityLibraries.LS.Globals.SavableBool analytics = com.webclap.unityLibraries.LS.Globals.SavableBool.GetInstance("analytics");

	//Debug methods

	//Clear all saved data
	public static void ResetAllData(){
		// backgroundOut is set to false before the flag store is wiped.
		flags["backgroundOut"] = false;
		flags.deleteAll();
		itemBag.deleteAll();
		// coinFlags, coinCount and analytics are not cleared here, so paid-hint flags, coin counts
		// and sent-event markers survive a reset.
		setting.deleteAll();
		count.deleteAll();
		// selectedItem is a plain static, not a saved store, so it is reset by hand. The nowStage,
		// nowArea and nowRoom fields are left unchanged.
		selectedItem = 0;
	}
}
