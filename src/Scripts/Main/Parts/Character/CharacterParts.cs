/*
 * Collects the rigidbodies of a ragdoll's spine, head, arms and legs and lets another character's
 * pose be copied onto them. Awake lists eleven part transforms in a fixed order. GetTransforms
 * packs each part's x, y and rotation in degrees into a Vector3, in that same order. SetTransforms
 * stores such an array, and FixedUpdate then eases the parts toward it on every physics step.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterParts : MonoBehaviour
{
    [Header("Spine")]
    public Rigidbody2D spineUpper;
    public Rigidbody2D spineLower;

    [Header("Head")]
    public Rigidbody2D head;

    [Header("Left Hand")]
    public Transform leftHand;
    public Rigidbody2D leftHandUpper;
    public Rigidbody2D leftHandLower;

    [Header("Right Hand")]
    public Transform rightHand;
    public Rigidbody2D rightHandUpper;
    public Rigidbody2D rightHandLower;

    [Header("Left Leg")]
    public Transform leftLeg;
    public Rigidbody2D leftLegUpper;
    public Rigidbody2D leftLegLower;

    [Header("Right Leg")]
    public Transform rightLeg;
    public Rigidbody2D rightLegUpper;
    public Rigidbody2D rightLegLower;

    [Header("Other:")]
    public SpriteRenderer healthSprite;

    /// <summary>
    /// This order must match GetTransforms: 0 is the upper spine, 1 the lower spine and 2 the head.
    /// Indices 3–6 are the arms, upper before lower and left before right, and 7–10 are the legs in
    /// the same pattern.
    /// </summary>
    public List<Transform> transforms = new List<Transform>();

    private Vector3[] lastData;

    void Awake()
    {
        transforms.Add(spineUpper.transform);
        transforms.Add(spineLower.transform);
        transforms.Add(head.transform);
        transforms.Add(leftHandUpper.transform);
        transforms.Add(leftHandLower.transform);
        transforms.Add(rightHandUpper.transform);
        transforms.Add(rightHandLower.transform);
        transforms.Add(leftLegUpper.transform);
        transforms.Add(leftLegLower.transform);
        transforms.Add(rightLegUpper.transform);
        transforms.Add(rightLegLower.transform);
    }

    public void SetTransforms(Vector3[] data)
    {
        // Only the array reference is kept, so later writes into the caller's array change the
        // pose being followed. An array longer than eleven entries would index past the list.
        lastData = data;
    }

    public void FixedUpdate()
    {
        if(lastData != null)
        {
            for (int i = 0; i < lastData.Length; i++)
            {
                // The Lerp runs in 2D, so position z becomes 0 and the z slot is read only as an
                // angle. With a 0.02 s fixed step, each step closes 40% of the position gap and
                // 60% of the rotation gap.
                transforms[i].position = Vector2.Lerp(transforms[i].position, lastData[i], Time.fixedDeltaTime * 20f);
                transforms[i].rotation = Quaternion.Lerp(transforms[i].rotation, Quaternion.Euler(0f, 0f, lastData[i].z), Time.fixedDeltaTime * 30f);
            }
        }
    }

    public Vector3[] GetTransforms()
    {
        Vector3[] temp = new Vector3[11];

        temp[0] = new Vector3(spineUpper.position.x, spineUpper.position.y, spineUpper.rotation);
        temp[1] = new Vector3(spineLower.position.x, spineLower.position.y, spineLower.rotation);
        temp[2] = new Vector3(head.position.x, head.position.y, head.rotation);
        temp[3] = new Vector3(leftHandUpper.position.x, leftHandUpper.position.y, leftHandUpper.rotation);
        temp[4] = new Vector3(leftHandLower.position.x, leftHandLower.position.y, leftHandLower.rotation);
        temp[5] = new Vector3(rightHandUpper.position.x, rightHandUpper.position.y, rightHandUpper.rotation);
        temp[6] = new Vector3(rightHandLower.position.x, rightHandLower.position.y, rightHandLower.rotation);
        temp[7] = new Vector3(leftLegUpper.position.x, leftLegUpper.position.y, leftLegUpper.rotation);
        temp[8] = new Vector3(leftLegLower.position.x, leftLegLower.position.y, leftLegLower.rotation);
        temp[9] = new Vector3(rightLegUpper.position.x, rightLegUpper.position.y, rightLegUpper.rotation);
        temp[10] = new Vector3(rightLegLower.position.x, rightLegLower.position.y, rightLegLower.rotation);

        return temp;
    }
}
