/*
 * Reacts to the tower-jump player's collisions. A landing on a fresh platform scores, stops it and
 * spawns the next one. A hit on a wall knocks the player back and ends the game two seconds later.
 */
using UnityEngine;

public class TowerJumpPlayerScript : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.collider.name=="Platform")
		{
			TowerJumpMain.canJump=true;
			try
			{
				// The catch lets a collider without a parent PlatformScript still count as a
				// landing.
				coll.transform.parent.GetComponent<PlatformScript>().gotToCenter=true;
			}
			catch
			{
			}
			TowerJumpMain.Instance.GeneratePlatform();
			// The rename keeps a second contact with this platform from scoring again.
			coll.collider.name="old";
			
			
			TowerJumpMain.score++;
			TowerJumpMain.minPlatformSpeed+=0.05f;
			TowerJumpMain.maxPlatformspeed+=0.05f;
			// Children 1 and 2 of the platform are hidden after the landing.
			coll.transform.parent.GetChild(1).gameObject.SetActive(false);
			coll.transform.parent.GetChild(2).gameObject.SetActive(false);

			TowerJumpMain.playerAnimator.Play("GoToIddle",0,0);

			TowerJumpMain.Instance.scoreDisplay.text=TowerJumpMain.score.ToString();
		}
		else if(coll.collider.name=="Right"||coll.collider.name=="Left")
		{
			TowerJumpMain.generateMore=false;
			// Vertical speed is zeroed, then an impulse of 10 pushes the player away from the wall
			// it hit.
			GetComponent<Rigidbody2D>().velocity=new Vector2(GetComponent<Rigidbody2D>().velocity.x,0);
			if(coll.collider.name=="Right")
			{
				GetComponent<Rigidbody2D>().AddForce(Vector2.left*10,ForceMode2D.Impulse);
			}
			else
			{
				GetComponent<Rigidbody2D>().AddForce(Vector2.right*10,ForceMode2D.Impulse);
			}
			TowerJumpMain.canJump=false;
			TowerJumpMain.gameOn=false;

			Invoke ("GameOver",2);
		}
		// This runs for every collision, so any contact clears the mid-air jump block.
		TowerJumpMain.isUp=false;
	}
	void GameOver()
	{
		TowerJumpMain.Instance.GameOver();
	}
}
