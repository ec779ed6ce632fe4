using System.Collections.Generic;

/// <summary>
/// One entry of the "Levels" array and the items (id, title) that unlock at it.
/// </summary>
public class Level
{
    public Level(int id, int xp, int coins)
    {
        Id = id;
        Items = new Dictionary<string, string>();
    }

    public int Id { get; private set; }
    public Dictionary<string, string> Items { get; private set; }

    public void AddItem(string id, string title)
    {
        Items.Add(id, title);
    }
}
