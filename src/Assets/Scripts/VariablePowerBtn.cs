/*
 * Hold-to-charge button: while it is pressed, Update calls ProgressForce.ChangeForce every frame.
 * On release, it calls the player's PlayerAnimatorController.running and fades the force bar.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class VariablePowerBtn : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private bool flag;
    public void OnPointerDown(PointerEventData eventData)
    {
        flag = true;

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        flag = false;
        GameController.instance.player.GetComponent<PlayerAnimatorController>().running();
		ProgressForce.instance.FadeForceBar();

    }

    void Update ()
    {
        if (flag)
        {
            ProgressForce.instance.ChangeForce();
        }
    }
  
}
