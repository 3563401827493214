using UnityEngine;

/// <summary>
/// Public materials so Unity serializes them and shows them in the Inspector.
/// </summary>
public class Field : MonoBehaviour
{
    public Material StartBlock;
    public Material FinishBlock;
    public Material MidBlock;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
