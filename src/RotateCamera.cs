/*
 * Spins this object about its own vertical axis while Q or E is held, at speed degrees per second.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour
{
     public float speed = 10.0f;

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey("q"))
        {
            transform.Rotate(Vector3.up * speed * Time.deltaTime);
        }

        if(Input.GetKey("e"))
        {
            transform.Rotate(Vector3.down * speed * Time.deltaTime);
        }
    }
}
