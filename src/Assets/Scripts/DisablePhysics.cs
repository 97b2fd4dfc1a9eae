/*
 * At Start, switches simulation off for every Rigidbody2D on this object and its active children,
 * so the hierarchy stays frozen until Enable turns it back on.
 */
using UnityEngine;

public class DisablePhysics : MonoBehaviour {
    public static DisablePhysics instance;
	// Use this for initialization
	void Start () {
        
       Disable();
        // instance is assigned only after Disable has run.
        instance = this;
	}
    public void Disable()
    {
        Rigidbody2D[] rbdArray = GetComponentsInChildren<Rigidbody2D>();
        foreach (Rigidbody2D rbd in rbdArray)
        {
            rbd.simulated = false;
        }
    }
    public void Enable()
    {
        Rigidbody2D[] rbdArray = GetComponentsInChildren<Rigidbody2D>();
        foreach (Rigidbody2D rbd in rbdArray)
        {
            rbd.simulated = true;
        }
    }
}
