/*
 * Every static property is assigned before any Startup call runs. This order matters because
 * PlayerManager.Startup already reads Managers.Player.isAwake through its sleep need. Until Awake
 * has run, each property is null.
 */
using UnityEngine;

    /// <summary>
    /// The hub every script reaches the managers through. Awake takes the manager components on
    /// this object and starts each present one; later managers use the earlier ones.
    /// </summary>
    public class Managers : MonoBehaviour
    {
        public static PlayerManager Player { get; private set; }
        public static RoomManager Room { get; private set; }
        public static CoinManager Coin { get; private set; }
        public static LevelManager Level { get; private set; }
        public static InventoryManager Inventory { get; private set; }
        public static ArrangementManager Arrangement { get; private set; }
        public static WardrobeMenager Wardrobe { get; private set; }
        public static FoodShelfManager FoodShelf { get; private set; }
        public static DatabaseManager Database { get; private set; }

        public void Awake()
        {
            Player = GetComponent<PlayerManager>();
            Room = GetComponent<RoomManager>();
            Coin = GetComponent<CoinManager>();
            Level = GetComponent<LevelManager>();
            Inventory = GetComponent<InventoryManager>();
            Arrangement = GetComponent<ArrangementManager>();
            Wardrobe = GetComponent<WardrobeMenager>();
            FoodShelf = GetComponent<FoodShelfManager>();
            Database = GetComponent<DatabaseManager>();

            // This array sets the start order, with Database first. It differs from the order of
            // the assignments above.
            IGameManager[] startSequence = { Database, Player, Coin, Level, Inventory, Room, Arrangement, Wardrobe, FoodShelf };
            foreach (IGameManager manager in startSequence)
            {
                // GetComponent gives null for a manager missing from this object, so that manager
                // is skipped instead of started.
                if (manager != null)
                {
                    manager.Startup();
                }
            }
        }
    }
