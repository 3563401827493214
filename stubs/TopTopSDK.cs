// Stand-in for the TopTop publisher SDK (an outside service, not rebuilt here): the call is logged.
using UnityEngine;

public class TopTopSDK
{
    public static void initialize() => Debug.Log("TopTopSDK: initialized");
}
