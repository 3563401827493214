using UnityEngine;

public class MultiplayerController : MonoBehaviour
{
    public static MultiplayerController instance
    {
        get;
        set;
    }

    public int CurrentTableNumber;

    // Start is called before the first frame update
    void Start()
    {
        // Only the first instance is stored in instance; later ones still persist across scene
        // loads.
        if (instance == null)
        {
            instance = this;
        }

        DontDestroyOnLoad(this);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
