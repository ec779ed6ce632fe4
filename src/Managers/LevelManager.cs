using UnityEngine;

    /// <summary>
    /// Holds the player's level, saved under the "level" key. New players start at level 1.
    /// </summary>
    public class LevelManager : MonoBehaviour, IGameManager
    {
        public GameObject levelUpCanvas;

        public ManagerStatus status { get; private set; }
        public int level;

        public void Startup()
        {
            level = PlayerPrefs.GetInt("level", 1);
            levelUpCanvas.SetActive(false);

            status = ManagerStatus.Started;
        }
    }
