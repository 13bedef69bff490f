using UnityEngine;

public class DayAndNight : MonoBehaviour
{
    /// <summary>
    /// Degrees per second; at 1, one full day-night cycle takes 360 seconds.
    /// </summary>
    public float speed = 1f; // Controls the speed of rotation

    private void Update()
    {
        // Rotates the object around the X-axis
        transform.Rotate(Vector3.right * speed * Time.deltaTime);
    }
}
