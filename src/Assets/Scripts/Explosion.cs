/*
 * Declares a Rigidbody2D field; Start and Awake have empty bodies.
 */
using UnityEngine;
public class Explosion : MonoBehaviour {
    private Rigidbody2D rb;
    private void Start () {
	}
    private void Awake()
    {
    }
}
