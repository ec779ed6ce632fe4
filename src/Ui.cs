/*
 * Shows the shop and coin panels based on flags, and Update reapplies them every frame. The static
 * OpenPanel swaps the shop panel for the rooms, freecoinsbool drives BuyCoinsPanel and
 * buycoinspanelbool drives OpenFreeCoinsPanel. Button handlers only set flags, so changes appear
 * on the next Update. Setting these panels active anywhere else is overwritten within a frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ui : MonoBehaviour
{
    public GameObject ShopPanelMain;
    public GameObject FreeCoinsPanel;
    public GameObject BuyCoinsPanel;
    public GameObject OpenFreeCoinsPanel;
    public GameObject OpenBuyCoinsPanel;
    public GameObject Rooms;

    /// <summary>
    /// Static, so other scripts can open the shop; Start clears it whenever this component starts.
    /// </summary>
    public static bool OpenPanel = false;

    public bool freecoinsbool = false, buycoinspanelbool = false;

    public GameObject Warderobe, Cloth;

    private void Start()
    {
        OpenPanel = false;
        freecoinsbool = false;
        buycoinspanelbool = false;
    }
    private void Update()
    {
        funcOpenPanel();
        OpenFreePanelFunc();
        OpenCoinsPanelFunc();
    }

    private void funcOpenPanel()
    {
        if (OpenPanel)
        {
            ShopPanelMain.SetActive(true);
            Rooms.SetActive(false);
        }
        else
            if (!OpenPanel)
        {
            ShopPanelMain.SetActive(false);
            Rooms.SetActive(true);
        }

    }

    private void DeacRooms()
    {

    }
    private void OpenFreePanelFunc()
    {
        if (freecoinsbool)
        {
            BuyCoinsPanel.SetActive(true);

        }
        else
            if (!freecoinsbool)

            BuyCoinsPanel.SetActive(false);
    }
    private void OpenCoinsPanelFunc()
    {
        if (buycoinspanelbool)
        {
            OpenFreeCoinsPanel.SetActive(true);
        }
        else
            if (!buycoinspanelbool)
            OpenFreeCoinsPanel.SetActive(false);
    }

    /// <summary>
    /// Opening the shop also raises freecoinsbool, so BuyCoinsPanel appears with it and stays until
    /// CloseBUYfree clears the flag.
    /// </summary>
    public void OpenShop()
    {
        freecoinsbool = true;
        OpenPanel = true;
        Managers.Room.GoToGymIcon.SetActive(false);
    }

    public void OpenFree()
    {
        freecoinsbool = true;
    }

    public void OpenBuy()
    {
        buycoinspanelbool = true;
    }
    public void CloseMain()
    {
        OpenPanel = false;
        // After 0.1 seconds, the gym icon is shown only if the living room is active, and hidden
        // otherwise.
        StartCoroutine(Close(0.1f));
    }
    public void CloseBUYfree()
    {
        freecoinsbool = false;
        buycoinspanelbool = false;
        CloseMain();
    }

    private IEnumerator Close(float Time)
    {
        yield return new WaitForSeconds(Time);
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            Debug.Log("1");
            Managers.Room.GoToGymIcon.SetActive(true);
        }

        else
        if (!Managers.Room.livingRoom.activeInHierarchy)
        {
            Debug.Log("2");
            Managers.Room.GoToGymIcon.SetActive(false);
        }
    }
}
