/*
 * Fills a three-shelf store display with the foods of one category at a time. AddFood loads the
 * category's list from the database and writes each item's texture and data into the next free
 * slot of its shelf, using per-shelf counters. It then hides unused slots, centres a lone item,
 * and writes one price and restore label per shelf. Startup, NextShelf and PreviousShelf reset
 * those counters before each AddFood call, and the index wraps at both ends.
 */
using System.Collections.Generic;
using UnityEngine;
using Stores;

public class FoodShelfManager : MonoBehaviour, IGameManager
{
  public ManagerStatus status { get; private set; }

  /// <summary>
  /// Category keys. Each one names a database food list and a folder under Resources/Textures/food.
  /// </summary>
  public string[] foodTypes;
  /// <summary>
  /// Indexed by food position. When a category has more foods than total slots, the container at
  /// that index is deactivated instead of filled.
  /// </summary>
  public GameObject[] foodContainers;
  public GameObject[] foodShelf1;
  public GameObject[] foodShelf2;
  public GameObject[] foodShelf3;

  public TextMesh shelf1Price;
  public TextMesh shelf2Price;
  public TextMesh shelf3Price;

  public TextMesh shelf1Restors;
  public TextMesh shelf2Restors;
  public TextMesh shelf3Restors;

  public TextMesh FoodTypeDisplay;

  public GameObject foodPrefab;
  public List<GameObject> foodInCart;

  public GameObject Background;
  public GameObject EnergyPotion;
  public GameObject MaxPotion;
  public GameObject SleepPotion;
  public GameObject HungryPotion;

  public GameObject ShelfPrice1;
  public GameObject ShelfPrice2;
  public GameObject ShelfPrice3;

  public GameObject ShelfRestor1;
  public GameObject ShelfRestor2;
  public GameObject ShelfRestor3;

  /// <summary>
  /// Holds the list loaded for the current category.
  /// </summary>
  private List<Food> _food;
  private int _foodTypeIndex;
  /// <summary>
  /// Total slots across the three shelves, set in Startup.
  /// </summary>
  private int _shelfSpacesCnt;
  /// <summary>
  /// Like the other two shelf counters, this is the index of the next free slot on its shelf.
  /// AddFood fills from these counters, so they must be zero before each call.
  /// </summary>
  private int _shelf1Cnt;
  private int _shelf2Cnt;
  private int _shelf3Cnt;
  private int _shelf1Price;
  private int _shelf2Price;
  private int _shelf3Price;
  private int _shelf1Restors;
  private int _shelf2Restors;
  private int _shelf3Restors;
  public AudioSource _Global;

  public AudioClip Click;

  /// <summary>
  /// Shows all labels, sets the standard background, counts the slots, and displays category 0.
  /// </summary>
  public void Startup()
  {
    ShelfPrice1.SetActive(true);
    ShelfPrice2.SetActive(true);
    ShelfPrice3.SetActive(true);

    ShelfRestor1.SetActive(true);
    ShelfRestor2.SetActive(true);
    ShelfRestor3.SetActive(true);

    Material mat;
    mat = Resources.Load("BackStandard", typeof(Material)) as Material;
    Background.GetComponent<Renderer>().material = mat;
    _foodTypeIndex = 0;
    _shelfSpacesCnt = foodShelf1.Length + foodShelf2.Length + foodShelf3.Length;
    _shelf1Cnt = 0;
    _shelf2Cnt = 0;
    _shelf3Cnt = 0;
    AddFood(0);

    status = ManagerStatus.Started;
  }

