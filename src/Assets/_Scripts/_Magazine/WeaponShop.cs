/*
 * Shop entry for one weapon type, which counts as owned when PlayerPrefs "WeaponOpen" plus the
 * enum's integer value is above 0. Child 0's Text shows the price until the weapon is owned and
 * "OK" after that. A click equips an owned weapon, or buys it first when Money covers the price.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponShop : MonoBehaviour
{
    public Weapon.WeaponType payment = Weapon.WeaponType.None;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("WeaponOpen"+(int)payment)>0){
            transform.GetChild(0).GetComponent<Text>().text = "OK";
        }
    }

    public void paymentWeapon(){
        if (PlayerPrefs.GetInt("WeaponOpen" + (int)payment) > 0)
        {
            mentWeapons();
        }else{
            // Reached only while the weapon is unowned, when the label still holds the price
            // rather than "OK".
            int t = int.Parse(transform.GetChild(0).GetComponent<Text>().text);
            int mony = PlayerPrefs.GetInt("Money");

            if(mony>=t){
                PlayerPrefs.SetInt("Money",mony-t);
                PlayerPrefs.SetInt("WeaponOpen" + (int)payment,1);
                transform.GetChild(0).GetComponent<Text>().text = "OK";
                mentWeapons();
            }
        }
    }

    public void mentWeapons(){
        GameController.instance.player.GetComponent<CharacterWeaponsPlayer>().NextWeapons(payment);
        // Resets the row's images before this button is tinted.
        transform.parent.parent.gameObject.GetComponent<LightItem>().Selected();
        GetComponent<Image>().color = new Color(214/255f,0,21/255f,255);
    }

}
