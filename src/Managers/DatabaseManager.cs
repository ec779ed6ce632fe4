/*
 * Loads the game catalogue from Items.json in streaming assets and serves it as typed lists.
 * Startup parses the file once into _data, then builds one list of Item per room or wardrobe
 * category and one list of Food per food category. Every Item and Food it creates is also appended
 * to allItemsList or allFoodList. GetItemList and GetFoodList hand back those prebuilt lists by
 * name, whereas GetLevelList and GetStringValue read _data afresh on each call. Startup must run
 * before any other member is used, since _data and the lists are null until then.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using LitJson;
using System;


    public class DatabaseManager : MonoBehaviour, IGameManager
    {

        /// <summary>
        /// Root of the parsed JSON tree; null until LoadJSONData runs from Startup.
        /// </summary>
        private JsonData _data;
        private string _filePath;
        private string _result = string.Empty;

        public ManagerStatus status { get; private set; }
        public List<Item> allItemsList { get; private set; }
        public List<Item> livingTvList { get; private set; }
        public List<Item> livingCarpetList { get; private set; }
        public List<Item> livingWallList { get; private set; }
        public List<Item> livingFloorList { get; private set; }
        public List<Item> livingPictureList { get; private set; }
        public List<Item> kitchenFridgeList { get; private set; }
        public List<Item> kitchenTableList { get; private set; }
        public List<Item> kitchenWindowList { get; private set; }
        public List<Item> wcTileList { get; private set; }
        public List<Item> wcToiletList { get; private set; }
        public List<Item> wcCarpetList { get; private set; }
        public List<Item> wcCurtainList { get; private set; }
        public List<Item> bedLampList { get; private set; }
        public List<Item> bedClothesList { get; private set; }
        public List<Item> bedList { get; private set; }
        public List<Food> allFoodList { get; private set; }
        public List<Food> dessertsList { get; private set; }
        public List<Food> drinksList { get; private set; }
        public List<Food> fastFoodList { get; private set; }
        public List<Food> fruitsList { get; private set; }
        public List<Food> mealsList { get; private set; }
        public List<Food> potionsList { get; private set; }
        public List<Food> vegetablesList { get; private set; }
        public List<Item> hatsList { get; private set; }
        public List<Item> glassesList { get; private set; }
        public List<Item> eyesList { get; private set; }
        public List<Item> clothesList { get; private set; }
        public List<Item> haljineList { get; private set; }
        public List<Item> furList { get; private set; }



        public void Startup()
        {
            LoadJSONData();
            // status is marked Started before the lists exist, but the rest of Startup runs
            // synchronously in the same call, so they are filled by the time it returns.
            status = ManagerStatus.Started;

            //Define lists
            allItemsList = new List<Item>();
            allFoodList = new List<Food>();
            // allItemsList and allFoodList are created just above because every GetItems and
            // GetFood call appends to them; building a category list before they exist would throw
            // a NullReferenceException.
            livingTvList = GetItems("living-room", "tv");
            livingCarpetList = GetItems("living-room", "carpet");
            livingWallList = GetItems("living-room", "wall");
            livingFloorList = GetItems("living-room", "floor");
            livingPictureList = GetItems("living-room", "picture");
            // The kitchen fridge category is stored under the JSON key fridge1, and GetItemList
            // expects the same key.
            kitchenFridgeList = GetItems("kitchen", "fridge1");
            kitchenWindowList = GetItems("kitchen", "window");
            kitchenTableList = GetItems("kitchen", "table");
            wcTileList = GetItems("wc", "tile");
            wcToiletList = GetItems("wc", "toilet");
            wcCarpetList = GetItems("wc", "carpet");
            wcCurtainList = GetItems("wc", "curtain");
            bedLampList = GetItems("bed-room", "lamp");
            bedClothesList = GetItems("bed-room", "bed-clothes");
            bedList = GetItems("bed-room", "bed");
            dessertsList = GetFood("desserts");
            drinksList = GetFood("drinks");
            fastFoodList = GetFood("fast-food");
            fruitsList = GetFood("fruits");
            mealsList = GetFood("meals");
            potionsList = GetFood("potions");
            vegetablesList = GetFood("vegetables");
            hatsList = GetItems("wardrobe", "hats");
            glassesList = GetItems("wardrobe", "glasses");
            eyesList = GetItems("wardrobe", "eyes");
            clothesList = GetItems("wardrobe", "clothes");
            haljineList = GetItems("wardrobe", "haljine");
            furList = GetItems("wardrobe", "fur");
        }

        private void LoadJSONData()
        {
            _filePath = Application.streamingAssetsPath + "/Items.json";

            // A path containing :// cannot be read with File, so it is fetched through WWW;
            // otherwise the file is read straight from disk.
            if (_filePath.Contains("://"))
            {
                WWW www = new WWW(_filePath);
                // This loop spins on the calling thread until the request finishes, so Startup
                // blocks until the text is available.
                while (!www.isDone) { }
                _result = www.text;
            }
            else
                _result = File.ReadAllText(_filePath);

            // The whole file becomes one JsonData tree; GetItems, GetFood, GetLevelList and
            // GetStringValue all index into it.
            _data = JsonMapper.ToObject(_result);
        }

        /// <summary>
        /// Builds one Item per element of the array at _data[JLevel0][JLevel1] and also appends
        /// each to allItemsList, so a category with three entries returns three Items and grows
        /// allItemsList by three. Every element needs id, title, levelUnlock and price, and the two
        /// numeric fields are cast straight to int.
        /// </summary>
        private List<Item> GetItems(string JLevel0, string JLevel1)
        {
            JsonData items = _data[JLevel0][JLevel1];
            List<Item> resultList = new List<Item>();

            for (int i = 0; i < items.Count; i++)
            {
                // The fifth argument is true when PlayerPrefs already holds a key equal to the
                // item id, and the sixth is always false.
                Item newItem = new Item(items[i]["id"].ToString(), items[i]["title"].ToString(), (int)items[i]["levelUnlock"], (int)items[i]["price"],PlayerPrefs.HasKey(items[i]["id"].ToString()), false);
                resultList.Add(newItem);
                allItemsList.Add(newItem);
            }
            return resultList;
        }

        /// <summary>
        /// Maps a room and category name to the list built in Startup and returns that same list
        /// object, so changes a caller makes to it show up for every other caller. An unknown
        /// category prints a message and returns a new empty list; an unknown room matches no case
        /// and returns the empty list silently. For example, (kitchen, window) logs Window and
        /// returns kitchenWindowList, while (kitchen, tv) prints the message.
        /// </summary>
        public List<Item> GetItemList(string JLevel0, string JLevel1)
        {
            List<Item> resultList = new List<Item>();

            switch (JLevel0)
            {
                case "living-room":
                    switch (JLevel1)
                    {
                        case "tv":
                            resultList = livingTvList;
                            break;
                        case "carpet":
                            resultList = livingCarpetList;
                            break;
                        case "wall":
                            resultList = livingWallList;
                            break;
                        case "floor":
                            resultList = livingFloorList;
                            break;
                        case "picture":
                            resultList = livingPictureList;
                            break;
                        default:
                            print("Item list does not exist!!!");
                            break;
                    }
                    break;
                case "kitchen":
                    switch (JLevel1)
                    {
                        case "fridge1":
                            resultList = kitchenFridgeList;
                            break;
                        case "table":
                            resultList = kitchenTableList;
                            break;
                        case "window":
                            Debug.Log("Window");
                            resultList = kitchenWindowList;
                            break;
                        default:
                            print("Item list does not exist!!!");
                            break;
                    }
                    break;
                case "wc":
                    switch (JLevel1)
                    {
                        case "tile":
                            resultList = wcTileList;
                            break;
                        case "toilet":
                            resultList = wcToiletList;
                            break;
                        case "carpet":
                            resultList = wcCarpetList;
                            break;
                        case "curtain":
                            resultList = wcCurtainList;
                            break;
                        default:
                            print("Item list does not exist!!!");
                            break;
                    }
                    break;
                case "bed-room":
                    switch (JLevel1)
                    {
                        case "lamp":
                            resultList = bedLampList;
                            break;
                        case "bed-clothes":
                            resultList = bedClothesList;
                            break;
                        case "bed":
                            resultList = bedList;
                            break;
                        default:
                            print("Item list does not exist!!!");
                            break;
                    }
                    break;
                case "wardrobe":
                    switch (JLevel1)
                    {
                        case "hats":
                            resultList = hatsList;
                            break;
                        case "glasses":
                            resultList = glassesList;
                            break;
                        case "eyes":
                            resultList = eyesList;
                            break;
                        case "clothes":
                            resultList = clothesList;
                            break;
                        case "haljine":
                            resultList = haljineList;
                            break;
                        case "fur":
                            resultList = furList;
                            break;
                        default:
                            print("Item list does not exist!!!");
                            break;
                    }
                    break;
            }
            return resultList;
        }

        /// <summary>
        /// Builds a fresh Level for each element of the Levels array, reading id, xp and coins, and
        /// attaches every item whose LevelUnlock equals that id. It needs allItemsList, so it works
        /// only after Startup; food is not scanned.
        /// </summary>
        public List<Level> GetLevelList()
        {
            JsonData levels = _data["Levels"];
            List<Level> resultList = new List<Level>();

            for (int i = 0; i < levels.Count; i++)
            {
                Level newLevel = new Level((int)levels[i]["id"], (int)levels[i]["xp"], (int)levels[i]["coins"]);
                //Unlock items
                for(int j = 0; j < allItemsList.Count; j++)
                {
                    if(newLevel.Id == allItemsList[j].LevelUnlock)
                    {
                        newLevel.AddItem(allItemsList[j].ID, allItemsList[j].Title);
                    }
                }
                resultList.Add(newLevel);
            }
            return resultList;
        }



        /// <summary>
        /// Builds one Food per element of _data["food"][JLevel1], reading id, title, levelUnlock,
        /// price, restors and shelf, and appends each to allFoodList as well. It is public, so a
        /// call after Startup adds that category's foods to allFoodList a second time.
        /// </summary>
        public List<Food> GetFood(string JLevel1)
        {
            JsonData items = _data["food"][JLevel1];
            List<Food> resultList = new List<Food>();

            for (int i = 0; i < items.Count; i++)
            {
                Food newItem = new Food(items[i]["id"].ToString(),
                    items[i]["title"].ToString(),
                    (int)items[i]["levelUnlock"],
                    (int)items[i]["price"],
                    (int)items[i]["restors"],
                    (int)items[i]["shelf"]);
                resultList.Add(newItem);
                allFoodList.Add(newItem);
            }
            return resultList;
        }

        /// <summary>
        /// Returns the list built in Startup for a food category, not a copy; an unknown name
        /// prints an error and returns a new empty list.
        /// </summary>
        public List<Food> GetFoodList(string JLevel1)
        {
            List<Food> foodList = new List<Food>();

            switch (JLevel1)
            {
                case "desserts":
                    foodList = dessertsList;
                    break;
                case "drinks":
                    foodList = drinksList;
                    break;
                case "fast-food":
                    foodList = fastFoodList;
                    break;
                case "fruits":
                    foodList = fruitsList;
                    break;
                case "meals":
                    foodList = mealsList;
                    break;
                case "potions":
                    foodList = potionsList;
                    break;
                case "vegetables":
                    foodList = vegetablesList;
                    break;
                default: print("ERROR! Non existant food type.");break;
            }
            return foodList;
        }

        /// <summary>
        /// Collects the message field of each element in the array at _data[JLevel0][JLevel1], in
        /// array order; an array of two objects yields two strings.
        /// </summary>
        public List<string> GetStringValue(string JLevel0, string JLevel1)
        {
            JsonData msgLoad = _data[JLevel0][JLevel1];
            List<string> resultList = new List<string>();

            for (int i = 0; i < msgLoad.Count; i++)
            {
                resultList.Add(msgLoad[i]["message"].ToString());
            }

            return resultList;
        }
    }