  /// <summary>
  /// Repaints every shelf slot for one category index.
  /// </summary>
  public void AddFood(int foodTypeIndex)
  {
    string title = foodTypes[foodTypeIndex].ToString();
    // A hyphenated key uses its first two parts joined by a space as the text key. For example,
    // "ice-cream" becomes "ICE CREAM", and an unhyphenated key is just upper-cased.
    if (title.ToLower().IndexOf('-') != -1)
    {
      string[] itemTitle = title.Split('-');
      title = itemTitle[0].Substring(0, 1).ToUpper() + itemTitle[0].Substring(1) + " " + itemTitle[1].Substring(0, 1).ToUpper() + itemTitle[1].Substring(1);
      FoodTypeDisplay.text = TextManager.GetText(title.ToUpper());
    }
    else
    {
      string result = title.Substring(0, 1).ToUpper() + title.Substring(1);
      FoodTypeDisplay.text = TextManager.GetText(result.ToUpper());
    }
    _food = Managers.Database.GetFoodList(foodTypes[foodTypeIndex]);
    for (int i = 0; i < _food.Count; i++)
    {
      // Extra foods are logged and skipped instead of written past the shelf arrays.
      if (i >= _shelfSpacesCnt)
      {
        foodContainers[i].SetActive(false);
        print("!!! THERE IS MORE FOOD THEN CAN FIT ON SHELFS !!!");
        print("_food.Count: " + _food.Count);
        continue;
      }
      // The Shelf value decides the row. Any value other than 1, 2 or 3 only prints an error and
      // fills no slot.
      switch (_food[i].Shelf)
      {
        case 1:
          // Loads Textures/food/<category>/<id> from Resources, which yields null when no such
          // texture exists.
          foodShelf1[_shelf1Cnt].GetComponent<Renderer>().material.mainTexture = Resources.Load("Textures/food/" + foodTypes[foodTypeIndex] + "/" + _food[i].ID, typeof(Texture)) as Texture;
          foodShelf1[_shelf1Cnt].GetComponent<MeshRenderer>().enabled = true;
          // Each slot's BuyFood gets its own new Food copy of the database entry.
          foodShelf1[_shelf1Cnt].GetComponent<BuyFood>().food = new Food(_food[i].ID, _food[i].Title, _food[i].LevelUnlock, _food[i].Price, _food[i].Restors, _food[i].Shelf);
          // The shelf label keeps the price and restore value of the last food placed on that
          // shelf.
          _shelf1Price = _food[i].Price;
          _shelf1Restors = _food[i].Restors;
          _shelf1Cnt++;
          break;
        case 2:
          foodShelf2[_shelf2Cnt].GetComponent<Renderer>().material.mainTexture = Resources.Load("Textures/food/" + foodTypes[foodTypeIndex] + "/" + _food[i].ID, typeof(Texture)) as Texture;
          foodShelf2[_shelf2Cnt].GetComponent<MeshRenderer>().enabled = true;
          foodShelf2[_shelf2Cnt].GetComponent<BuyFood>().food = new Food(_food[i].ID, _food[i].Title, _food[i].LevelUnlock, _food[i].Price, _food[i].Restors, _food[i].Shelf);
          _shelf2Price = _food[i].Price;
          _shelf2Restors = _food[i].Restors;
          _shelf2Cnt++;
          break;
        case 3:
          foodShelf3[_shelf3Cnt].GetComponent<Renderer>().material.mainTexture = Resources.Load("Textures/food/" + foodTypes[foodTypeIndex] + "/" + _food[i].ID, typeof(Texture)) as Texture;
          foodShelf3[_shelf3Cnt].GetComponent<MeshRenderer>().enabled = true;
          foodShelf3[_shelf3Cnt].GetComponent<BuyFood>().food = new Food(_food[i].ID, _food[i].Title, _food[i].LevelUnlock, _food[i].Price, _food[i].Restors, _food[i].Shelf);
          _shelf3Price = _food[i].Price;
          _shelf3Restors = _food[i].Restors;
          _shelf3Cnt++;
          break;
        default:
          print("shelf error");
          break;
      }
    }
    /*
    if there is less then 3 items on shelf we want to hide the empty space
    */
    if (foodTypeIndex == 6)
    {
      // Category index 6 hides all price and restore labels and three fixed slots, and uses the
      // Potions background. Other categories restore them.
      ShelfPrice1.SetActive(false);
      ShelfPrice2.SetActive(false);
      ShelfPrice3.SetActive(false);

      ShelfRestor1.SetActive(false);
      ShelfRestor2.SetActive(false);
      ShelfRestor3.SetActive(false);

      // Both branches count one more slot on shelf 2, which the hiding loop below allows for.
      _shelf2Cnt++;
      foodShelf2[1].GetComponent<MeshRenderer>().enabled = false;
      foodShelf2[2].GetComponent<MeshRenderer>().enabled = false;
      foodShelf3[2].GetComponent<MeshRenderer>().enabled = false;

      Material mat;
      mat = Resources.Load("Potions", typeof(Material)) as Material;
      Background.GetComponent<Renderer>().material = mat;
    }
    else
    {
      ShelfPrice1.SetActive(true);
      ShelfPrice2.SetActive(true);
      ShelfPrice3.SetActive(true);

      ShelfRestor1.SetActive(true);
      ShelfRestor2.SetActive(true);
      ShelfRestor3.SetActive(true);

      _shelf2Cnt++;
      foodShelf2[1].GetComponent<MeshRenderer>().enabled = true;
      foodShelf2[2].GetComponent<MeshRenderer>().enabled = true;
      foodShelf3[2].GetComponent<MeshRenderer>().enabled = true;

      Material mat;
      mat = Resources.Load("BackStandard", typeof(Material)) as Material;
      Background.GetComponent<Renderer>().material = mat;
    }
    // Hides every slot from the counter to the end of the shelf.
    while (_shelf1Cnt < foodShelf1.Length)
    {
      _shelf1Cnt++;
      foodShelf1[_shelf1Cnt - 1].GetComponent<MeshRenderer>().enabled = false;

    }
    // Starts one ahead because of the extra count above. For example, with 3 slots and 1 food the
    // counter becomes 2, and the loop hides slots 1 and 2.
    while (_shelf2Cnt <= foodShelf2.Length)
    {
      _shelf2Cnt++;
      foodShelf2[_shelf2Cnt - 2].GetComponent<MeshRenderer>().enabled = false;
    }
    while (_shelf3Cnt < foodShelf3.Length)
    {
      _shelf3Cnt++;
      foodShelf3[_shelf3Cnt - 1].GetComponent<MeshRenderer>().enabled = false;
    }

    // When exactly two slots on a shelf are hidden, the item in slot 0 is copied to slot 1, so a
    // three-slot shelf with one item shows it in the middle.
    int count = 0;

    /* this part will center the cartons so it will always look nice */
    for (int i = 0; i < foodShelf1.Length; i++)
    {
      if (foodShelf1[i].GetComponent<MeshRenderer>().enabled == false)
      {
        count++;
      }
    }
    if (count == 2)
    {
      foodShelf1[1].GetComponent<Renderer>().material.mainTexture = foodShelf1[0].GetComponent<Renderer>().material.mainTexture;
      foodShelf1[1].GetComponent<BuyFood>().food = foodShelf1[0].GetComponent<BuyFood>().food;

      foodShelf1[0].GetComponent<MeshRenderer>().enabled = false;
      foodShelf1[1].GetComponent<MeshRenderer>().enabled = true;
    }
    count = 0;
    for (int i = 0; i < foodShelf2.Length; i++)
    {
      if (foodShelf2[i].GetComponent<MeshRenderer>().enabled == false)
      {
        count++;
      }
    }
    if (count == 2)
    {
      foodShelf2[1].GetComponent<Renderer>().material.mainTexture = foodShelf2[0].GetComponent<Renderer>().material.mainTexture;
      foodShelf2[1].GetComponent<BuyFood>().food = foodShelf2[0].GetComponent<BuyFood>().food;

      foodShelf2[0].GetComponent<MeshRenderer>().enabled = false;
      foodShelf2[1].GetComponent<MeshRenderer>().enabled = true;
    }
    count = 0;
    for (int i = 0; i < foodShelf3.Length; i++)
    {
      if (foodShelf3[i].GetComponent<MeshRenderer>().enabled == false)
      {
        count++;
      }
    }
    if (count == 2)
    {
      foodShelf3[1].GetComponent<Renderer>().material.mainTexture = foodShelf3[0].GetComponent<Renderer>().material.mainTexture;
      foodShelf3[1].GetComponent<BuyFood>().food = foodShelf3[0].GetComponent<BuyFood>().food;

      foodShelf3[0].GetComponent<MeshRenderer>().enabled = false;
      foodShelf3[1].GetComponent<MeshRenderer>().enabled = true;
    }
    // Labels show the stored per-shelf values; restore values are written as, for example, "+25%".
    shelf1Price.text = _shelf1Price.ToString();
    shelf2Price.text = _shelf2Price.ToString();
    shelf3Price.text = _shelf3Price.ToString();

    shelf1Restors.text = "+" + _shelf1Restors + "%";
    shelf2Restors.text = "+" + _shelf2Restors + "%";
    shelf3Restors.text = "+" + _shelf3Restors + "%";
  }

