/*
 * Picks one of four offsets at start, (0 or 0.5) in each axis, so the mesh shows a random
 * quadrant; the integer range gives 0 to 3.
 */
using UnityEngine;

public class TextureOffset : MonoBehaviour {

    public MeshRenderer mesh;

	// Use this for initialization
	void Start () {
        int i = Random.Range(0, 4);
        if (i == 0)
        {
            // material gives this renderer its own copy, so other meshes keep their offsets.
            mesh.material.mainTextureOffset = new Vector2(0, .5f);
        }

        if (i == 1)
        {
            mesh.material.mainTextureOffset = new Vector2(.5f, 0);
        }

        if (i == 2)
        {
            mesh.material.mainTextureOffset = new Vector2(.5f, .5f);
        }

        if (i == 3)
        {
            mesh.material.mainTextureOffset = new Vector2(0, 0);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
