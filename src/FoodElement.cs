/*
 * Recolours a set of meshes from one of two palettes chosen at random on each Reset, and randomly
 * shows or hides the optional meshes.
 */
using UnityEngine;

public class FoodElement : MonoBehaviour
{
    public string part;
    public Color[] palette1;
    public Color[] palette2;
    private Color[] palette;
    public MeshRenderer[] meshes;
    public MeshRenderer[] optionals;

    public void Reset()
    {
        int r = Random.Range(0, 10);

        if (r > 5)
            palette = palette1;
        else
            palette = palette2;

        for (int i = 0; i < meshes.Length; i++)
        {            
            meshes[i].material.SetColor("_Color", palette[i]);            
        }

        if (optionals.Length > 0) {
            foreach (MeshRenderer m in optionals)
            {
                m.gameObject.SetActive(true);
                int hideRoll = Random.Range(0, 10);
                // Each optional is first shown again, then hidden on a roll of 8 or 9 out of 0 to
                // 9, about 20% of the time.
                if (hideRoll > 7)
                    m.gameObject.SetActive(false);
            }
        }
    }
}
