/*
 * Holds a character's body dimensions and stats. Start can randomize the dimensions, and for
 * AI-tagged characters it scales health by the saved difficulty. Resize writes the dimensions into
 * the part transforms held by CharacterParts. Damage lowers health, turns the body into a limp
 * ragdoll at zero and reports the death to GameController. Resize and Damage use the
 * CharacterParts reference cached in Start, so Start must have run before either is called.
 */
using UnityEngine;

public class CharacterParams : MonoBehaviour
{
    private CharacterParts charParts;

    public bool randomize = false;

    public LayerMask damagedLayers;
    public LayerMask worldLayer;

    public Gradient healthGradient;

    [Header("Character Size:")]
    [Header("Hands:")]
    [Range(1f, 5f)]
    public float handLength = 2f;
    [Range(0.1f, 5f)]
    public float handSize = 1f;

    [Header("Legs:")]
    [Range(1f, 5f)]
    public float legsLength = 2f;
    [Range(0.1f, 5f)]
    public float legsSize = 1f;

    [Header("Body:")]
    [Range(1f, 5f)]
    public float bodyLength = 2f;
    [Range(0.1f, 5f)]
    public float bodySize = 1f;

    [Range(1f, 10f)]
    public float headSize = 2f;

    [Header("Character Params:")]
    public int health = 100;
    public int maxHealth = 100;
    public float movementSpeed = 100f;
    public float randomizePower = 2f;

    void Start()
    {
        charParts = GetComponent<CharacterParts>();

        if (randomize)
        {
            Randomize();
        }

        // Difficulty 0 halves both values with integer division, so 100 and 101 both become 50.
        // Difficulty 1 leaves them as they are, 2 doubles them, and any other value leaves them
        // unchanged.
        if (gameObject.tag == "AI")
        {
            switch (GameSettings.Instance.difficult)
            {
                case 0:
                    health = health / 2;
                    maxHealth = maxHealth / 2;
                    break;
                case 1:

                    break;
                case 2:
                    health = health * 2;
                    maxHealth = maxHealth * 2;
                    break;
            }
        }
    }

    /// <summary>
    /// Each length moves by a uniform amount within plus or minus randomizePower and is then
    /// clamped to 0.1–5, which goes below the inspector's lower bound of 1. All widths share one
    /// random bodySize, and the head is drawn from bodySize + 0.21 up to twice randomizePower. With
    /// randomizePower 2, bodySize falls in 0.1–2 and headSize can reach 4.
    /// </summary>
    public void Randomize()
    {
        handLength += Random.Range(-randomizePower, randomizePower);
        legsLength += Random.Range(-randomizePower, randomizePower);
        bodyLength += Random.Range(-randomizePower, randomizePower);

        handLength = Mathf.Clamp(handLength, 0.1f, 5f);
        legsLength = Mathf.Clamp(legsLength, 0.1f, 5f);
        bodyLength = Mathf.Clamp(bodyLength, 0.1f, 5f);

        bodySize = Random.Range(0.1f, randomizePower);
        legsSize = bodySize;
        handSize = bodySize;

        headSize = Random.Range(bodySize + 0.21f, randomizePower * 2f);
    }
	
