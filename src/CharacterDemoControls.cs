/*
 * Each call flips the sciFi flag, triggering the transition when leaving sciFi and fading out when
 * returning.
 */
using UnityEngine;

public class CharacterDemoControls : MonoBehaviour
{
    public TransitionalObject transition;

    // Let's toggle the styles of this character
    private bool sciFi = true;

    public void SwitchStyles()
    {
        // Since sciFi starts true, the first call triggers the transition.
        sciFi = !sciFi;

        if (sciFi)
        {
            transition.TriggerFadeOut();
        }
        else
        {
            transition.TriggerTransition();
        }
    }
}
