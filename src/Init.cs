/*
 * Keeps one persistent object across scene loads that starts the SDKs and logs app open in Start,
 * and reconnects Tenjin each time the app resumes from pause.
 */
using Firebase.Analytics;
using Firebase.RemoteConfig;
using UnityEngine;
public class Init : MonoBehaviour
{
    public static Init Instance;
    void Awake()
    {
        // A second copy, for example from reloading its scene, destroys itself here before its
        // Start can run, so the SDKs are initialized only once.
        if (Instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
    void Start()
    {
        
        InitializeSDKs();
        
    }
    void Update()
    {
    }
    void InitializeSDKs()
    {
        VelraBexSDK.initialize();
        
        BaseTenjin instance = Tenjin.getInstance("TENJIN_API_KEY");
        instance.OptIn();
        instance.Connect();
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventAppOpen);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            BaseTenjin instance = Tenjin.getInstance("TENJIN_API_KEY");
            instance.OptIn();
            instance.Connect();
        }
    }
    void OnApplicationQuit()
    {
    }

}
