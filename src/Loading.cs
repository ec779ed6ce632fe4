/*
 * Forces portrait orientation and sets the static isFocus1 flag on wake, then loads the scene at
 * build index 1 asynchronously from Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class Loading : MonoBehaviour {



    public static bool isFocus1;
    private bool focus;



    public adsUnity status { get; private set; }

    void Awake()
    {
        isFocus1 = true;
        Screen.orientation = ScreenOrientation.Portrait;
    }




    IEnumerator Start()
    {
        AsyncOperation async = Application.LoadLevelAsync(1);
        yield return async;

    }




}
