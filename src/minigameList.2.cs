/*
 * Button handlers that load scenes by build index: 2 and 3 for the two games and 0 to leave the
 * list. They save nothing before loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class minigameList : MonoBehaviour {
 
    public void OpenCircleGame()
    {
        Application.LoadLevel(2);
    }
    public void OpenTapAndJump()
    {
        Application.LoadLevel(3);
    }
    public void CloseGameList()
    {
        Application.LoadLevel(0);
    }
}
