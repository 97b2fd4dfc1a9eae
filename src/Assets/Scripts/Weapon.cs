/*
 * A type's name is its prefab path under Weapons/, and offset is the weapon's local position in
 * the hand.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public enum WeaponType
    {
        None,
        Automatic
    }

    public Vector3 offset;
}
