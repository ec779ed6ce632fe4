/// <summary>
/// A catalogue entry from Items.json: room and wardrobe items, and the base of Food.
/// </summary>
public class Item
{
    public Item()
    {
    }

    public Item(string id, string title, int levelUnlock, int price, bool bought, bool used)
    {
        ID = id;
        Title = title;
        LevelUnlock = levelUnlock;
        Price = price;
        Bought = bought;
        Used = used;
    }

    public string ID { get; set; }
    public string Title { get; set; }
    public int LevelUnlock { get; set; }
    public int Price { get; set; }
    // Owned (a PlayerPrefs key equal to the id exists) and on show in the house.
    public bool Bought { get; set; }
    public bool Used { get; set; }
}
