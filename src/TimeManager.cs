/*
 * Counts countTime down once per second in a coroutine and dispatches a COUNT_TIME_EVENT with each
 * remaining value. When the count drops below 1, it resets to GameManager.PlayLifeRecoverTime and
 * dispatches COUNT_TIME_COMPLETE_EVENT.
 */
using UnityEngine;
using System.Collections;
public class TimeManager : MonoBehaviour
{
    public int countTime;
    public bool IsCountTime;
    public void StartCountTime() { 
        if (!IsCountTime) { 
            // IsCountTime prevents a second coroutine from starting. Stopping by name first clears
            // any one still running.
            StopCoroutine("CountTime");
            StartCoroutine("CountTime");
            IsCountTime = true;
        }
    }

    public void StopCountTime() { 
        StopCoroutine("CountTime");
        countTime = GameManager.PlayLifeRecoverTime;
        IsCountTime = false;
    }

    IEnumerator CountTime() {
        while(countTime >= 0) { 
            yield return new WaitForSeconds(1);
            countTime--;
            if (countTime >= 1) { 
                Events countTimeEvent = new Events(Events.COUNT_TIME_EVENT);
                countTimeEvent.arguments.Add("countTime", countTime);
                EventManager.instance.dispatchEvent(countTimeEvent);
            }      
            else
            {
                // StopCountTime resets countTime before the complete event is built, so that event
                // carries the full recovery time, not 0.
                StopCountTime();
                Events countTimeCompleteEvent = new Events(Events.COUNT_TIME_COMPLETE_EVENT);
                countTimeCompleteEvent.arguments.Add("countTime", countTime);
                EventManager.instance.dispatchEvent(countTimeCompleteEvent);
            }
        } 
    }
}
