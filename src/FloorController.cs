/*
 * Sets this floor block's material on Start from the selected field's Field component: StartBlock,
 * FinishBlock or MidBlock, chosen by the two flags.
 */
using UnityEngine;

public class FloorController : MonoBehaviour
{
    public bool isStart;
    public bool isFinish;

    void Start()
    {
        // isStart is checked first, so a block with both flags set gets the start material.
        if (isStart)
        {
            GetComponent<MeshRenderer>().material = GameManager.instance.SelectedField.GetComponent<Field>().StartBlock;
        }
        else if (isFinish)
        {
            GetComponent<MeshRenderer>().material = GameManager.instance.SelectedField.GetComponent<Field>().FinishBlock;
        }
        else
        {
            GetComponent<MeshRenderer>().material = GameManager.instance.SelectedField.GetComponent<Field>().MidBlock;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
