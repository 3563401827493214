using UnityEngine;

public class CoinAnimation : MonoBehaviour
{
    /// <summary>
    /// Starts false, so motion stays off until set true.
    /// </summary>
    public bool move = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
