/*
 * Shows the saved total driven distance on this object's GUIText with two decimals and a "Km"
 * suffix. The component is fetched in OnEnable, so it is set before Start uses it.
 */
using UnityEngine;

public class DisplayDrivenDistance : MonoBehaviour
{
    private GUIText mtext_dist;

    void OnEnable()
    {
        mtext_dist = this.gameObject.GetComponent<GUIText> ();
    }

    // Use this for initialization
    void Start()
    {
        mtext_dist.text = PlayerPrefs.GetFloat (GameSaveData.prefs_driven).ToString ("0.00") + " Km";
        print ("Distance Travelled: " + PlayerPrefs.GetFloat (GameSaveData.prefs_driven));
    }

    /*
     * Update loop
     * */
    void Update()
    {
    }
}
