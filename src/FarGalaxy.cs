/*
 * Sets the particle system's emission shape to a randomly chosen mesh from meshes when the object
 * starts.
 */
using UnityEngine;

public class FarGalaxy : MonoBehaviour
{
	public Mesh[] meshes;

	private ParticleSystem parts;

	private void Start()
	{
		parts = GetComponent<ParticleSystem>();
		ParticleSystem.ShapeModule shape = parts.shape;
		shape.mesh = meshes[Random.Range(0, meshes.Length)];
	}

	private void Update()
	{
	}
}
