using UnityEngine;

/// <summary>
/// Shakes the camera it sits on by moving its local position, then settles it back. newCam moves
/// its own transform, so this sits on the child camera.
/// </summary>
public class camShake : MonoBehaviour
{
    private Vector3 restPosition;
    private float shakeTime;
    private float shakeAmount;

    void Awake()
    {
        restPosition = transform.localPosition;
    }

    public void ShakeCamera(float duration, float amount)
    {
        shakeTime = duration;
        shakeAmount = amount;
    }

    void Update()
    {
        if (shakeTime <= 0f)
        {
            return;
        }
        shakeTime -= Time.deltaTime;
        transform.localPosition = shakeTime > 0f
            ? restPosition + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * shakeAmount
            : restPosition;
    }
}
