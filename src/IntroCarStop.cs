/*
 * Stops the player car when its body reaches this trigger: the rigidbody is made kinematic, all
 * four wheel scripts are disabled and the intro UI is shown. Start looks up the car and the wheels
 * by tag, so every one of those tags must exist in the scene.
 */
using UnityEngine;

public class IntroCarStop : MonoBehaviour
{
	private GameObject mg_playerCar;
	private Wheel[] mscript_wheel;
	
	// Use this for initialization
	void Start()
	{
		mg_playerCar = GameObject.FindGameObjectWithTag("Player").gameObject;
		mscript_wheel = new Wheel[4];
		
		mscript_wheel[0] = GameObject.FindGameObjectWithTag("BackLeft").gameObject.GetComponent<Wheel>();
		mscript_wheel[1] = GameObject.FindGameObjectWithTag("BackRight").gameObject.GetComponent<Wheel>();
		mscript_wheel[2] = GameObject.FindGameObjectWithTag("FrontLeft").gameObject.GetComponent<Wheel>();
		mscript_wheel[3] = GameObject.FindGameObjectWithTag("FrontRight").gameObject.GetComponent<Wheel>();
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	void OnTriggerEnter(Collider _stop)
	{
		if(_stop.tag == "PlayerBody")
		{
			CarDeactivator();
		}
	}
	
	private void CarDeactivator()
	{    
		// A kinematic rigidbody is no longer moved by physics, so the car halts where it is
		// instead of coasting.
		mg_playerCar.rigidbody.isKinematic = true;
        
		for(int i =0; i < 4; i++)
		{   mscript_wheel[i].enabled = false;  }
		
		MenuHandler.mscript_menu.IntroUI();
	}
}
