/*
 * Lays out a row of obstacles and places it 1500 units above the player each time Init is called.
 */
using UnityEngine;
using UnityEngine.UI;
public class ObstaclesManager : MonoBehaviour {
	
	RectTransform thisR;
	#region Public
	public ObstacleScript[] obstacles;
	#endregion
	#region Private
	
	bool inited=false;
	#endregion
	
	public void Init()
	{
		gameObject.SetActive(true);

		// The one-time setup runs with the layout group enabled so the obstacles are spread along
		// x; the row's height is then set to the first child's width.
		if(!inited)
		{
			thisR=GetComponent<RectTransform>();
			thisR.GetComponent<HorizontalLayoutGroup>().enabled=true;
			for(int i=0;i<obstacles.Length;i++)
			{
				obstacles[i].gameObject.SetActive(true);//Activate all so they ll be soluby placed in the x axis
				obstacles[i].GetDisplay();
			}
			
			thisR.sizeDelta=new Vector2(thisR.sizeDelta.x,thisR.GetChild(0).GetComponent<RectTransform>().sizeDelta.x);
			inited=true;
		}
		thisR.anchoredPosition=new Vector2(0,NumberShooterMain.s_player.anchoredPosition.y+1500);
		for(int i=0;i<obstacles.Length;i++)
		{
			obstacles[i].gameObject.SetActive(true);
			obstacles[i].Init();
		}
		// The layout group is switched off again at the end of every Init.
		thisR.GetComponent<HorizontalLayoutGroup>().enabled=false;
		
	}
}
