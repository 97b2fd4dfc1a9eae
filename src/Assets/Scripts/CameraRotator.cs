/*
 * Each LateUpdate eases the rotation toward rotationAngles[currentAngle] in unscaled time, so slow
 * motion doesn't slow it; currentAngle must be a valid index.
 */
using UnityEngine;

public class CameraRotator : MonoBehaviour {
    public int currentAngle;
    public Vector3[] rotationAngles = new Vector3[] { Vector3.zero };
    [SerializeField]
    private float rotationSpeed;
	// Update is called once per frame
	void LateUpdate()
    {
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(rotationAngles[currentAngle]), Time.unscaledDeltaTime * rotationSpeed);
	}
}
