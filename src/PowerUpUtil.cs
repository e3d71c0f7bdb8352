/*
 * Holds three public power-up flags; its Awake does nothing.
 */
using UnityEngine;

public class PowerUpUtil : MonoBehaviour
{

    public bool ResetStats = false;
    public bool ShieldOn = false;
    public bool ArrowOn = false;
    
    void Awake()
    {      
    }

  
}
