/*
 * Shop button for the character whose index is count. Ownership is PlayerPrefs "Auto" plus count.
 * Child 1 is a lock overlay, hidden once the character is owned, and its own child 1 Text holds
 * the price. A click on an owned character selects it and closes the shop; otherwise the button
 * buys the character when Money covers the price and then does the same.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopButton : MonoBehaviour
{

    [SerializeField]
    int count;

    Button button;

    void Awake()
    {
        button = this.GetComponent<Button>();
        button.onClick.AddListener(OnClick);

        if (PlayerPrefs.GetInt("Auto" + count)>0){
            this.transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnClick()
    {
        print("SOSAT!");
        if (PlayerPrefs.GetInt("Auto" + count) > 0)
        {
            // count is cast to ChangePlayer.state, so button indices must line up with that enum's
            // values.
            ChangePlayer.instance.statePlayer = (ChangePlayer.state) count;
            Pusher.instance.nextPosition();
            Pusher.instance.countChr = count;
            ShopOpenBtn.instance.UnshowMagazine();
        }else{
            if(PlayerPrefs.GetInt("Money")>= int.Parse(this.transform.GetChild(1).GetChild(1).GetComponent<Text>().text))
            {
                PlayerPrefs.SetInt("Auto" + count, 1);
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - int.Parse(this.transform.GetChild(1).GetChild(1).GetComponent<Text>().text));
                this.transform.GetChild(1).gameObject.SetActive(false);
                ChangePlayer.instance.statePlayer = (ChangePlayer.state)count;
                Pusher.instance.nextPosition();
                Pusher.instance.countChr = count;
                ShopOpenBtn.instance.UnshowMagazine();
            }
        }
    }

}
