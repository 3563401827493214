using UnityEngine;
using UnityEngine.UI;

public class ShieldTimer : MonoBehaviour
{
    public float FillTime = 2.0f;

    Slider _slider;

    // Start is called before the first frame update
    void Start()
    {
        _slider = GetComponent<Slider>();
        Reset();
    }

    /// <summary>
    /// The slider spans now to now plus FillTime, so it fills over FillTime seconds after each
    /// Reset.
    /// </summary>
    public void Reset() {
        _slider.minValue = Time.time;
        _slider.maxValue = Time.time + FillTime;
    }

    // Update is called once per frame
    void Update()
    {
        _slider.value = Time.time;
    }
}
