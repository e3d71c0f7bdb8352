/*
 * Passes a child slider's value to the camera's LightingTemperatureControl as brightness,
 * temperature or saturation, and shows that value in a child text label.
 */
using UnityEngine;
using UnityEngine.UI;
public class slidertemp : MonoBehaviour {

  Text text;
  Slider slider;
  public Camera cam;
  // Use this for initialization
  public void Start () {
    // The setters depend on Start having run, since they use these cached components.
    text = GetComponentInChildren<Text>();
    slider = GetComponentInChildren<Slider>();
  }
	
	public void SetBrightness()
  {
    cam.GetComponent<LightingTemperatureControl>().SetBrightness(slider.value);
    text.text = slider.value.ToString();
  }

  public void SetTemperature()
  {
    cam.GetComponent<LightingTemperatureControl>().temperature = slider.value;
    text.text = slider.value.ToString();
  }

  public void SetSaturation()
  {
    cam.GetComponent<LightingTemperatureControl>().SetSat(slider.value);
    text.text = slider.value.ToString();
  }
}
