/*
 * Scatters resources at startup by instantiating prefabs at random positions with identity
 * rotation. Start calls the generators a fixed number of times, giving 15 trees, 5 rocks, 5 cloth
 * and 20 palms.
 */
using UnityEngine;

public class RandomlyGeneratedWorld : MonoBehaviour
{

    public GameObject tree;
    public GameObject palm;
    public GameObject rock;
    public GameObject cloth;

    // Start is called before the first frame update
    void Start()
    {
        GenerateTrees();
        GenerateTrees();
        GenerateTrees();
        GenerateTrees();
        GenerateTrees();
        GenerateTrees();
        GenerateTrees();
        GenerateTrees();
        GenerateTrees();
        GenerateTrees();
        GenerateTrees();
        GenerateTrees();
        GenerateTrees();
        GenerateTrees();
        GenerateTrees();

        GenerateRocks();
        GenerateRocks();
        GenerateRocks();
        GenerateRocks();
        GenerateRocks();

        GenerateCloth();
        GenerateCloth();
        GenerateCloth();
        GenerateCloth();
        GenerateCloth();

        GeneratePalms();
        GeneratePalms();
        GeneratePalms();
        GeneratePalms();
        GeneratePalms();
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void GenerateTrees()
    {
        // The integer overload of Random.Range excludes its maximum, so x and z fall in -15..14
        // and the height in 2..4.
        Instantiate(tree, new Vector3(Random.Range(-15,15), Random.Range(2,5), Random.Range(-15,15)), Quaternion.identity);
    }

    public void GenerateRocks()
    {
        // Rocks use a wider square, -29..28 on x and z, at height 0.5.
        Instantiate(rock, new Vector3(Random.Range(-29,29), 0.5f, Random.Range(-29,29)), Quaternion.identity);
    }

    public void GenerateCloth()
    {
        Instantiate(cloth, new Vector3(Random.Range(-15,15), 0.5f, Random.Range(-15,15)), Quaternion.identity);
    }

    /// <summary>
    /// Each call places four palms, one in a strip along each edge of the area, at float heights
    /// from 2 to 3.
    /// </summary>
    public void GeneratePalms()
    {
        Instantiate(palm, new Vector3(Random.Range(-29,-20), Random.Range(2f,3f), Random.Range(-29,29)), Quaternion.identity);
        Instantiate(palm, new Vector3(Random.Range(29,20), Random.Range(2f,3f), Random.Range(-29,29)), Quaternion.identity);
        Instantiate(palm, new Vector3(Random.Range(-29,29), Random.Range(2f,3f), Random.Range(29,20)), Quaternion.identity);
        Instantiate(palm, new Vector3(Random.Range(-29,29), Random.Range(2f,3f), Random.Range(-29,-20)), Quaternion.identity);

    }

}
