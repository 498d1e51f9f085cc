using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class adInit
{
    private const int adMediaId = 0;

    public static void init()
    {
	AdManager adManager = AdManager.GetInstance();
	adManager.Init(adMediaId);
    }
}
