/*
 * Runs the whack-a-mole game: menus, music preference, lives, points, difficulty and game over.
 * After StartGame, GenerateMoles runs every five seconds and activates random idle moles. Update
 * raycasts each click and applies the result by the name MoleScript gave the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class WhackAMoleMain : MonoBehaviour {
	
	
	public static WhackAMoleMain Instance;
	
	public Sprite[] moleSprites;
	public MoleScript[] moles;
	public GameObject mainMenu;
	public GameObject gameMenu;
	
	public static bool gameOn;
	
	
	public float moleUpY;
	
	
	int molesHit=0;
	
	public Text lifesDisplay;
	
	public static int lifes;
	
	
	void Awake()
	{
		adsUnity.HideBanner ();  //--------RIKLAMCE----------

		Instance=this;

		if(!Application.isEditor)
		{
			Screen.orientation=ScreenOrientation.Portrait;
		}


					// MoleMiniSound is 0 by default, which means music on.
					if (PlayerPrefs.GetInt("MoleMiniSound") == 0)
					{
						asrc.Play();
						musicImage.sprite = musicOnSprite;
						paligasi.SetActive(true);
					}
					else
					{
						asrc.Stop();
						asrc.mute = true;

						musicImage.sprite = musicOffSprite;
						paligasi.SetActive(false);
					}
				
	}
	
	public GameObject paligasi;
	public Sprite musicOnSprite;
	public Sprite musicOffSprite;
	public Image musicImage;
	public AudioSource asrc;
	
	public AudioClip swich;
	public AudioClip gameover;
	public AudioClip kliks;
	public AudioClip Wrong;

	
	
	public static int totalPoints;
	public Text pointsDisplay;
	[Header("GameOver")]
	public GameObject gameOverMenu;
	public Text gameOverScoreDisplay;

	public GameObject watchVideoButton;
	
	void Start()
	{
		adsUnity.HideBanner ();  //--------RIKLAMCE----------
		lifes=3;
		lifesDisplay.text=lifes.ToString();
		mainMenu.SetActive(true);
		gameMenu.SetActive(false);
		gameOverMenu.SetActive(false);
		totalPoints=0;
	}
	
	#region Game options
	/// <summary>
	/// Rise-speed and time-up ranges passed to ActivateMole; StartGame resets them and
	/// IncreaseSpeed changes them.
	/// </summary>
	float minSpeed=1;
	float maxSpeed=1.5f;
	
	float minLife=0.5f;
	float maxLife=2.5f;
	#endregion
	
	public void StartGame()
	{
		for(int i=0;i<moles.Length;i++)
		{
			// Each DectivateMole call also runs IncreaseSpeed, so the ranges are reset only after
			// this loop.
			moles[i].DectivateMole();
		}
		
		lifes=3;
		lifesDisplay.text=lifes.ToString();
		
		minSpeed=1;
		maxSpeed=1.5f;
		
		minLife=0.5f;
		maxLife=2.5f;
		
		mainMenu.SetActive(false);
		gameMenu.SetActive(true);
		gameOverMenu.SetActive(false);
		gameOn=true;
		totalPoints=0;pointsDisplay.text="0";
		
		
		// The first spawn comes after 1 second and later ones every 5 seconds, until GameOver
		// cancels them.
		InvokeRepeating("GenerateMoles",1,5);
		
		asrc.clip=kliks;
        asrc.volume = 1;
        asrc.Play();
	}
	
	int noOfMolesToAcvt;
	int loopCtrl;
	void Update()
	{
		if(gameOn)
		{
			if(Input.GetMouseButtonDown(0))
			{
				Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if(Physics.Raycast(ray,out hit,100))
				{
					if(hit.collider.name=="Mole")
					{
						Debug.Log(hit.collider.name);
						// Setting isHit makes the mole sink with no life lost, and the disabled
						// collider blocks a second hit.
						hit.collider.GetComponent<MoleScript>().isHit=true;
						hit.collider.enabled=false;
						
						totalPoints++;pointsDisplay.text=totalPoints.ToString();
						
						asrc.clip=swich;
                        asrc.volume = 1;
                        asrc.Play();
						
						IncreaseSpeed();
					}
					else if(hit.collider.name=="Carrot")
					{
						Debug.Log(hit.collider.name);
						hit.collider.GetComponent<MoleScript>().isHit=true;
						hit.collider.enabled=false;
						
						ReduceLife();
						
						asrc.clip=Wrong;
                        asrc.volume = 1;
                        asrc.Play();
						
						IncreaseSpeed();
					}
					else if(hit.collider.name=="Bomb")
					{
						Debug.Log(hit.collider.name);
						hit.collider.GetComponent<MoleScript>().isHit=true;
						hit.collider.enabled=false;
						
						// A bomb ends the game at once, whatever lives remain.
						lifes=0;
						
						asrc.clip=Wrong;
                        asrc.volume = 1;
                        asrc.Play();
						
						lifesDisplay.text="0";
						GameOver();
					}
					
				}
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(gameOverMenu.activeSelf)
			{
				GoHome();
			}
			else if(mainMenu.activeSelf)
			{
				GoHome();
			}
			else if(gameMenu.activeSelf)
			{
				GameOver();
			}
		}
	}
	
	public void GenerateMoles()
	{
		
		Debug.Log("called");
		// The integer range gives 1 or 2, and the loop runs while ctrl <= that value, so up to 2
		// or 3 moles activate.
		noOfMolesToAcvt=Random.Range(1,3);
		loopCtrl=0;
		
		
		int ctrl=0;
		// loopCtrl limits the random picks to the number of moles, so picks that land on active
		// moles can leave fewer activated.
		while(ctrl<=noOfMolesToAcvt&&loopCtrl<moles.Length)
		{
			int rand=Random.Range(0,moles.Length);
			loopCtrl++;
			if(!moles[rand].isActive)
			{
				ctrl++;
				moles[rand].ActivateMole(Random.Range(minLife,maxLife),Random.Range(minSpeed,maxSpeed));
			}
		}
	}
	public void GoHome()
	{
		
		
		
		Application.LoadLevel(1);
		asrc.clip=swich;
		asrc.volume=1;
		asrc.Play();
	}
	public void ReduceLife()
	{
		lifes--;
		// Lives can go below zero, but the display never shows less than 0, and GameOver fires
		// only at exactly zero.
		if(lifes>=0)
		{
			lifesDisplay.text=lifes.ToString();
		}
		else
		{
			lifesDisplay.text="0";
		}
		if(lifes==0)
		{
			GameOver();
		}
	}
	public void GameOver()
	{
		CancelInvoke("GenerateMoles");
		
		
		gameOn=false;
		
		asrc.clip=gameover;
        asrc.volume = 1;
        asrc.Play();
		
		// This hides every mole and stops any still moving.
		for(int i=0;i<moles.Length;i++)
		{
			moles[i].DectivateMole();
		}
		
		mainMenu.SetActive(false);
		gameOverMenu.SetActive(true);
		
		
		Managers.Coin.AddCoins(totalPoints);
		
		if(adsUnity.IMA_rewardVideo)
		{
				Debug.Log("Ovde proveris jel ima video");
			watchVideoButton.SetActive(true);
		}
		else
		{
			watchVideoButton.SetActive(false);
		}
		
		
		gameOverScoreDisplay.text=totalPoints.ToString();
	}


	public void IncreaseSpeed()
	{
		// Speeds grow with each call by ten times the frame's deltaTime: at 0.02 s both rise by
		// 0.2, capped at 3 and 5.
		minSpeed=minSpeed+Time.deltaTime*10;
		minSpeed=Mathf.Clamp(minSpeed,1,3);
		maxSpeed=maxSpeed+Time.deltaTime*10;
		maxSpeed=Mathf.Clamp(maxSpeed,1.5f,5);
		
		// Time-up values are recomputed from their base values each call: at 0.02 s minLife is 0.4
		// and maxLife is 2.4.
		minLife=0.5f-Time.deltaTime*5;
		minLife=Mathf.Clamp01(minLife);
		maxLife=2.5f-Time.deltaTime*5;
		maxLife=Mathf.Clamp(maxLife,0.25f,2.5f);
		
	}
	public void MusicOnOff()
	{
		if(PlayerPrefs.GetInt("MoleMiniSound")==0)//musicon
		{
			asrc.Stop();
			
			musicImage.sprite=musicOffSprite;

			asrc.clip=swich;
            asrc.volume = 1;
            asrc.Play();
			
			paligasi.SetActive(false);
			PlayerPrefs.SetInt("MoleMiniSound",1);
        }
        else//muisc off
        {
			asrc.mute = false;
			asrc.Play();
			musicImage.sprite=musicOnSprite;
			PlayerPrefs.SetInt("MoleMiniSound",0);
			
			asrc.clip=swich;
            asrc.volume = 1;
            asrc.Play();
			
			paligasi.SetActive(true);
        }
        PlayerPrefs.Save();
	}
	public void WatchVideo()
	{	
		adsUnity.ShowRewardVideo("DoubleCoinsWhackMole");
	}
	
	public void RewardPlayer()
	{
		// Adding the points again doubles the coins given in GameOver, matching the doubled value
		// shown.
		Managers.Coin.AddCoins(totalPoints);
		gameOverScoreDisplay.text=(totalPoints*2).ToString();
		PlayerPrefs.Save();
	}
}
