// Stand-in for Unity Standard Assets' image effects: plain components whose enabled flag is kept;
// nothing is rendered.
namespace UnityStandardAssets.ImageEffects
{
    public class Twirl : UnityEngine.MonoBehaviour { }
    public class ColorCorrectionCurves : UnityEngine.MonoBehaviour { }
}
