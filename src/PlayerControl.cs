/*
 * Moves the shooter's player and fires its pooled bullets. While the mouse is held inside
 * NumberShooterMain's screen band, the player's x follows the pointer and a bullet fires every 0.3
 * seconds, while y keeps climbing at playerYMoveSpeed.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
	
	public BulletScript[] bullets;
	
	public Vector2 startPos;
	WaitForSeconds waitTime;
	/// <summary>
	/// Static, so other scripts can read the player's RectTransform.
	/// </summary>
	public static RectTransform thisR;
	
	public RectTransform canvas;
	
	float timer=0;
	
	int bulletCtrl;
	
	void Awake()
	{
		thisR = GetComponent<RectTransform> ();
		startPos = thisR.anchoredPosition;
		waitTime=new WaitForSeconds(0.3f);
		
		bulletCtrl=0;
		for(int i=0;i<bullets.Length;i++)
		{
			bullets[i].Init();
		}
	}
	
	public void StartGame()
	{
		thisR.anchoredPosition=startPos;
	}
	
	void Update()
	{
		if(NumberShooterMain.gameOn)
		{
			#region Mouse botton
			if(Input.GetMouseButton(0))
			{
				if(Input.mousePosition.y>NumberShooterMain.botScrLimit)
				{
					if(Input.mousePosition.y<NumberShooterMain.topScrLimit)
					{
						Vector2 pos;
						// The screen point is turned into a canvas-local point and then into world
						// space; only its x is used.
						RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas,Input.mousePosition,Camera.main, out pos);
						transform.position=new Vector2(canvas.transform.TransformPoint(pos).x,transform.position.y);
						
						// The timer only advances while the mouse is held inside the band.
						timer+=Time.deltaTime;
						if(timer>=0.3f)
						{
							timer=0;FireBullets();
						}
					}
				}
			}
			#endregion
			// The far y target keeps the player moving up at a steady rate; obstacle kills raise
			// that rate by 10.
			thisR.anchoredPosition=Vector2.MoveTowards(thisR.anchoredPosition,new Vector2(thisR.anchoredPosition.x,150000),NumberShooterMain.playerYMoveSpeed*Time.deltaTime);
		}
	}
	void FireBullets()
	{
		// Bullets are used round robin: with 3 bullets the order is 0, 1, 2, 0.
		bullets[bulletCtrl].FireBullet();
		bulletCtrl++;
		if(bulletCtrl==bullets.Length)
		{
			bulletCtrl=0;
		}
	}
	public void ResetPlayerPosition()
	{
		// When thisR is still null, it is only cached here and the position is left unchanged.
		if(thisR==null)
		{
			thisR=GetComponent<RectTransform>();
		}
		else
		{
			thisR.anchoredPosition=startPos;
		}
	}
	public void GameOver()
	{
		for(int i=0;i<bullets.Length;i++)
		{
			bullets[i].gameObject.SetActive(false);
		}
	}
	
	
	
}
