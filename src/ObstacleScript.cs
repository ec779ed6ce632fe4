/*
 * Gives each obstacle in the shooter game a random hit count, shown on its child Text.
 * OnTriggerEnter2D counts bullet hits down and hides the obstacle at zero, raising score, speeds
 * and the life range. A player touching a live obstacle ends the game, and one passing a destroyed
 * obstacle asks NumberShooterMain for the next row.
 */
using UnityEngine;
using UnityEngine.UI;


public class ObstacleScript : MonoBehaviour {
	
	Text livesDisplay;
	int lives;
	/// <summary>
	/// Static, so kills are counted across all obstacles rather than per obstacle.
	/// </summary>
	static int deaths=0;
	Image img;
	Text txt;

	public static bool generated;
	
	#region Private
	/// <summary>
	/// Must run before Init, which uses the cached components; the collider is made square from the
	/// rect's width.
	/// </summary>
	public void GetDisplay()
	{
		livesDisplay=transform.GetChild(0).GetComponent<Text>();
		BoxCollider2D coll=GetComponent<BoxCollider2D>();
		RectTransform rect=GetComponent<RectTransform>();
		float xSize=rect.sizeDelta.x;
		coll.size=new Vector2(xSize,xSize);
		img=GetComponent<Image>();
		txt=transform.GetChild(0).GetComponent<Text>();
	}
	public void Init()
	{
		// Integer Random.Range excludes the maximum: with min 2 and max 5, lives is 2, 3 or 4.
		lives=Random.Range(NumberShooterMain.minLives,NumberShooterMain.maxLives);
		livesDisplay.text=lives.ToString();
		img.enabled=true;txt.enabled=true;
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.name=="Bullet"&&img.enabled)
		{
			lives--;
			livesDisplay.text=lives.ToString();

			if(lives==0)//------Do only if obstacle is killed----------
			{
				NumberShooterMain.score++;
				NumberShooterMain.s_scoreDisplay.text=NumberShooterMain.score.ToString();
				NumberShooterMain.playerYMoveSpeed+=10f;
				NumberShooterMain.bulletSpeed+=10f;
				img.enabled=false;txt.enabled=false;

				deaths++;
				// Every second kill widens the life range, with min capped at 7 and max at 20.
				if(deaths==2)//---------Increasing min max generated lives---------------
				{
					deaths=0;
					if(NumberShooterMain.minLives<7)//--Min lives must be smaller than 7, to avoid edge cases or cases when player has too few lives to destroy 
					{
						NumberShooterMain.minLives++;
					}
					if(NumberShooterMain.maxLives<20)
					{
						NumberShooterMain.maxLives++;
					}
				}
			}
			coll.gameObject.SetActive(false);
		}
		else if(coll.name=="Player")
		{
			if(img.enabled)
			{
				Camera.main.GetComponent<NumberShooterMain>().GameOver();
			}
			else if(!generated)
			{
				Camera.main.GetComponent<NumberShooterMain>().GeneratObstacles();
				generated=true;
				Invoke ("SetGeneratedToFalse",2f);
			}
		}
	}
	
	void SetGeneratedToFalse()
	{
		generated=false;
	}
	#endregion
	
	
}
