/*
 * Moves this object by keyboard at speed units per second: W/S forward and back, A/D left and
 * right, and Q/E up and down.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public float speed = 10.0f;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey("w"))
        {
            // Translate works in the object's own space, so directions follow its rotation.
            // Time.deltaTime makes the distance per second independent of frame rate.
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }

        if(Input.GetKey("a"))
        {
            transform.Translate(Vector3.left * speed * Time.deltaTime);
        }

        if(Input.GetKey("s"))
        {
            transform.Translate(Vector3.back * speed * Time.deltaTime);
        }

        if(Input.GetKey("d"))
        {
            transform.Translate(Vector3.right * speed * Time.deltaTime);
        }

        if(Input.GetKey("q"))
        {
            transform.Translate(Vector3.up * speed * Time.deltaTime);
        }

        if(Input.GetKey("e"))
        {
            transform.Translate(Vector3.down * speed * Time.deltaTime);
        }

        
    }
}
