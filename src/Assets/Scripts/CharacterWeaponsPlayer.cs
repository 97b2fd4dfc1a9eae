/*
 * Looks through all descendants, inactive ones included, and keeps the last one named
 * "Hand_Upper". It destroys the weapon held there and, unless the type is None, loads "Weapons/"
 * plus the type name (for example "Weapons/Automatic"). The new weapon is parented to the hand at
 * its own offset. With no such hand the call throws.
 */
using UnityEngine;

public class CharacterWeaponsPlayer : MonoBehaviour
{
    public void NextWeapons(Weapon.WeaponType type)
    {
        Transform hand = null;
        foreach (Transform part in GetComponentsInChildren<Transform>(true))
        {
            if (part.name == "Hand_Upper")
            {
                hand = part;
            }
        }
        Weapon old = hand.GetComponentInChildren<Weapon>();
        if (old != null)
        {
            Destroy(old.gameObject);
        }
        if (type == Weapon.WeaponType.None)
        {
            return;
        }
        GameObject weapon = (GameObject)Instantiate(Resources.Load("Weapons/" + type));
        weapon.transform.SetParent(hand);
        weapon.transform.localPosition = weapon.GetComponent<Weapon>().offset;
    }
}
