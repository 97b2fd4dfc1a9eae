/*
 * Each frame fills the Image to value out of five, so 3 gives 0.6.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillBar : MonoBehaviour
{
    public int value;

    private Image image;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    void Update()
    {
        image.fillAmount = value / 5f;
    }
}
