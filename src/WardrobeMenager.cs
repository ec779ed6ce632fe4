/*
 * Game manager for the wardrobe mode. Startup takes the eye list from the database and must run
 * before the other methods. WardrobeMode switches the wardrobe canvas and the normal HUD in
 * opposite directions. On exit it tells every wardrobe-container's InstantiateItems to instantiate
 * and save its selected items. CicleEyes steps through the eye list and loads matching textures
 * onto the two eye materials. Waith1 hides HUD icons, plays the wardrobe animation and enters the
 * mode after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WardrobeMenager : MonoBehaviour, IGameManager
{

	//Referenca za wardrobe canvas koji su potrebni za ukljucivanje i iskljucivanje
	public GameObject WardrobeCanvas;
	public bool isActiveWarderobe = false;
	public GameObject ExitWardrobeMode;
	public GameObject PlayerUI;
	public GameObject EnterArrangementMode;
	public GameObject EnterWardrobeMode;
	public GameObject MiniGames;
	public GameObject Guitar;
	public GameObject ArrangementPanel;

	private List<Item> _eyesList;
	/// <summary>
	/// Index of the current eye entry; it starts at -1 so the first CicleEyes call selects entry 0.
	/// </summary>
	private int _eyesCNT;
	/// <summary>
	/// Copy of the eye list's length, refreshed only by WardrobeMode, so CicleEyes wraps using the
	/// length seen at the last mode change.
	/// </summary>
	private int _eyesCNTMax;

	public Animator WarderobeAnim;

	//Structura za oci igraca
	public Material leftEye;
	public Material rightEye;

	public ManagerStatus status { get; private set; }


	public void Startup()
	{

		_eyesList = Managers.Database.eyesList;
		_eyesCNT = -1;

		status = ManagerStatus.Started;
	}

	/// <summary>
	/// Ulazak u WardrobeMode
	/// </summary>
	/// <param name="isActive"></param>
	public void WardrobeMode(bool isActive)
	{

		isActiveWarderobe = isActive;
		Managers.Room.GoToGymIcon.SetActive(!isActive);
		// The gym icon and the eye count update before the bedroom check below, so they change
		// even when that check returns early.
		_eyesCNTMax = _eyesList.Count;
		if (isActive)
		{
			if (Managers.Room.BedRoom.activeInHierarchy)
			{
				// In the bedroom, entering returns here and skips the canvas and HUD toggles at
				// the end, leaving only the gym icon hidden.
				return;
			}
			else
			{
				GameObject[] tmpObjs = GameObject.FindGameObjectsWithTag("wardrobe-container");

			}
		}
		else
		{
			ArrangementPanel.SetActive(false);
			GameObject[] tmpObjs = GameObject.FindGameObjectsWithTag("wardrobe-container");
			for (int i = 0; i < tmpObjs.Length; i++)
			{
				InstantiateItems tmpInstatntiate = tmpObjs[i].GetComponent<InstantiateItems>();
				if (tmpInstatntiate != null)
				{
					tmpInstatntiate.InstantiateSelectedItem();
					tmpInstatntiate.SaveItemsUsed();
				}
			}
			// A pending purchase flag is consumed on exit: the idle wardrobe animation plays once
			// and the flag resets to 0.
			if (Managers.Arrangement.Buyed == 1)
			{
				Managers.Player.anim.Play("Wardrobe Iddle");
				Managers.Arrangement.Buyed = 0;
			}
		}
		WardrobeCanvas.SetActive(isActive);
		ExitWardrobeMode.SetActive(isActive);
		PlayerUI.SetActive(!isActive);
		EnterArrangementMode.SetActive(!isActive);
		EnterWardrobeMode.SetActive(!isActive);
		MiniGames.SetActive(!isActive);
		Guitar.SetActive(!isActive);

	}
	/// <summary>
	/// Mjenjanje izgleda ociju
	/// </summary>
	public void CicleEyes()
	{
		// With 3 eyes the index goes -1, 0, 1, 2, 0. If the count is still 0 it jumps to 0, and an
		// empty list then fails at the index lookup.
		if (_eyesCNT < (_eyesCNTMax - 1))
		{
			_eyesCNT++;
		}
		else
		{
			_eyesCNT = 0;
		}
		// The left material gets the texture from the right subfolder and the right material the
		// one from left, both found under the entry's ID.
		leftEye.mainTexture = Resources.Load("Textures/wardrobe/eyes/" + _eyesList[_eyesCNT].ID +
				"/right", typeof(Texture)) as Texture;
		rightEye.mainTexture = Resources.Load("Textures/wardrobe/eyes/" + _eyesList[_eyesCNT].ID +
				"/left", typeof(Texture)) as Texture;
	}
	/// <summary>
	/// Pomocna funkcija za prekidanje animacije
	/// </summary>
	public void JebiSe()
	{
		// The wait inside Waith1 is a fixed 0.2 s, whatever value is passed here.
		StartCoroutine(Waith1(0.3f));
	}
	/// <summary>
	/// Pomocna funckija za vracanje u normalnu scalu predmeta
	/// </summary>
	public void VracajNormalno()
	{
		// Same instantiate-and-save pass as leaving wardrobe mode, but without changing the mode
		// or the UI.
		GameObject[] tmpObjs = GameObject.FindGameObjectsWithTag("wardrobe-container");
		for (int i = 0; i < tmpObjs.Length; i++)
		{
			InstantiateItems tmpInstatntiate = tmpObjs[i].GetComponent<InstantiateItems>();
			if (tmpInstatntiate != null)
			{
				tmpInstatntiate.InstantiateSelectedItem();
				tmpInstatntiate.SaveItemsUsed();
			}
		}
	}

	//Sacekaj sa wardrobe animacijom
	public IEnumerator Waith1(float Time)
	{
		Managers.Room.GoToGymIcon.SetActive(false);
		Managers.Room.Guitar.SetActive(false);
		Managers.Room.Play.SetActive(false);
		Managers.Room.HudIkoniceDole.SetActive(false);
		WarderobeAnim.Play("warderobe");

		yield return new WaitForSeconds(0.2f);
		WardrobeMode(true);

	}
}
