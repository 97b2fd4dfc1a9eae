/*
 * Countdown overlay: Play starts a countdown only when none is running. IPlay shows each number
 * from secconds down to 1, then "GO", each with a half-second Show and a half-second Hide
 * animation. A count of 3 therefore takes four seconds before the state goes back to Idle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	private enum TimerState
    {
        Idle,
        Show
    }

    private TimerState currentState;

    [SerializeField] private Text timerText;
    [SerializeField] private Animator timerAnimator;

    public void Play(int secconds)
    {
        if (currentState == TimerState.Idle)
        {
            StartCoroutine(IPlay(secconds));
        }
    }
    
    private IEnumerator IPlay(int secconds)
    {
        currentState = TimerState.Show;
     
		for(int i = secconds; i > 0; i--)
		{
			timerText.text = string.Empty + i;

			timerAnimator.Play("Show");

			yield return new WaitForSeconds(0.5f);

			timerAnimator.Play("Hide");

			yield return new WaitForSeconds(0.5f);
		}

		timerText.text = "GO";
        timerAnimator.Play("Show");

		yield return new WaitForSeconds(0.5f);

		timerAnimator.Play("Hide");

		yield return new WaitForSeconds(0.5f);

		currentState = TimerState.Idle;
    }
}
