/*
 * Wraps the TGSDK ad library in a scene singleton. Awake initializes the SDK and preloads ads.
 * GetVideoReady says whether the one video scene can play, and ShowAd plays it and reports the
 * result through a bool callback.
 */
using System;
using UnityEngine;
using Together;

public class AdManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so any read before an AdManager wakes sees null.
    /// </summary>
    public static AdManager Instance;
    void Awake()
    {
        Instance = this;
        TGSDK.Initialize("YOUR_TGSDK_APP_ID");
        PreloadAd();
    }

    // Use this for initialization
    void Start()
    {
     
    }

    void PreloadAd()
    {
        TGSDK.PreloadAd();
    }

    private const String VIDEO_ID = "YOUR_VIDEO_SCENE_ID";

    public bool GetVideoReady()
    {
        return TGSDK.CouldShowAd(VIDEO_ID);
    }

    public void ShowAd(Action<bool> success)
    {
        // When no ad can be shown, nothing plays and the callback is never called.
        if (TGSDK.CouldShowAd(VIDEO_ID))
        {
            TGSDK.ShowAd(VIDEO_ID);
            TGSDK.AdShowSuccessCallback = (scene, msg) => { success?.Invoke(true); };
            TGSDK.AdShowFailedCallback = (scene, msg, s) => { success?.Invoke(false); };
        }
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
