/*
 * Equips the character at Start. For each hand whose WeaponType is not None, it instantiates the
 * prefab loaded from Resources at "Weapons/" plus the enum name. It then parents that copy to the
 * hand's upper rigidbody, placed at the prefab Weapon's offset.
 */
using UnityEngine;

public class CharacterWeapons : MonoBehaviour
{
    public Weapon.WeaponType leftHand = Weapon.WeaponType.None;
    public Weapon.WeaponType rightHand = Weapon.WeaponType.None;

    private CharacterParts charParts;

    void Start()
    {
        charParts = GetComponent<CharacterParts>();
        
        if (leftHand != Weapon.WeaponType.None)
        {
            GameObject temp = (GameObject)Instantiate(Resources.Load("Weapons/" + leftHand));

            temp.transform.SetParent(charParts.leftHandUpper.transform);
            temp.transform.localPosition = temp.GetComponent<Weapon>().offset;
            // The left copy is mirrored by negating its x scale. The right copy keeps its scale
            // and flips the offset's y instead.
            temp.transform.localScale = new Vector3(-temp.transform.localScale.x, temp.transform.localScale.y, temp.transform.localScale.z);
        }

        if (rightHand != Weapon.WeaponType.None)
        {
            GameObject temp = (GameObject)Instantiate(Resources.Load("Weapons/" + rightHand));

            temp.transform.SetParent(charParts.rightHandUpper.transform);
            Vector3 position = temp.GetComponent<Weapon>().offset;
            position.y *= -1f;
            temp.transform.localPosition = position;
        }
    }
}
