/*
 * Counts bullet hits on an animal body collider. A zone flagged as headshot fails the level on any
 * hit. Otherwise each hit spends one of a hit budget set in Start from the root object's name.
 * When the budget runs out, the root gets a Death message, may be cloned, and the shared timer
 * gains time; earlier hits send Run instead.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Body : AS_BulletHiter {
	
	int hitCount = 0;

    int maxHits = 0;


	public bool headshot = false;

    GameObject timerLabel;
    
    GameObject counterLabel;
	

    public GameObject LevelFail;

    void Start()
    {
        timerLabel = GameObject.FindGameObjectWithTag("TimerLabel");
        counterLabel = GameObject.FindGameObjectWithTag("CounterLabel");


        // Substring throws if the root name is shorter than four characters; names starting with
        // STAG get the smaller budget.
        if (RootObject.name.Substring(0, 4).Equals("STAG"))
        {
            maxHits = 2;

        }
        else
        {
            maxHits = 4;
        }
    }
    public override void OnHit (RaycastHit hit, AS_Bullet bullet)
    {

		if (headshot) {
            LevelFail.SetActive(true);
            RootObject.tag = "deadbody";
			RootObject.SendMessage ("Run");
		} else {

            maxHits--;

			if(maxHits <= 0){
				RootObject.SendMessage("Death");
             
               
				
				if(counterLabel.GetComponent<DeerCount>().AnimalLeft+1 < counterLabel.GetComponent<DeerCount>().AnimalCount){
					Instantiate(RootObject);//Создаеться 
				}

                // Adds 30 seconds but caps at 59, so 12 becomes 42 while 45 becomes 59.
                if (timerLabel.GetComponent<timer>().Seconds < 30)
                {
                    timerLabel.GetComponent<timer>().Seconds = timerLabel.GetComponent<timer>().Seconds + 30;
                }
                else
                {
                    timerLabel.GetComponent<timer>().Seconds = 59;
                }
                
                
			}else{

				RootObject.SendMessage ("Run");

			}
		}


		AddAudio (hit.point);
		
		base.OnHit (hit, bullet);
	}
}
