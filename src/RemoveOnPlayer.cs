/*
 * Destroys this object as soon as an object named exactly "Player" collides with it.
 */
using UnityEngine;

public class RemoveOnPlayer : MonoBehaviour
{
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "Player")
        {
            Destroy(gameObject);
        }
    }
}
