/*
 * Moves the camera every frame: normally toward the average position of targets, with depth pulled
 * back by the distance to the first target, while easing rotation back to zero; in x-ray mode it
 * closes in on xRayTarget instead. All lerps use unscaled time, so slow motion doesn't slow the
 * camera.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameCamera : MonoBehaviour
{
    Camera cam;
    public List<Transform> targets = new List<Transform>();
    public float minSize = -10;
    public float maxSize = 10;
    public float speed;
    public float rotationSpeed;
    public static GameCamera instance;
    public bool inXRay;
    internal Transform xRayTarget;
    private void Awake()
    {
        instance = this;
        cam = GetComponent<Camera>();
    }
    public void Update()
    {
        if (!inXRay)
        {
            // With no targets the camera holds still.
            if (targets.Count < 1)
            {
                return;
            }
            Vector3 center = Vector3.zero;
            float heightTr = transform.position.y - targets[0].position.y;
            // For example, camera at (0,3) and first target at (4,0): dist = 5 + 5 = 10 and
            // heightTr = 3, giving -13 before the clamp.
            float dist = Vector3.Distance(new Vector3(transform.position.x, transform.position.y, 0), new Vector3(targets[0].position.x, targets[0].position.y, 0)) + 5;
            foreach (Transform t in targets)
            {
                center += t.position;
            }
            center /= targets.Count;
            center.z = Mathf.Clamp(-dist - Mathf.Abs(heightTr), maxSize, minSize);
            transform.position = Vector3.Lerp(transform.position, center, Time.unscaledDeltaTime * speed);

            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, 0), Time.unscaledDeltaTime * rotationSpeed);
        }
        else
        {
            // xRayTarget must be set whenever inXRay is true; XRay assigns both together.
            transform.position = Vector3.Lerp(transform.position,xRayTarget.position+new Vector3(0,0,-2), Time.unscaledDeltaTime * speed);
        }
    }
}