    public void Resize()
    {
        //spine
        charParts.spineLower.transform.localScale = new Vector2(bodySize, bodyLength);
        charParts.spineUpper.transform.localScale = new Vector2(bodySize, bodyLength);
        // The upper spine sits half a body length above the lower one, so bodyLength 2 places it 1
        // unit higher.
        charParts.spineUpper.transform.localPosition = new Vector2(0f, charParts.spineLower.transform.localPosition.y + (bodyLength / 2f));

        //head
        charParts.head.transform.localScale = new Vector2(headSize, headSize);
        // With bodyLength 2 and headSize 2, the head sits at y = 1.4 + 0.42 = 1.82.
        charParts.head.transform.localPosition = new Vector3(0f, bodyLength * 0.7f + 0.21f * headSize);

        //left hand
        charParts.leftHandLower.transform.localScale = new Vector2(handSize, handLength);
        charParts.leftHandUpper.transform.localScale = new Vector2(handSize, handLength);
        charParts.leftHandUpper.transform.localPosition = new Vector2(-(handLength / 2f), 0f);
        // Each hand root sits a quarter of a hand length out from the centre and an eighth of a
        // body length above the upper spine. The upper arm is offset half a hand length outward.
        charParts.leftHand.transform.localPosition = new Vector2(-(handLength / 4f), charParts.spineUpper.transform.localPosition.y + (bodyLength / 8f));

        //right hand
        charParts.rightHandLower.transform.localScale = new Vector2(handSize, handLength);
        charParts.rightHandUpper.transform.localScale = new Vector2(handSize, handLength);
        charParts.rightHandUpper.transform.localPosition = new Vector2(handLength / 2f, 0f);
        charParts.rightHand.transform.localPosition = new Vector2(handLength / 4f, charParts.spineUpper.transform.localPosition.y + (bodyLength / 8f));

        //left leg
        charParts.leftLegLower.transform.localScale = new Vector2(legsSize, legsLength);
        charParts.leftLegUpper.transform.localScale = new Vector2(legsSize, legsLength);
        charParts.leftLegUpper.transform.localPosition = new Vector2(-(legsLength / 2f), 0f);
        // The rotation is reset before the leg is placed and turned, so every Resize call ends at
        // the same 45-degree tilt instead of adding another 45 degrees.
        charParts.leftLeg.transform.eulerAngles = Vector3.zero;
        charParts.leftLeg.transform.localPosition = new Vector3(-(legsLength / 4f), charParts.spineLower.transform.localPosition.y - (bodyLength / 4.5f));
        charParts.leftLeg.transform.RotateAround(charParts.leftLegLower.transform.position + Vector3.right * (legsLength / 4f), Vector3.forward, 45f);

        //right leg
        charParts.rightLegLower.transform.localScale = new Vector2(legsSize, legsLength);
        charParts.rightLegUpper.transform.localScale = new Vector2(legsSize, legsLength);
        charParts.rightLegUpper.transform.localPosition = new Vector2((legsLength / 2f), 0f);
        charParts.rightLeg.transform.eulerAngles = Vector3.zero;
        charParts.rightLeg.transform.localPosition = new Vector3((legsLength / 4f), charParts.spineLower.transform.localPosition.y - (bodyLength / 4.5f));
        // The right leg mirrors the left: its pivot is shifted the other way and it turns by -45
        // degrees instead of 45.
        charParts.rightLeg.transform.RotateAround(charParts.rightLegLower.transform.position - Vector3.right * (legsLength / 4f), Vector3.forward, -45f);
    }

    public void Damage(int damage)
    {
        // A hit larger than the remaining health still ends at zero, because the death branch
        // resets it.
        health -= damage;

        if (health <= 0)
        {
            health = 0;

            // Turning off every hinge and spring joint under this object lets the parts fall apart
            // as a ragdoll. Each BodyPart is also marked inactive and moved to the Default layer.
            HingeJoint2D[] joints = GetComponentsInChildren<HingeJoint2D>();
            SpringJoint2D[] joints2 = GetComponentsInChildren<SpringJoint2D>();

            foreach (HingeJoint2D item in joints)
            {
                item.enabled = false; 
            }
            foreach (SpringJoint2D item in joints2)
            {
                item.enabled = false;
            }

            BodyPart[] bodyParts = GetComponentsInChildren<BodyPart>();

            foreach (BodyPart item in bodyParts)
            {
                item.activedPart = false;
                item.gameObject.layer = LayerMask.NameToLayer("Default");
            }

            // For an AI or Player tag, the matching controller is disabled, the root is untagged
            // and GameController is told which side died.
            if (gameObject.tag == "AI")
            {
                GetComponent<CharacterAIController>().enabled = false;
                transform.root.tag = "Untagged";
                GameController.instance.EnemyKilled();
            }

            if (gameObject.tag == "Player")
            {
                GetComponent<CharacterController>().enabled = false;
                transform.root.tag = "Untagged";
                GameController.instance.PlayerKilled();
            }
        }

        // The tint is taken at health / maxHealth as a float. So 30 out of 100 health picks the
        // gradient colour at 0.3, and zero health picks the colour at 0.
        charParts.healthSprite.color = healthGradient.Evaluate((float)health / maxHealth);
    }
}
