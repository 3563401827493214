using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds game-table values only and has no behaviour of its own.
/// </summary>
public class SingleTable : MonoBehaviour
{
    public int Prize;
    public int EntryFee;
    public int TableNumber;
    public Image Image;
    public string TableName;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
