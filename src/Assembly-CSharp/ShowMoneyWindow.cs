/*
 * Singleton window that shows itself fully opaque, with the given money amount written into the
 * Text of its second child.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowMoneyWindow : MonoBehaviour
{
    public static ShowMoneyWindow instance;

	void Awake ()
    {
        instance = this;

	}

    public void ShowInfoWindow(int money)
    {
        gameObject.SetActive(true);
        GetComponent<CanvasGroup>().alpha = 1;
        transform.GetChild(1).GetComponent<Text>().text = money.ToString();
    }
}
