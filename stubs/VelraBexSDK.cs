// Stand-in for the VelraBex publisher SDK (an outside service, not rebuilt here): the call is logged.
using UnityEngine;

public class VelraBexSDK
{
    public static void initialize() => Debug.Log("VelraBexSDK: initialized");
}
