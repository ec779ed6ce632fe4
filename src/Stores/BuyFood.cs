/*
 * Sells one food item in the supermarket when it is tapped. If the item is visible and affordable,
 * it charges food.Price and records the purchase in the inventory by texture name. It then shows
 * klik for two seconds, instantiates a copy of the shared food prefab carrying this item's
 * material, and adds the copy to foodInCart. If the price is above the balance, it plays the
 * no-money sound and animation and, when a reward video is available, opens the supermarket gift
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace Stores
{
    public class BuyFood : MonoBehaviour
    {
        public static BuyFood Instance;
        public AudioSource GlobalSource;
        public AudioClip MoneyIma;
        public AudioClip MoneyNema;
        public GameObject klik;
        Animator hrana;

        [HideInInspector]
        public Food food;

        private GameObject _foodPrefab;
        private GameObject _foodCopy;
        private Vector3 _instantiatePosition;
        private Quaternion _instantiateRotation;
        private Material _newFoodMaterial;

        public void Start()
        {
           hrana = gameObject.GetComponent<Animator>();
        }

       

        /// <summary>
        /// Deactivating the object stops sacekajpartikal, so klik is hidden on enable in case the
        /// coroutine never got to hide it.
        /// </summary>
        public void OnEnable()
        {
            klik.SetActive(false);
        }


        public void OnMouseDown()
        {
            

            if (gameObject.GetComponent<Renderer>().enabled && food.Price <= Managers.Coin.value)
            {
                hrana.Play("klik");
                
             Managers.Coin.RemoveCoins(food.Price);
                klik.SetActive(true);
                StartCoroutine("sacekajpartikal");
                Managers.Inventory.AddItem(GetComponent<Renderer>().material.mainTexture.name);

                Debug.Log(GetComponent<Renderer>().material.mainTexture.name);

                _foodPrefab = Managers.FoodShelf.foodPrefab;
                _instantiatePosition = gameObject.transform.position + new Vector3(0, 0, 0.1f);
                _instantiateRotation = gameObject.transform.rotation;
                _newFoodMaterial = new Material(Shader.Find("Standard"));
                _newFoodMaterial.CopyPropertiesFromMaterial(gameObject.GetComponent<Renderer>().material);
                _newFoodMaterial.mainTexture = gameObject.GetComponent<Renderer>().material.mainTexture;

                // The material is set on foodPrefab itself before Instantiate, so the copy starts
                // with it, and foodPrefab keeps it until the next purchase replaces it.
                _foodPrefab.GetComponent<Renderer>().material = _newFoodMaterial;
                _foodCopy = Instantiate(_foodPrefab, _instantiatePosition, _instantiateRotation);


                GlobalSource.clip = MoneyIma;
                GlobalSource.Play();



                Managers.FoodShelf.foodInCart.Add(_foodCopy);
            }
            else if (gameObject.GetComponent<Renderer>().enabled && food.Price >= Managers.Coin.value)
            {
                // Reached only when the price is above the balance, since an equal price is bought
                // by the first branch; for example, a price of 25 with 20 coins lands here.
                GlobalSource.clip = MoneyNema;
                GlobalSource.Play();
                hrana.Play("nemapare");
                if (adsUnity.IMA_rewardVideo)
                {
                    Managers.Room.GiftPanelsupermaket.SetActive(true);
                }
            }


        }
        public void BuyGame()
        {

        }


        public IEnumerator sacekajpartikal()
        {
            yield return new WaitForSeconds(2);
            klik.SetActive(false);
        }

    }
}
