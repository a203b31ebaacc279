/*
 * Counts down a level timer and shows it as minutes and seconds. Start picks the duration from
 * GameConstants.activeLevel, and startTimer resets the timer and renders it at once. Update
 * subtracts frame time, and a coroutine refreshes the text every 0.2 s until stop is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class Timer : MonoBehaviour {
	
  private float minutes;
 private float seconds;
  public bool stop;
  public float timeLeft = 300.0f;
  public Text text;
  
  public void startTimer(float from)
  {
	  stop=false;
	  timeLeft = from;
	    Update();
	  StartCoroutine(updateCoroutine());
  }

   void Update () 
    {
		if(stop)
		{
		return;
		}
       timeLeft -= Time.deltaTime;

       // For example, 125.4 seconds left gives minutes 2 and seconds 5.4, shown as 2:05. The cap
       // at 59 keeps 59.7 from rounding to 60.
       minutes = Mathf.Floor(timeLeft / 60);
       seconds = (timeLeft % 60);
	       if(seconds>59)
        {
          seconds= 59;
        }
         // Once timeLeft drops below zero, Floor gives -1, so the timer stops and shows 0:00.
         if(minutes<0)
        {
          stop=true;
          minutes=0;
          seconds=0;
		  
        }
        text.text =  string.Format("{0:0}:{1:00}",minutes,seconds);
        // The level-fail flag is set from the last second onward, before the timer reaches zero.
        if(timeLeft<=1)
        {
          GameConstants.isLevelFail=true;
        }
    }
    IEnumerator updateCoroutine()
    {
        while (!stop)
        {
           text.text =  string.Format("{0:0}:{1:00}",minutes,seconds);
           yield return new WaitForSeconds(0.2f);
        }
    }
    
    void Start () 
	{
		switch(GameConstants.activeLevel)
		{
		case 1:
		startTimer(220f);
		break;
		case 2:
		startTimer(230f);
		break;
		case 3:
		startTimer(240f);
		break;
		case 4:
		startTimer(230f);
		break;
		case 5:
		startTimer(240f);
		break;
		case 6:
		startTimer(240f);
		break;
		case 7:
		startTimer(230f);
		break;
		case 8:
		startTimer(350f);
		break;
		case 9:
		startTimer(300f);
		break;
		case 10:
		startTimer(300f);
		break;
		default:
		startTimer(300f);
		break;
		}
	}
}
