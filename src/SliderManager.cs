/*
 * Renames a slider found in the scene and sets the sedentario slider to 80 at Start. The remaining
 * public methods have empty bodies, except SetSliderValue.
 */
using UnityEngine;
using UnityEngine.UI;


public class SliderManager : MonoBehaviour
{
    public Slider sedentario;
    // Start is called before the first frame update
    void Start()
    {
        // The chained assignment names whichever Slider FindObjectOfType returns first, and gives
        // sedentario that same name.
        sedentario.name = FindObjectOfType<Slider>().name = "SliderSedentario";
        Debug.Log("Sedentario: Localizou objeto Sedentario");
        SetSliderValue(sedentario, 80);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void resetSlider(Slider slider)
    {
        
    }
    public void GetSliderValue(Slider slider)
    {
        
    }
    public void SetSliderValue(Slider slider, int value)
    {
        slider.value = value;
        Debug.Log("Sedentario.SetSliderValue: Alterdo valor para:" + slider.value.ToString());
    }
    public void SetSliderAlarm(Slider slider)
    {
        
    }
}
