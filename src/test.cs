/*
 * Button hooks that load the scenes at build index 6 and 0 through the legacy
 * Application.LoadLevel.
 */
using UnityEngine;

public class test : MonoBehaviour
{
	public void OpenTest()
	{
		Application.LoadLevel(6);
	}
	public void LoadTest()
	{
		Application.LoadLevel(0);
	}
}
