/*
 * Plays click animations on anima. Klik1, Klik2, and Klik in the living room return to pocetno
 * after 0.2 seconds through Wait2, while Klik elsewhere leaves kliknuto playing.
 */
using System.Collections;
using UnityEngine;

public class Iconclick : MonoBehaviour
{

    public Animator anima;
    
	public void Klik ()
    {
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            anima.Play("klik");
            StartCoroutine("Wait2");
        }
        else
        {
            anima.Play("kliknuto");
        }
	}

    public void Klik1()
    {
        anima.Play("klik 1");
        StartCoroutine("Wait2");
    }

    public void Klik2()
    {
        anima.Play("klik");
        StartCoroutine("Wait2");
    }

    IEnumerator Wait2()
    {
        yield return new WaitForSeconds(0.2f);
        anima.Play("pocetno");
    }



}
