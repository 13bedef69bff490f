/*
 * Holds an escape menu that starts hidden. Update reveals the buttons, text and background while
 * Escape is held. backToGame hides them again, and QuitGame exits. Both public methods take no
 * arguments, so they can be wired to button clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class EscMenu : MonoBehaviour
{
    public Button quitButton;
    public Text quitButtonText;

    public Button backButton;
    public Text backButtonText;

    public Text menuText;

    public Image background;

    void Start()
    {
        quitButton.GetComponent<Button>().interactable = false;
        backButton.GetComponent<Button>().interactable = false;
        background.GetComponent<Image>().enabled = false;
        quitButtonText.GetComponent<Text>().enabled = false;
        backButtonText.GetComponent<Text>().enabled = false;
        menuText.GetComponent<Text>().enabled = false;
    }

    void Update()
    {
        // GetKey is true on every frame the key is held, so the elements are re-enabled each of
        // those frames. Nothing here hides them, and game time keeps running.
        if (Input.GetKey(KeyCode.Escape))
        {
            quitButton.GetComponent<Button>().interactable = true;
            backButton.GetComponent<Button>().interactable = true;
            background.GetComponent<Image>().enabled = true;
            quitButtonText.GetComponent<Text>().enabled = true;
            backButtonText.GetComponent<Text>().enabled = true;
            menuText.GetComponent<Text>().enabled = true;
        }
    }


    public void backToGame()
    {
        quitButton.GetComponent<Button>().interactable = false;
        backButton.GetComponent<Button>().interactable = false;
        background.GetComponent<Image>().enabled = false;
        quitButtonText.GetComponent<Text>().enabled = false;
        backButtonText.GetComponent<Text>().enabled = false;
        menuText.GetComponent<Text>().enabled = false;
    }

    public void QuitGame()
    {
        // Application.Quit does nothing in the Unity editor, only in a built player.
        Application.Quit();
    }
}
