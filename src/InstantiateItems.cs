using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on an "item-container" (a room category) or a "wardrobe-container" and shows that
/// category's items on the container's renderer: browsing shows each item, the used one is put back
/// on and kept in PlayerPrefs.
/// </summary>
public class InstantiateItems : MonoBehaviour
{
    // Items.json keys of the shown category, e.g. "living-room" and "tv", or "wardrobe" and "hats".
    public string room;
    public string category;

    private List<Item> _items;
    private int _current;

    public void Start()
    {
        _items = Managers.Database.GetItemList(room, category);
        // The used item of the last save, the first item for a new player.
        string usedID = PlayerPrefs.GetString(room + "-" + category + "-used", _items[0].ID);
        _current = -1;
        for (int i = 0; i < _items.Count && _current < 0; i++)
        {
            if (_items[i].ID == usedID)
            {
                _current = i;
            }
        }
        _items[_current].Used = true;
        PutOn(_items[_current]);
    }

    /// <summary>
    /// A tap in arrangement mode (wardrobe mode for a wardrobe container) opens the panel on this
    /// container's item.
    /// </summary>
    public void OnMouseDown()
    {
        if (CompareTag("wardrobe-container") ? !Managers.Wardrobe.isActiveWarderobe : !Managers.Arrangement.isActiveArrangment)
        {
            return;
        }
        Managers.Arrangement._lastInstanciateItemsUsed = this;
        Managers.Arrangement.arrangementPanel.SetActive(true);
        Display();
    }

    public void NextItem()
    {
        _current = (_current + 1) % _items.Count;
        PutOn(_items[_current]);
        Display();
    }

    public void PreviousItem()
    {
        _current = (_current + _items.Count - 1) % _items.Count;
        PutOn(_items[_current]);
        Display();
    }

    public Item getCurrentItem()
    {
        return _items[_current];
    }

    public void isItemBought(bool bought)
    {
        _items[_current].Bought = bought;
    }

    // Only an owned item can become the used one.
    public void SelectItem()
    {
        if (!_items[_current].Bought)
        {
            return;
        }
        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].Used = i == _current;
        }
    }

    // Puts the used item back on, undoing browsing that ended without a selection.
    public void InstantiateSelectedItem()
    {
        _current = UsedIndex();
        PutOn(_items[_current]);
    }

    public void SaveItemsUsed()
    {
        PlayerPrefs.SetString(room + "-" + category + "-used", _items[UsedIndex()].ID);
    }

    private int UsedIndex()
    {
        for (int i = 0; i < _items.Count; i++)
        {
            if (_items[i].Used)
            {
                return i;
            }
        }
        return -1;
    }

    private void PutOn(Item item)
    {
        GetComponent<Renderer>().material.mainTexture = Resources.Load("Textures/" + room + "/" + category + "/" + item.ID, typeof(Texture)) as Texture;
    }

    // The panel's title, price and level (lock icon), and the buy or the select button by the owned flag.
    private void Display()
    {
        Item item = _items[_current];
        Managers.Arrangement.SetDisplayText(item.Title, item.Price, item.LevelUnlock);
        Managers.Arrangement.buyButton.SetActive(!item.Bought);
        Managers.Arrangement.levelUnlockDisplay.SetActive(!item.Bought);
        Managers.Arrangement.selectButton.SetActive(item.Bought);
    }
}
