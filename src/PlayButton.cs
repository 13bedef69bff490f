/*
 * Button handlers for a start screen: one loads the scene named "Game", the other quits.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour
{
    public void  PlayButtonPress()
    {
        Debug.Log ("PlayButtonWasPressed");
        Application.LoadLevel("Game");
    }

public void QuitButtonPress()
{
    Debug.Log ("QuitButtonPressed");
    Application.Quit();
}

}
