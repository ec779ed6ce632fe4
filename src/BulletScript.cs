using UnityEngine;

public class BulletScript : MonoBehaviour {

	RectTransform thisR;

	public void Init()
	{
		thisR=GetComponent<RectTransform>();
		gameObject.SetActive(false);
	}
	public void FireBullet()
	{
		// A bullet still in flight is taken back to the player.
		thisR.anchoredPosition=NumberShooterMain.s_player.anchoredPosition;
		gameObject.SetActive(true);
	}
	void Update()
	{
		thisR.anchoredPosition+=Vector2.up*NumberShooterMain.bulletSpeed*Time.deltaTime;
		// Put away once above the top of the screen.
		if(Camera.main.WorldToScreenPoint(transform.position).y>Screen.height)
		{
			gameObject.SetActive(false);
		}
	}
}
