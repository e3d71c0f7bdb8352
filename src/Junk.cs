/*
 * Stores two public colour palettes and two mesh renderer lists set in the Inspector.
 */
using UnityEngine;

public class Junk : MonoBehaviour
{
	public Color[] palette1;
	public Color[] palette2;
	Color[] palette;
	public MeshRenderer[] meshes;
	public MeshRenderer[] optionals;

	void Assemble()
	{
		
	}

	void OnDisable()
	{
	}
}
