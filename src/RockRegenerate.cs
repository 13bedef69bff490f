/*
 * On hitting anything tagged "Rock", spawns another rock in the square that the world generator
 * uses for rocks.
 */
using UnityEngine;

public class RockRegenerate : MonoBehaviour
{
    public GameObject rock;

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Rock")
        {
            Instantiate(rock, new Vector3(Random.Range(-29,29), 0.5f, Random.Range(-29,29)), Quaternion.identity);
            Debug.Log("Regenerated a rock");

        }
    }
}
