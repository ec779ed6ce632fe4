/*
 * Raises one hole's object to a height set by WhackAMoleMain, holds it there, then sinks it and
 * resets it. WhackAMoleMain starts each cycle with ActivateMole and sets isHit from its click
 * raycast. Update then drives the rise, wait and descent, and DectivateMole hides the object and
 * calls back into IncreaseSpeed, plus ReduceLife for a Mole that escaped unhit.
 */
using UnityEngine;

public class MoleScript : MonoBehaviour {
	
	public bool isActive;
	public float timeToBeUp;public float speed;
	
	public bool isHit;
	
	Vector3 upPosition;
	Vector3 startPos;
	
	float timer;bool isUp;
	
	SpriteRenderer thisRend;
	
	void Start () 
	{
		startPos=transform.localPosition;
		// Only y changes, so the object rises straight up from its resting spot.
		upPosition=new Vector3(transform.localPosition.x,WhackAMoleMain.Instance.moleUpY,transform.localPosition.z);
		isActive=false;
		timer=0;isUp=false;
		isHit=false;
		thisRend=GetComponent<SpriteRenderer>();
	}
	public void ActivateMole(float _timeUp,float _speed)
	{
		isActive=true;
		timeToBeUp=_timeUp;
		speed=_speed;
		
		timer=0;
		isUp=false;
		
		int rand=Random.Range(0,100);
		thisRend.color=Color.white;
		// Of 0–99, 0–9 gives Bomb (10%), 10–39 Carrot (30%) and 40–99 Mole (60%); WhackAMoleMain's
		// click check matches on the name set here.
		if(rand>=0&&rand<10)
		{
			thisRend.sprite=WhackAMoleMain.Instance.moleSprites[0];
			name="Bomb";
		}
		else if(rand>=10&&rand<40)
		{
			thisRend.sprite=WhackAMoleMain.Instance.moleSprites[1];
			name="Carrot";
			//Damage
		}
		else
		{
			thisRend.sprite=WhackAMoleMain.Instance.moleSprites[2];
			name="Mole";
		}
		
		
		GetComponent<BoxCollider>().enabled=true;
		
	}
	// Update is called once per frame
	void Update ()
	{
		if(isActive&&!isHit)
		{
			if(!isUp)
			{
				transform.localPosition=Vector3.MoveTowards(transform.localPosition,upPosition,speed*Time.deltaTime);
				// Exact equality works because MoveTowards returns the target itself once it is
				// within one step.
				if(transform.localPosition.y==upPosition.y)
				{
					isUp=true;
				}
			}
			
			if(isUp)
			{
				timer+=Time.deltaTime;
				if(timer>timeToBeUp)
				{
					transform.localPosition=Vector3.MoveTowards(transform.localPosition,startPos,speed*Time.deltaTime);
					if(transform.localPosition.y==startPos.y)
					{
						// Only an escaped Mole costs a life; Bomb and Carrot sink without penalty.
						if(name=="Mole")
						{
							WhackAMoleMain.Instance.ReduceLife ();
						}
						DectivateMole();
					}
				}
			}
		}
		else if(isHit&&isActive)
		{
			transform.localPosition=Vector3.MoveTowards(transform.localPosition,startPos,speed*Time.deltaTime);
			if(transform.localPosition.y==startPos.y)
			{
				DectivateMole();
			}
		}
	}
	public void DectivateMole()
	{
		isActive=false;
		isHit=false;
		
		transform.localPosition=startPos;
		
		timer=0;
		isUp=false;
		
		// A clear colour hides the sprite until ActivateMole sets it white again.
		thisRend.color=Color.clear;
		GetComponent<BoxCollider>().enabled=false;
		WhackAMoleMain.Instance.IncreaseSpeed();
	}
	
}
