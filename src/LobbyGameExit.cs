/*
 * Two handlers: one ends the application through Application.Quit, the other closes the current
 * lobby window through LobbyManager.
 */
using UnityEngine;

public class LobbyGameExit : MonoBehaviour
{
    public void DoYesQuit()
    {
        Application.Quit();
    }

    public void DoNoQuit()
    {
        LobbyManager.Instance.CloseWindow(false);
    }

}