  /// <summary>
  /// Advances the category, wrapping from the last index back to 0. The counters are reset first so
  /// AddFood fills from slot 0.
  /// </summary>
  public void NextShelf()
  {
    _Global.clip = Click;
    _Global.Play();
    _Global.volume = 0.5f;
    _shelf1Cnt = 0;
    _shelf2Cnt = 0;
    _shelf3Cnt = 0;

    if (_foodTypeIndex < foodTypes.Length - 1)
    {
      _foodTypeIndex++;
    }
    else
    {
      _foodTypeIndex = 0;
    }
    AddFood(_foodTypeIndex);
  }
  /// <summary>
  /// Steps the category back, wrapping from 0 to the last index.
  /// </summary>
  public void PreviousShelf()
  {
	_Global.clip = Click;
    _Global.Play();
    _Global.volume = 0.5f;
    _shelf1Cnt = 0;
    _shelf2Cnt = 0;
    _shelf3Cnt = 0;

    if (_foodTypeIndex > 0)
    {
      _foodTypeIndex--;
    }
    else
    {
      _foodTypeIndex = foodTypes.Length - 1;
    }
    AddFood(_foodTypeIndex);
  }

  /// <summary>
  /// Destroys every cart object, then empties the list so no destroyed entries remain.
  /// </summary>
  public void DestroyFoodFromCart()
  {
    for (int i = 0; i < foodInCart.Count; i++)
    {
      Destroy(foodInCart[i]);
    }
    foodInCart.Clear();
  }
}
