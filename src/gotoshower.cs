/*
 * Clicking this object's collider sends the player to the shower, but only while no level-up,
 * arrangement, quit, shower or rating screen is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class gotoshower : MonoBehaviour {
	public void OnMouseDown(){
		if(!Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Arrangement.isActiveArrangment && !Managers.Room.QuitPanel.activeInHierarchy && !Managers.Room.Showersoba.activeInHierarchy && !Managers.Room.rateMenu.activeInHierarchy)
		{
		Managers.Room.gotoshower ();
	}
}
}
