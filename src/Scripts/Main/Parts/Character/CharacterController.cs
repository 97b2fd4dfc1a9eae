/*
 * Caches the CharacterParts and CharacterParams components found on this same GameObject when it
 * wakes.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour
{
    private CharacterParts charParts;
    private CharacterParams charParams;

	void Awake()
    {
        charParts = GetComponent<CharacterParts>();
        charParams = GetComponent<CharacterParams>();
	}
	
	public void FixedUpdate()
    {
	
	}
}
