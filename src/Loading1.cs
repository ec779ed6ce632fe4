/*
 * Loads the scene at build index 1 asynchronously on start.
 */
using System.Collections;
using UnityEngine;

public class Loading1 : MonoBehaviour
{

    IEnumerator Start()
    {
        AsyncOperation async = Application.LoadLevelAsync(1);
        yield return async;
    }
}
