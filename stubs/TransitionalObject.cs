// Stand-in for the UI transition package's component (not rebuilt here): the transition shows its
// object, the fade out hides it.
using UnityEngine;

public class TransitionalObject : MonoBehaviour
{
    public void TriggerTransition() => gameObject.SetActive(true);
    public void TriggerFadeOut() => gameObject.SetActive(false);
}
