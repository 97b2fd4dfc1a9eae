/*
 * Item button that tells ControllerShop which entry of a category was picked; category 0 to 3
 * means skin, mask, body or pants.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooserItem : MonoBehaviour
{
    string name;
    [SerializeField]
    int category;
    // Start is called before the first frame update
    void Start()
    {
        name = this.gameObject.name;

        this.gameObject.GetComponent<Button>().onClick.AddListener(ChargeChoosing);
    }


    public void ChargeChoosing(){
        switch(category){

            // The object name is a 1-based number: an item named "3" sends index 2, and a
            // non-numeric name makes int.Parse throw.
            case 0:ControllerShop.instance.SkinsChooser(int.Parse(name)-1);break;
            case 1:ControllerShop.instance.MaskChooser(int.Parse(name)-1);break;
            case 2:ControllerShop.instance.BodyChooser(int.Parse(name)-1);break;
            case 3:ControllerShop.instance.PantsChooser(int.Parse(name)-1);break;

        }
    }
}
