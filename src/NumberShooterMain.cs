using UnityEngine;
using UnityEngine.UI;

public class NumberShooterMain : MonoBehaviour {

	// Block lives are drawn from minLives to maxLives; kills raise both during a run.
	public static int minLives=3;
	public static int maxLives=6;
	public static int score;
	public static Text s_scoreDisplay;
	public static float playerYMoveSpeed;
	public static float bulletSpeed;
	public static RectTransform s_player;
	public static bool gameOn;
	// Screen pixels, compared with Input.mousePosition.y.
	public static float botScrLimit;
	public static float topScrLimit;

	public Text scoreDisplay;
	public RectTransform player;
	public ObstaclesManager obstaclesManager;
	public GameObject startMenu;
	public GameObject gameMenu;

	[Header("GameOver")]
	public GameObject gameOverMenu;
	public Text gameOverScoreDisplay;

	float camOffset;

	void Awake()
	{
		adsUnity.HideBanner ();  //--------RIKLAMCE----------

		// Touches outside 10%–85% of the screen height do not move the player or fire.
		botScrLimit=Screen.height*0.1f;
		topScrLimit=Screen.height*0.85f;

		s_scoreDisplay=scoreDisplay;
		s_player=player;
	}
	void Start()
	{
		startMenu.SetActive(true);
		gameMenu.SetActive(false);
		gameOverMenu.SetActive(false);
		gameOn=false;
		camOffset=transform.position.y-player.position.y;
	}
	void LateUpdate()
	{
		// The camera climbs with the player, so the player keeps its place on the screen.
		transform.position=new Vector3(transform.position.x,player.position.y+camOffset,transform.position.z);
	}
	public void StartGame()
	{
		score=0;
		scoreDisplay.text="0";

		// Lives and speeds reset here because each kill raises them.
		minLives=3;
		maxLives=6;
		playerYMoveSpeed=200;
		bulletSpeed=1500;

		player.GetComponent<PlayerControl>().StartGame();
		startMenu.SetActive(false);
		gameMenu.SetActive(true);
		gameOverMenu.SetActive(false);
		gameOn=true;
		GeneratObstacles();
	}
	public void GeneratObstacles()
	{
		obstaclesManager.Init();
	}
	public void GameOver()
	{
		// Two live blocks can be touched at once; the run ends and pays only once.
		if(!gameOn)
		{
			return;
		}
		gameOn=false;
		player.GetComponent<PlayerControl>().GameOver();

		Managers.Coin.AddCoins(score);

		gameOverScoreDisplay.text=score.ToString();
		startMenu.SetActive(false);
		gameOverMenu.SetActive(true);
	}
	public void GoHome()
	{
		Application.LoadLevel(1);
	}
}
