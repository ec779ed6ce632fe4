/*
 * Keeps the coin balance, saving it under the coins PlayerPrefs key and showing it on the UI text
 * and the supermarket text mesh; Startup loads it with a default of 50.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

    public class CoinManager : MonoBehaviour, IGameManager
    {
        public Text coinDisplay;
        public TextMesh coinDisplaySupermarket;

        public ManagerStatus status { get; private set; }
        public int value;

        public void Startup()
        {
            value = PlayerPrefs.GetInt("coins", 50);
            coinDisplay.text = value.ToString();
            coinDisplaySupermarket.text = value.ToString();

            status = ManagerStatus.Started;
            StartCoroutine(JustWaithASec(1f));
        }
        public void Update()
        {
            // Adding and then removing 1 each frame leaves value unchanged, but it rewrites the
            // saved key and refreshes both displays every frame.
            AddCoins(1);
            RemoveCoins(1);
        }

        public void AddCoins(int amount)
        {
            value += amount;
            PlayerPrefs.SetInt("coins", value);

            if(Application.loadedLevel == 1)
            {
                coinDisplay.text = value.ToString();
                coinDisplaySupermarket.text = value.ToString();
            }
            
        }
        /// <summary>
        /// No lower bound is checked here; BuyFood compares the price with value before calling it.
        /// </summary>
        public void RemoveCoins(int amount)
        {
            value -= amount;
            PlayerPrefs.SetInt("coins", value);
            coinDisplay.text = value.ToString();
            coinDisplaySupermarket.text = value.ToString();
        }

        private IEnumerator JustWaithASec(float Time)
        {
            yield return new WaitForSeconds(Time);
        }  
    }
