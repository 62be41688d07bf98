/*
 * Spins a pickup about its vertical axis at 80 degrees per second. When the player's body enters
 * its trigger, it plays a sound, adds to the diamond score, spawns an effect loaded from Resources
 * in Start and destroys itself.
 */
using UnityEngine;

public class DaimondTrig : MonoBehaviour
{
    public GameObject mg_effectPrefab;
    
    /*
     * Function Start
     * */
    void Start()
    {
        mg_effectPrefab = Resources.Load("DaimondEffect") as GameObject;
    }

    /*
     * Function Update
     * */
    void Update()
    {
        this.transform.Rotate(Vector3.up * Time.deltaTime * 80);
        
    }

    void OnTriggerEnter(Collider _score)
    {
        if(_score.tag == "PlayerBody")
        {
            AudioSource.PlayClipAtPoint(SoundsManager._instance._diamond, Vector3.zero);
            GameManager.mstatic_gameManager.DaimondScore();
            Instantiate(mg_effectPrefab, transform.position, Quaternion.identity);
            Destroy(this.gameObject);
        }
    }
}
