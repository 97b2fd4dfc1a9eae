/*
 * Holds a camera and two zoom speeds; its Update does nothing.
 */
using UnityEngine;

public class PinchZoom : MonoBehaviour
{
    [SerializeField]
    Camera camera;
	public float perspectiveZoomSpeed = 0.1f;
	public float orthoZoomSpeed = 0.1f;


	void Update()
	{
    }
}
