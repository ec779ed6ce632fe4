/// <summary>
/// Shop item for food, adding how much it restores and which shelf number it sits on.
/// </summary>
public class Food : Item {

  public Food(string id, string title, int levelUnlock, int price, int restors, int shelf)
  {
    this.ID = id;
    this.Title = title;
    this.LevelUnlock = levelUnlock;
    this.Price = price;
    this.Restors = restors;
    this.Shelf = shelf;
  }

  public int Restors { get; set; }
  public int Shelf { get; set; }
}
