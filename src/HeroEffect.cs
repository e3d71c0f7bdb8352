/*
 * Serializable pair of a name and a particle system, editable in inspector lists.
 */
using System;
using UnityEngine;

[Serializable]
public class HeroEffect
{
    public string Name;
    public ParticleSystem ParticleSys;
}
