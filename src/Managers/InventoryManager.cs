using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// Keeps how many of each food the player owns, saved under the "inventory" key as JSON. The
/// kitchen shows the owned foods in shelf category order, one a FoodContainer slot, whose picture
/// (its MeshRenderer, which Checkfood reads) shows while it holds a food.
/// </summary>
public class InventoryManager : MonoBehaviour, IGameManager
{
    public FoodContainer[] foodContainers;
    public GameObject foodPrefab;

    public ManagerStatus status { get; private set; }

    private Dictionary<string, int> _items;
    private GameObject[] _slotFood;

    public void Startup()
    {
        _items = JsonMapper.ToObject<Dictionary<string, int>>(PlayerPrefs.GetString("inventory", "{}"));
        _slotFood = new GameObject[foodContainers.Length];

        status = ManagerStatus.Started;
    }

    /// <summary>
    /// One more of that food, written to PlayerPrefs at once.
    /// </summary>
    public void AddItem(string id)
    {
        int count;
        _items.TryGetValue(id, out count);
        _items[id] = count + 1;
        Save();
    }

    public void Save()
    {
        PlayerPrefs.SetString("inventory", JsonMapper.ToJson(_items));
    }

    public void HideFoodContainers()
    {
        for (int i = 0; i < foodContainers.Length; i++)
        {
            foodContainers[i].container.SetActive(false);
            foodContainers[i].container.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    public void DeleteItems()
    {
        for (int i = 0; i < _slotFood.Length; i++)
        {
            ClearSlot(i);
        }
    }

    /// <summary>
    /// A food whose renderer EatFood hid takes one off its count and leaves; then every slot that
    /// has not got its owned food gets a fresh copy of it, with the container and count shown.
    /// </summary>
    public void InstantiateItem()
    {
        for (int i = 0; i < _slotFood.Length; i++)
        {
            if (_slotFood[i] != null && !_slotFood[i].GetComponent<MeshRenderer>().enabled)
            {
                _items[_slotFood[i].name]--;
                if (_items[_slotFood[i].name] == 0)
                {
                    _items.Remove(_slotFood[i].name);
                }
                Save();
                ClearSlot(i);
            }
        }
        List<string[]> owned = OwnedFood();
        for (int i = 0; i < owned.Count && i < foodContainers.Length; i++)
        {
            string id = owned[i][1];
            if (_slotFood[i] == null || _slotFood[i].name != id)
            {
                ClearSlot(i);
                Transform slot = foodContainers[i].container.transform;
                _slotFood[i] = Instantiate(foodPrefab, slot.position, slot.rotation);
                _slotFood[i].name = id;
                _slotFood[i].transform.SetParent(slot);
                Material mat = new Material(Shader.Find("Standard"));
                mat.mainTexture = Resources.Load("Textures/food/" + owned[i][0] + "/" + id, typeof(Texture)) as Texture;
                _slotFood[i].GetComponent<Renderer>().material = mat;
            }
            foodContainers[i].container.SetActive(true);
            foodContainers[i].container.GetComponent<MeshRenderer>().enabled = true;
            foodContainers[i].count.text = _items[id].ToString();
        }
    }

    /// <summary>
    /// Slots past the owned foods (one left when a food ran out) are emptied and hidden.
    /// </summary>
    public void FillEmptySlots()
    {
        for (int i = OwnedFood().Count; i < foodContainers.Length; i++)
        {
            ClearSlot(i);
            foodContainers[i].container.SetActive(false);
            foodContainers[i].container.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    private void ClearSlot(int i)
    {
        if (_slotFood[i] != null)
        {
            Destroy(_slotFood[i]);
            _slotFood[i] = null;
        }
    }

    /// <summary>
    /// Type and id of each owned food, in the order of the shelf categories and the database.
    /// </summary>
    private List<string[]> OwnedFood()
    {
        List<string[]> owned = new List<string[]>();
        foreach (string type in Managers.FoodShelf.foodTypes)
        {
            foreach (Food food in Managers.Database.GetFoodList(type))
            {
                if (_items.ContainsKey(food.ID))
                {
                    owned.Add(new string[] { type, food.ID });
                }
            }
        }
        return owned;
    }
}
