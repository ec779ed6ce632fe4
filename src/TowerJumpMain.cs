/*
 * Runs the tower-jump game: menus, music preference, scoring, platform spawning, camera scrolling
 * and game over. A tap makes the player jump; TowerJumpPlayerScript handles landings and wall hits
 * through this class's static flags and Instance, calling GeneratePlatform for the next platform
 * and GameOver at the end. Each new platform past the third resets a timer that scrolls the camera
 * up a short way.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class TowerJumpMain : MonoBehaviour {

	/// <summary>
	/// Set in Awake so other scripts can reach this object through it.
	/// </summary>
	public static TowerJumpMain Instance;

	public Sprite[] platformSprites;
	public Rigidbody2D player;
	/// <summary>
	/// Vertical spacing between platforms, which are stacked by the same amount each time.
	/// </summary>
	public float platformYoffset;
	public float upForce;

	public GameObject platformPrefab;
	GameObject newPlatform;
	List<Transform> platforms;
	public Transform platformsParent;
	public GameObject startMenu;
	public GameObject gameMenu;
	Vector3 playerStartPos;
	Vector3 camStartPos;

	public Sprite musicOnSprite;
	public Sprite musicOffSprite;
	public Image musicImage;
	public AudioSource asrc;


	public GameObject paligasi;
	public AudioClip swich;
	public AudioClip gameover;
	public AudioClip kliks;
	public AudioClip Wrong;


	public Text scoreDisplay;

	float botScrLimit;
	float topScrLimit;



		public static Animator playerAnimator;



	public static int score;

	/// <summary>
	/// Read by each PlatformScript in its Start; raised by 0.05 on every landing and reset by
	/// StartGame.
	/// </summary>
	public static float minPlatformSpeed;
	public static float maxPlatformspeed;

	[Header("GameOver")]
	public GameObject gameOverMenu;
	public Text gameOverScoreDisplay;

	public GameObject watchVideoButton;

	/// <summary>
	/// Statics shared with TowerJumpPlayerScript: canJump and isUp gate jumping, and generateMore
	/// stops spawning after a wall hit.
	/// </summary>
	public static bool gameOn;
	public static bool canJump;
	bool moveCamUp;

	
	/// <summary>
	/// Starts above 1.4 so the camera stays still until GeneratePlatform resets it to 0.
	/// </summary>
	float timer=2;
	public static bool isUp;
	public static bool generateMore;
	void Awake()
	{
		

		adsUnity.HideBanner ();  //--------RIKLAMCE----------

		Instance=this;

		// Taps below 10% or above 85% of the screen height are ignored for jumping.
		botScrLimit=Screen.height*0.1f;
		topScrLimit=Screen.height*0.85f;

		
	}
	void Start () 
	{
		adsUnity.HideBanner ();  //--------RIKLAMCE----------

		startMenu.SetActive(true);
       gameMenu.SetActive(false);
		gameOverMenu.SetActive(false);

		platforms=new List<Transform>();
		
		gameOn=false;
		canJump=false;
		
		playerStartPos=player.transform.position;
		player.velocity=Vector2.zero;
		camStartPos=transform.position;

		minPlatformSpeed=2f;
		maxPlatformspeed=3.5f;


		// GetInt returns 0 when the key is missing, so music is on by default.
		if(PlayerPrefs.GetInt("TapJumpMiniSound")==0)
		{
			asrc.Play();
			paligasi.SetActive(true);
			musicImage.sprite=musicOnSprite;
		}
		else
		{
			paligasi.SetActive(false);
			asrc.Stop();asrc.mute=true;
			
			
			musicImage.sprite=musicOffSprite;
		}

		playerAnimator=player.GetComponent<Animator>();
		playerAnimator.Play("GoToIddle",0,0);
    }
	public void StartGame()
	{
		score=0;
		scoreDisplay.text="0";

		minPlatformSpeed=2f;
		maxPlatformspeed=3.5f;
		
		asrc.clip=kliks;
		asrc.volume=1;
		asrc.Play();
		playerAnimator.Play("GoToIddle",0,0);
		
		player.velocity=Vector2.zero;
		transform.position=camStartPos;
		// Platforms left from the last round are destroyed before the list is cleared.
		for(int i=0;i<platforms.Count;i++)
		{
			Destroy(platforms[i].gameObject);
		}
		platforms.Clear();
		gameOn=true;
		canJump=true;
		generateMore=true;
		startMenu.SetActive(false);
		gameMenu.SetActive(true);
		gameOverMenu.SetActive(false);
		player.transform.position=playerStartPos;
		GeneratePlatform();
    }
	
	
	void Update () 
	{
		if(gameOn)
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(canJump)
				{
					if(Input.mousePosition.y>botScrLimit)
					{
						if(Input.mousePosition.y<topScrLimit)
                        {
							// isUp blocks a second jump in mid-air; the player script clears it on
							// any collision.
							if (!isUp) 
							{
								player.AddForce (Vector2.up * upForce, ForceMode2D.Impulse);
								isUp = true;
								playerAnimator.Play ("playerJump",0,0);
                                asrc.clip = Wrong;
                                asrc.volume = 1;
                                asrc.Play();
                            }
						}
						
					}
                    
                }
            }
            
        }
        // This runs whether or not a game is on. The camera moves Time.deltaTime units per frame,
        // so each reset scrolls it up about 1.4 units.
        if (timer <= 1.4f && platforms.Count > 3) 
		{
            transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.up, Time.deltaTime);
            timer += Time.deltaTime;
        }

        if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape on the game-over or start menu loads the home scene; during play it ends the
			// game.
			if(gameOverMenu.activeSelf)
			{
				GoHome();
			}
			else if(startMenu.activeSelf)
			{
				GoHome();
			}
			else if(gameMenu.activeSelf)
			{
				GameOver();
			}
		}
	}
	public void GeneratePlatform()
	{
		if(gameOn)
		{
			if(generateMore)
			{
				newPlatform=Instantiate(platformPrefab);
				newPlatform.transform.SetParent(platformsParent);
				
				float x=0;
				// The platform starts 5–10 units to the left or right, each with even odds, and
				// PlatformScript slides it to x = 0.
				if(Random.Range(0f,1f)<0.5f)
				{
					x=Random.Range(-5f,-10f);
				}
				else
				{
					x=Random.Range(5f,10f);
				}
				
				// Each platform sits one offset above the last: with an offset of 2, platforms at
				// 2 and 4 put the next at 6.
				if(platforms.Count>0)
				{
					newPlatform.transform.localPosition=new Vector3(x,platforms[platforms.Count-1].localPosition.y+platformYoffset,0);
				}
				else
				{
					newPlatform.transform.localPosition=new Vector3(x,platformYoffset,0);
				}
				
				
				newPlatform.GetComponent<SpriteRenderer>().sprite=platformSprites[Random.Range(0,platformSprites.Length)];
				platforms.Add(newPlatform.transform);
				
				// Scrolling only starts after the fourth platform.
				if(platforms.Count>3)
				{
					timer=0;
				}
			}
		}
	}
	public void GameOver()
	{
		canJump=false;
		gameOn=false;

		asrc.clip=gameover;
        asrc.volume = 1;
        asrc.Play();
		
		generateMore=false;
		// Disabling each PlatformScript freezes every platform where it is.
		for(int i=0;i<platforms.Count;i++)
		{
			platforms[i].GetComponent<PlatformScript>().enabled=false;
		}
		
		Managers.Coin.AddCoins(score);
		
		// The video button is shown only when adsUnity.IMA_rewardVideo is true.
		if(adsUnity.IMA_rewardVideo)
		{
			Debug.Log("Ovde proveris jel ima video");
			watchVideoButton.SetActive(true);
		}
		else
		{
			watchVideoButton.SetActive(false);
		}
		
		gameOverScoreDisplay.text=score.ToString();
		startMenu.SetActive(false);
		gameOverMenu.SetActive(true);
	}
	public void GoHome()
	{
		Application.LoadLevel(1);

		asrc.clip=swich;
        asrc.volume = 1;
        asrc.Play();
	}
	public void MusicOnOff()
	{
		if(PlayerPrefs.GetInt("TapJumpMiniSound")==0)//musicon
		{
			asrc.Stop();
			paligasi.SetActive(false);
			
			musicImage.sprite=musicOffSprite;
			PlayerPrefs.SetInt("TapJumpMiniSound",1);

			// Both branches end by putting the switch clip on asrc and playing it.
			asrc.clip=swich;
            asrc.volume = 1;
            asrc.Play();
        }
        else//muisc off
        {
			asrc.mute=false;
			asrc.Play();
			musicImage.sprite=musicOnSprite;
			paligasi.SetActive(true);

			PlayerPrefs.SetInt("TapJumpMiniSound",0);

			asrc.clip=swich;
            asrc.volume = 1;
            asrc.Play();
        }
        PlayerPrefs.Save();
	}
	public void WatchVideo()
	{	
		
		adsUnity.ShowRewardVideo("DoubleCoinsTowerJump");
	}
	
	public void RewardPlayer()
	{
		// The score is added once more here, which doubles the coins given in GameOver and matches
		// the doubled value shown.
		Managers.Coin.AddCoins(score);
		gameOverScoreDisplay.text=(score*2).ToString();
		PlayerPrefs.Save();
	}

}
