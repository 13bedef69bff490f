/*
 * Tracks the resources the player gathers, moves the player with physics forces and spends
 * resources to spawn objects. Collisions with tagged objects raise the counts. Public methods
 * check a cost, subtract it and instantiate a prefab, and every count change calls SetCountText to
 * refresh the labels. hasBackpack, set by CraftBackpack, lifts the log limit, and other scripts
 * read it through GameObject.Find.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovePlayer : MonoBehaviour
{
    public bool hasBackpack = false;
    private Vector3 input;
    public float moveSpeed = 10f;
    public float maxSpeed = 10f;

    /// <summary>
    /// The counts are floats but only change by whole numbers, so ToString shows them without
    /// decimals, e.g. "Logs: 3".
    /// </summary>
    public float logs = 0;
    public float rocks = 0;
    public float saplings = 0;
    public float cloth = 0;
    public float planks = 0;

    public GameObject sapling;
    public GameObject player;
    public GameObject shack;
    public GameObject campfire;
    public GameObject backpack;
    public GameObject craftingTableobject;

    public Text logText;
    public Text rockText;
    public Text saplingText;
    public Text clothText;
    public Text plankText;
    public Text shackTutorial;
    public Text saplingPlant;
    public Text campfireText;
    public Text backpackText;

   

    // Start is called before the first frame update
    void Start()
    {
        SetCountText();
    }

    // Update is called once per frame
    void Update()
    {
        // This needs a Rigidbody on this object; without one rb is null and the velocity check
        // throws.
        Rigidbody rb = GetComponent<Rigidbody>();

        // GetAxisRaw gives -1, 0 or 1 per axis with no smoothing, so a diagonal input has length
        // about 1.41.
        input = new Vector3(Input.GetAxisRaw("Horizontal"), 0f, Input.GetAxisRaw("Vertical"));

        // Force is only added below maxSpeed. This limits acceleration rather than clamping the
        // velocity itself. It is scaled by the frame's time, so it does not depend on frame rate.
        if (rb.velocity.magnitude < maxSpeed)
        {
            rb.AddForce(input * moveSpeed * Time.deltaTime, ForceMode.Impulse);
        }

        // SetCountText blanks these hints, and they reappear on the next frame only while the cost
        // can still be paid. E.g. after a shack is placed from 12 logs and 10 planks, 2 logs
        // remain and the shack hint stays empty.
        if (logs >= 10 && planks >= 10)
        {
            shackTutorial.text = "You can now place a Shack!";
        }
        if (logs >= 2 && rocks >= 2)
        {
            campfireText.text = "You can now place a Campfire!";
        }
        if (saplings >= 1)
        {
            saplingPlant.text = "Plant a sapling!";
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // Without a backpack, logs are added while the count is below 20, so it stops at 20. Each
        // tree also gives a sapling.
        if (col.gameObject.tag == "Tree" && (logs < 20 || hasBackpack))
        {
            logs = logs + 1;
            saplings = saplings + 1;
            Debug.Log("Collected a log!");
            SetCountText();
        }

        if (col.gameObject.tag == "Rock")
        {
            rocks = rocks + 1;
            Debug.Log("Collected a rock!");
            SetCountText();
        }

        if (col.gameObject.tag == "Cloth")
        {
            cloth = cloth + 1;
            Debug.Log("Collected cloth!");
            SetCountText();
        }

        // This runs on every collision, not only on collisions with resources.
        if (!hasBackpack)
        {
            backpackText.text = "You need a backpack to carry more than 20 logs!";
        }

        if (hasBackpack)
        {
            backpackText.text = "You have a backpack! :)";
            SetCountText();
        }






    }

    /// <summary>
    /// Also blanks the three hint labels, which Update fills again on the next frame if their
    /// thresholds still hold.
    /// </summary>
    void SetCountText()
    {
        logText.text = "Logs: " + logs.ToString();
        rockText.text = "Rocks: " + rocks.ToString();
        saplingText.text = "Saplings: " + saplings.ToString();
        clothText.text = "Cloth: " + cloth.ToString();

        shackTutorial.text = "";
        saplingPlant.text = "";
        campfireText.text = "";

        plankText.text = "Planks: " + planks.ToString();
    }

    public void PlantaSapling()
    {
        if(saplings >= 1) 
        {
            // The spawn point is 5 units along world z from the player, not in the direction the
            // player faces.
            Instantiate(sapling, new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z + 5), Quaternion.identity);
            saplings = saplings - 1;
            Debug.Log("Planted a sapling!");
            SetCountText();
        }
        
    }
    public void PlaceaShack()
    {
        if(logs >= 10 && planks >= 10)
        {
            // The shack spawns 0.9 units below the player's height.
            Instantiate(shack, new Vector3(player.transform.position.x, player.transform.position.y - 0.9f, player.transform.position.z + 5), Quaternion.identity);
            logs -= 10;
            planks -= 10;
            Debug.Log("Placed a Shack!");
            SetCountText();
        }
    }

    public void PlaceaCampfire()
    {
        if(logs >= 2 && rocks >= 2) 
        {
            Instantiate(campfire, new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z + 5), Quaternion.identity);
            logs = logs - 2;
            rocks = rocks - 2;
            Debug.Log("Placed a campfire!");
            SetCountText();
        }
    }

    public void CraftBackpack()
    {
        // The check depends only on cloth, so crafting again after owning a backpack still spends
        // 2 cloth.
        if (cloth >= 2)
        {
            hasBackpack = true;
            cloth -= 2;
            SetCountText();
            Debug.Log("Crafted a backpack!");
            SetCountText();
        }
    }

    public void CraftPlanks()
    {
        if(logs >= 1)
        {
            logs--;
            // Each log becomes two planks, e.g. 5 logs give the 10 planks a shack needs, and the
            // shack still takes 10 more logs.
            planks = planks + 2;
            SetCountText();
        }

    }

    public void PlaceCraftingtable()
    {
        if(logs >= 5)
        {
            logs -= 5;
            // The table's height is fixed at 1 in world space, whatever the player's height.
            Instantiate(craftingTableobject, new Vector3(player.transform.position.x, 1, player.transform.position.z + 5), Quaternion.identity);
            SetCountText();
        }
    }
}
