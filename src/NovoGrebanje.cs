/*
 * Deactivates the assigned Grebe object when GrebeDestroy is called; the object is hidden, not
 * destroyed.
 */
using UnityEngine;

public class NovoGrebanje : MonoBehaviour {

   public GameObject Grebe;
   

    public void GrebeDestroy()
    {
        Grebe.SetActive(false);
       
    }

}
