/*
 * Fetches the shared ad manager and initialises it with the media id.
 */
using UnityEngine;
using static com.webclap.unityLibraries.LS;

public class adInit
{
    private const int adMediaId = 0;

    public static void init()
    {
	AdManager adManager = AdManager.GetInstance();
	adManager.Init(adMediaId);
    }
}
