/*
 * Counts bullet hits on a head collider against a budget set in Start from the root object's name.
 * Each hit lowers the budget. At zero, the root receives Death, may be cloned, and the shared
 * timer gains time; before that, the run animation plays.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Head : AS_BulletHiter {
	
	GameObject timerLabel;

    GameObject counterLabel;

    int maxHits;

    void Start()
    {
        timerLabel = GameObject.FindGameObjectWithTag("TimerLabel");
        counterLabel = GameObject.FindGameObjectWithTag("CounterLabel");

        // STAG-prefixed roots fall at the first head hit, all others at the second.
        if (RootObject.name.Substring(0, 4).Equals("STAG"))
        {
            maxHits = 1;
        }
        else
        {
            maxHits = 2;
        }
    }
    public override void OnHit (RaycastHit hit, AS_Bullet bullet)
    {


        maxHits--;

        if (maxHits <= 0)
        {
            RootObject.SendMessage("Death");

            // Clones only when AnimalLeft plus one is below AnimalCount: 3 and 5 give 4 < 5, so a
            // copy spawns.
            if (counterLabel.GetComponent<DeerCount>().AnimalLeft+1 < counterLabel.GetComponent<DeerCount>().AnimalCount)
            {
                Instantiate(RootObject);//Создаеться 
            }

            if (timerLabel.GetComponent<timer>().Seconds < 30)
            {
                timerLabel.GetComponent<timer>().Seconds = timerLabel.GetComponent<timer>().Seconds + 30;
            }
            else
            {
                timerLabel.GetComponent<timer>().Seconds = 59;
            }
        }
        else
        {

            RootObject.GetComponent<Animation>().Play("run");

        }

		AddAudio (hit.point);
		
		base.OnHit (hit, bullet);
	}
}
