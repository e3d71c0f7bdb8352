/*
 * Holds a colour temperature, saturation and brightness for the camera it sits on, and converts a
 * temperature in kelvin into an RGB colour through piecewise curves. On Start it also hands this
 * camera to a TransitionUI canvas if one exists in the scene.
 */
using UnityEngine;

[RequireComponent (typeof (Camera))]
public class LightingTemperatureControl : MonoBehaviour 
{

    public const float minTemperature = 1000.0f;
    public const float maxTemperature = 15000.0f;

    float Temperature = 6346;
    float Saturation = .494f;
    float Brightness = 0.95277f;

    public Shader LightingTempShader;

    private Material lightingTempuratureMaterial; 

    public bool fiftyfifty;

    void Start()
    {
        if(GameObject.Find("TransitionUI") != null)
        {
            GameObject.Find("TransitionUI").GetComponent<Canvas>().worldCamera = gameObject.GetComponent<Camera>();
        }
        
    }

    public float temperature
    {
        get { return Temperature; }
        // Values outside 1000–15000 are pinned to the nearer bound.
        set { Temperature = Mathf.Clamp(value, minTemperature, maxTemperature); }
    }

    public void SetSat(float val)
    {
        Saturation = val;
    }

    public void SetBrightness(float val)
    {
        Brightness = val;
    }

    public Color ColorFromTemperature(float temperature)
    {

        // Works in hundreds of kelvin: for 6346, t = 63.46 keeps red at 255, gives green
        // 99.4708·ln 63.46 − 161.12 ≈ 251.7 and blue 138.52·ln 53.46 − 305.04 ≈ 246.1.
        temperature /= 100.0f;

        float red = 255;
        float green = 255;
        float blue = 255;

        // Calculate red:
        if (temperature >= 66)
        {
            red = temperature - 60;
            red = 329.69873f * Mathf.Pow(red, -0.1332047592f);
        }

        // Calculate green:
        if (temperature < 66)
        {
            green = temperature;
            green = (99.4708f * Mathf.Log(green)) - 161.11957f;
        }
        else
        {
            green = temperature - 60;
            green = 288.12216f * Mathf.Pow(green, -0.0755148492f);
        }

        // Calculate Blue:
        if (temperature <= 19)
        {
            blue = 0;
        }
        else if (temperature <= 66)
        {
            blue = temperature - 10;
            blue = (138.51773f * Mathf.Log(blue)) - 305.0448f;
        }

        // Scale the 0–255 channels to the 0–1 range Color expects.
        red /= 255.0f;
        green /= 255.0f;
        blue /= 255.0f;

        return new Color(red, green, blue);
    }
    
    public void toggle5050()
    {
        fiftyfifty = !fiftyfifty;
    }
}
