/*
 * Eases this object toward target plus offset each late frame, on unscaled time, ignoring slow
 * motion.
 */
using UnityEngine;

public class CanvasFollower : MonoBehaviour {

    [SerializeField] Transform target;
    [SerializeField] float smooth;
    [SerializeField] Vector3 offset;


    public void LateUpdate()
    {
        transform.position = Vector3.Lerp(transform.position, target.position + offset, Time.unscaledDeltaTime * smooth);
    }

}
