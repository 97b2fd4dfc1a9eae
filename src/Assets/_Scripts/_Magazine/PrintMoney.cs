using UnityEngine;
using UnityEngine.UI;

public class PrintMoney : MonoBehaviour
{
    Text t;
    // Start is called before the first frame update
    void Start()
    {
        t = this.GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame so the label follows any purchase without needing an event.
        t.text = PlayerPrefs.GetInt("Money").ToString();
    }
}
