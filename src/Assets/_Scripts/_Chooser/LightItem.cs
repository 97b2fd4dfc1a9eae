/*
 * Resets to white the Image on child 1 of every direct child, clearing a previous highlight.
 */
using UnityEngine;
using UnityEngine.UI;


public class LightItem : MonoBehaviour
{
    public void Selected(){
        for(int i = 0;i<this.transform.childCount;i++){
            this.transform.GetChild(i).GetChild(1).GetComponent<Image>().color = new Color(1,1,1,255);
        }
    }
}
