/*
 * Shakes the camera for 0.3 seconds after ShakeCamera is called. Each Update during that time
 * moves it randomly by up to ±0.5 on x and y around the position recorded in Start.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private Vector3 originalPosition;
    private float shakeTimeLeft;

    private void Start()
    {
        originalPosition = transform.position;
    }

    public void ShakeCamera()
    {
        shakeTimeLeft = 0.3f;
    }

    private void Update()
    {
        if (shakeTimeLeft > 0f)
        {
            shakeTimeLeft -= Time.deltaTime;
            Vector3 offset = new Vector3(Random.value - 0.5f, Random.value - 0.5f, 0f);
            // The frame that ends the shake puts the camera back exactly where it started, with no
            // leftover offset.
            transform.position = shakeTimeLeft > 0f ? originalPosition + offset : originalPosition;
        }
    }
}
