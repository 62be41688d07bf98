/*
 * Accumulates the distance driven this run from the player car's speed and shows it in kilometres.
 * Each new total is also sent to the achievement handler. The car is found by the "Player" tag in
 * Start, and the distance restarts at zero each run.
 */
using UnityEngine;

public class DrivenDistance : MonoBehaviour
{
    private const float	MphtoMps = 2.237f;

    private CarController mscript_car;
    public GUIText mtext_km;
    
    private float mf_distance;
    private float mf_achvDist;

    void OnDisable()
    {
    }

    // Use this for initialization
    void Start()
    {
        mf_distance = 0;
        mtext_km.text = (mf_distance / 1000).ToString ();
        mscript_car = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent <CarController>();
    }
    
    // Update is called once per frame
    void Update()
    {
        // Speeds at or below 0.1 add nothing, so the text and achievements are not updated while
        // the car is idle.
        if(mscript_car.CurrentSpeed > 0.1)
        {
            // Worked example: at speed 10 over a 0.02 s frame this adds 10 * 2.237 * 0.02 * 2 =
            // 0.8948; dividing by 1000 gives the Km figure.
            mf_distance += mscript_car.CurrentSpeed * MphtoMps * Time.deltaTime * 2;
            AchievementHandler.mscript_achievements.DistanceDriven(mf_distance / 1000);
            mtext_km.text = (mf_distance / 1000).ToString("0.00") + " Km";
        }
    }
}
