using UnityEngine;

public class BackpackScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Every child is shown only while the object named Player has a backpack; this lookup runs
        // every frame.
        foreach (Transform backpack in this.transform)
        {
            if (GameObject.Find("Player").GetComponent<MovePlayer>().hasBackpack)
            {
                Debug.Log("Backpack set active.");
                backpack.gameObject.SetActive(true);
            }
            else
            {
                backpack.gameObject.SetActive(false);
            } 
        }
    }
}
