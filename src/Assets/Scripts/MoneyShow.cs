using UnityEngine;
using UnityEngine.UI;

public class MoneyShow : MonoBehaviour {
    private Text t;
	// Use this for initialization
	void Start () {
        t = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        // Reads the stored money every frame, so any change shows at once.
        t.text = PlayerPrefs.GetInt("Money").ToString();
	}
}
