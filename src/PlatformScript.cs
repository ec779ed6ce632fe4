/*
 * Slides a platform along x to the centre at a random speed drawn from TowerJumpMain's static
 * range.
 */
using UnityEngine;

public class PlatformScript : MonoBehaviour {


	

	#region Private
	Vector3 targetPos;
	float speed;

	public bool gotToCenter;


	#endregion

	void Start()
	{
		
		targetPos=new Vector3(0,transform.position.y,transform.position.z);
		// The range rises by 0.05 with each landing, so later platforms move faster.
		speed=Random.Range(TowerJumpMain.minPlatformSpeed,TowerJumpMain.maxPlatformspeed);
	}
	void Update () 
	{
			if(!gotToCenter)
			{
				transform.position=Vector3.MoveTowards(transform.position,targetPos,speed*Time.deltaTime);
				if(transform.position.x==0)
				{
					// The player's landing also sets this flag, which stops the platform where it
					// is.
					gotToCenter=true;
				}
			}
	}
}
