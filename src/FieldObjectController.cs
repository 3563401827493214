/*
 * Spawns one field model as a child of this object at scene start, picking the prefab by the name
 * of GameManager.instance.SelectedField.
 */
using UnityEngine;

public class FieldObjectController : MonoBehaviour
{
    public GameObject SoccerFieldModel;
    public GameObject BasketballCourtModel;
    public GameObject BaseballFieldModel;

    // Start is called before the first frame update
    void Start()
    {
        // Names must match exactly; any other name, including a renamed field, falls to the
        // default.
        switch (GameManager.instance.SelectedField.name)
        {
            case "SoccerField":
                Instantiate(SoccerFieldModel, transform);
                break;
            case "BasketballCourt":
                Instantiate(BasketballCourtModel, transform);
                break;
            case "BaseballField":
                Instantiate(BaseballFieldModel, transform);
                break;
            // Logs, then spawns the soccer model as a fallback.
            default:
                Debug.Log("Cannot find field. Default case");
                Instantiate(SoccerFieldModel, transform);
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
