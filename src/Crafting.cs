/*
 * Shows and hides the crafting interface depending on whether this object touches something tagged
 * "Craftingtable". Start hides every element. OnCollisionStay reveals them and turns off the
 * PlayerRealMove script while contact lasts, and OnCollisionExit reverses both. Update reads the
 * backpack flag from the object named "Player" to lock the backpack button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Crafting : MonoBehaviour
{
    public GameObject craftingTable;
    public Text craftingText;
    public Image image;
    public Image guiimage;
    public Button craftButton;
    public Button craftBackpack;
    public Text craftBackpackText;
    public Text craftButtonText;
    public GameObject playerModel;

    // Start is called before the first frame update
    void Start()
    {
        image.GetComponent<Image>().enabled = false;
        guiimage.GetComponent<Image>().enabled = false;
        craftButton.GetComponent<Button>().interactable = false;
        craftBackpack.GetComponent<Button>().interactable = false;
        craftButtonText.GetComponent<Text>().enabled = false;
        craftingText.GetComponent<Text>().enabled = false;
        craftBackpackText.GetComponent<Text>().enabled = false;

    }

    // Update is called once per frame
    void Update()
    {
        // GameObject.Find runs every frame and needs an active object named exactly "Player" that
        // carries a MovePlayer component, or this line throws.
        if (GameObject.Find("Player").GetComponent<MovePlayer>().hasBackpack)
        {
            craftBackpack.GetComponent<Button>().interactable = false;

            craftBackpackText.text = "You already have a backpack!";
        }
    }

/// <summary>
/// Unity calls this on every physics step while the colliders touch, so the interface is enabled
/// again on each step rather than once.
/// </summary>
private void OnCollisionStay (Collision cols)
{
    if (cols.gameObject.tag == "Craftingtable")
    {
        image.GetComponent<Image>().enabled = true;
        guiimage.GetComponent<Image>().enabled = true;
        craftButton.GetComponent<Button>().interactable = true;

        // this disables player movement while crafting
        playerModel.GetComponent<PlayerRealMove>().enabled = false;

        Debug.Log("crafting bitch");

        craftButtonText.GetComponent<Text>().enabled = true;
        craftingText.GetComponent<Text>().enabled = true;
        craftBackpack.GetComponent<Button>().interactable = true;
        craftBackpackText.GetComponent<Text>().enabled = true;
    }


    



}

private void OnCollisionExit (Collision cols)
{
    // The tag here must match the one in OnCollisionStay, or the panel could open and never close.
    if (cols.gameObject.tag == "Craftingtable")
    {
        image.GetComponent<Image>().enabled = false;
        guiimage.GetComponent<Image>().enabled = false;
        craftButton.GetComponent<Button>().interactable = false;

        // this enables player movement if you walk away from the crafting table, so you can go back to working
        playerModel.GetComponent<PlayerRealMove>().enabled = true;

        craftButtonText.GetComponent<Text>().enabled = false;
        craftingText.GetComponent<Text>().enabled = false;
        craftBackpack.GetComponent<Button>().interactable = false;
        craftBackpackText.GetComponent<Text>().enabled = false;
        Debug.Log("crafting bitch");
    }


    



    }
}
