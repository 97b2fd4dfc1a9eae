/*
 * Upgrade button for one ability kept in PlayerPrefs under prefsName, with its price under "Price"
 * + prefsName and the wallet under "Money". The sprite swaps while the button is pressed. On
 * release, if the wallet covers the price and the level is below 5, it pays, raises the level and
 * the price, shows the new price in child 0's Text, and increments the parent FillBar.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AddPointAbill : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] private string prefsName;

    [SerializeField] private Sprite upBtn;
    [SerializeField] private Sprite downBtn;

    private Image src;

    public void OnPointerDown(PointerEventData eventData)
    {
        src.sprite = downBtn;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        src.sprite = upBtn;

		if (PlayerPrefs.GetInt ("Money") >= PlayerPrefs.GetInt ("Price" + prefsName) && 
            PlayerPrefs.GetInt(prefsName) < 5) 
		{
			PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") - PlayerPrefs.GetInt ("Price" + prefsName));
            // The next price uses the level before it is raised: at level 2 it becomes (2 + 1) *
            // 5000 + 1000 = 16000.
            PlayerPrefs.SetInt("Price" + prefsName, ((PlayerPrefs.GetInt(prefsName) + 1) * 5000 + 1000));
            transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("Price" + prefsName).ToString();
            PlayerPrefs.SetInt (prefsName, PlayerPrefs.GetInt (prefsName) + 1);
            Debug.Log(prefsName + ":" + PlayerPrefs.GetInt(prefsName));
			transform.GetComponentInParent<FillBar> ().value++;
		} else 
		{
			Debug.Log("NO MONEY!");
            Debug.Log(PlayerPrefs.GetInt("Money") + ":" + PlayerPrefs.GetInt("Price" + prefsName) + "\n" + PlayerPrefs.GetInt(prefsName));
        }


    }

	void Start()
	{
		Debug.Log ("NAPASLAVANDOS");
		src = GetComponent<Image>();

		transform.GetChild (0).GetComponent<Text>().text = PlayerPrefs.GetInt ("Price" + prefsName).ToString ();
	}
}
