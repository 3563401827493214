/*
 * In Awake, copies the inspector flag allow into the static UseRemoteConfig. When it is set, gives
 * Firebase Remote Config defaults for four keys, starts a fetch and activates the fetched values.
 */
using Firebase.RemoteConfig;
using System.Collections.Generic;
using UnityEngine;

public class RemoteConfig : MonoBehaviour
{
	public static bool UseRemoteConfig;

	public bool allow = true;	

	void Awake()
	{
		UseRemoteConfig = allow;
		if (UseRemoteConfig) {
			var defaults = new Dictionary<string, object>();
			defaults.Add("interstitial_frequency", 5);
			defaults.Add("use_shop", true);
			defaults.Add("use_daily_gift", true);
			defaults.Add("use_challenges", true);

			FirebaseRemoteConfig.SetDefaults(defaults);
			FirebaseRemoteConfig.FetchAsync();
			FirebaseRemoteConfig.ActivateFetched();

			Debug.Log("RemoteConfig configured and ready!");
		}
	}
}
