/*
 * Toggles the lamp light on tap unless arrangement mode is active; first it enables kolajderlampa
 * when awake with sleep at least 80, and disables it when asleep with sleep at most 80.
 */
using UnityEngine;

public class Lampa : MonoBehaviour {
    public LightToggle light;
    public SphereCollider kolajderlampa;

    public void OnMouseDown()
    {
        if (!Managers.Arrangement.isActiveArrangment)
        {
            if (Managers.Player.isAwake && Managers.Player.sleep.value >= 80)
            {
                kolajderlampa.enabled = true;
            }
            else if (!Managers.Player.isAwake && Managers.Player.sleep.value <= 80)
            {
                kolajderlampa.enabled = false;
            }
            light.Toggle();
            SceneManager.Instance.ClickButtonStop();
        }
    }
}
