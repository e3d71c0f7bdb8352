using UnityEngine;

public class BGChanger : MonoBehaviour
{
    public Color[] colors;   //Available colors
    public MeshRenderer[] meshes;  //Mesh renderers in the background container

    void Awake()
    {
        //Color Sorting
        for (int j = 1; j < colors.Length; j++)  //Loop through colors
        {

            Color tempColor = colors[j];                     //store that val in temp for the swap

            int randomIndex = Random.Range(j, colors.Length);    //select a new instance to swap it with         
            colors[j] = colors[randomIndex];                    //Set the colors at the current vals in the colors array
            colors[randomIndex] = tempColor;                     //these two lines are the actual swap step
        }

        foreach(MeshRenderer m in meshes)
        {
            m.gameObject.SetActive(true);
        }
        //Color Material Change
        for (int i = 1; i < meshes.Length; i++)
        {
            meshes[i].material.color = colors[i];
            meshes[i].material.SetTextureScale("_MainTex", new Vector2(Random.Range(2.0f, 4.0f), Random.Range(2.0f, 4.0f)));
            meshes[i].gameObject.SetActive(false);
        }

        // Only the first two backgrounds start visible; later ones are shown one at a time by
        // Slide.
        meshes[0].gameObject.SetActive(true);
        meshes[1].gameObject.SetActive(true);
        GameObject.Find("SkinChanger").SendMessage("BGready", meshes[0]);

    }
    
    /// <summary>
    /// Discards background w and, half a second later, shows background w+1; the last index is
    /// ignored.
    /// </summary>
    public void Slide(int w)
    {
        if(w < meshes.Length - 1)
        {
            if(w == 0 && meshes[0].material.color == meshes[1].material.color)
            {
                // Avoids two equal neighbouring colours; needs at least four meshes.
                meshes[1].material.color = meshes[3].material.color;
            }

            meshes[w].GetComponent<BGSlider>().discarded = true;
            meshes[w].gameObject.transform.parent = null;
            StartCoroutine(FunctionHelper.WaitAndDo(0.5f, () =>
            {
                if(w < meshes.Length - 1)
                {
                    meshes[w + 1].gameObject.SetActive(true);
                }


            }));

            
        }
    }
}
