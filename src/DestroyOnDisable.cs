/*
 * Destroys its GameObject as soon as this component is disabled, including when the object is
 * deactivated.
 */
using UnityEngine;

public class DestroyOnDisable : MonoBehaviour
{
  void OnDisable()
  {
    Destroy(gameObject);
  }
}
