/*
 * Scrolls a texture by adding uvAnimationRate times frame time to its offset in LateUpdate,
 * writing it on the shared material, so every renderer using that material scrolls.
 */
using UnityEngine;

public class ScrollingUVs_Layers : MonoBehaviour {

    public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
    public string textureName = "_MainTex";

    Vector2 uvOffset = Vector2.zero;

    void LateUpdate() 
    {
        uvOffset += ( uvAnimationRate * Time.deltaTime );
        // The offset keeps growing while the renderer is disabled, so scrolling resumes where it
        // would have been.
        if(GetComponent<Renderer>().enabled)
        {
            GetComponent<Renderer>().sharedMaterial.SetTextureOffset( textureName, uvOffset );
        }
    }
}
