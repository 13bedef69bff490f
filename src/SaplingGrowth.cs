/*
 * Replaces a planted sapling with a tree after 60 seconds. Start launches the coroutine, which
 * waits, spawns the tree one unit above the sapling field's position and then destroys this
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SaplingGrowth : MonoBehaviour
{
    public GameObject tree;
    public GameObject sapling;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("Growth");
    }

    IEnumerator Growth()
    {
        yield return new WaitForSeconds(60);
        Instantiate(tree, new Vector3(sapling.transform.position.x, sapling.transform.position.y + 1, sapling.transform.position.z), Quaternion.identity);
        Destroy(gameObject);
    }
}
