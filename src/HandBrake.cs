/*
 * Keeps the first enabled instance in a static slot and clears that slot whenever any instance is
 * disabled.
 */
using UnityEngine;

public class HandBrake : MonoBehaviour
{
	public static HandBrake mstatic_stopCar;
	
	private CarController carSpeed;
	
	void OnEnable()
	{
		if( mstatic_stopCar == null )
		{	mstatic_stopCar = this;  }
	}
	
	
	void OnDisable()
	{
		if ( mstatic_stopCar != null) 
		{	mstatic_stopCar = null;  }
	}
	
	
	public void StopCar () 
	{
	}
}
