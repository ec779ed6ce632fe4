/*
 * Loads scene 7 on click, but only while none of the listed panels or the arrangement mode are
 * active.
 */
using UnityEngine;

public class gotosminka : MonoBehaviour {

	public void OnMouseDown()
	{
		if(!Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Arrangement.isActiveArrangment && !Managers.Room.QuitPanel.activeInHierarchy && !Managers.Room.Showersoba.activeInHierarchy && !Managers.Room.rateMenu.activeInHierarchy)
		{
			Application.LoadLevel(7);
		}
	}
}
