using UnityEngine;

/// <summary>
/// Shows one car of the showcase at a time and spins it together with its platform.
/// </summary>
public class CarDisplay : MonoBehaviour {

	private string ms_car = "Car";

	//Singleton instance
	public static CarDisplay mscript_carShow;
	/// <summary>
	/// Must hold at least ten cars, since CarShow touches indices 0 to 9 in every branch, including
	/// the hide branch.
	/// </summary>
	public GameObject[] mg_carArray; 


	//External variables
	private int mi_carNumber;
	private bool mb_carRotate;

	//Transform
	public Transform mt_platform;

	void OnEnable ()
	{
		if (mscript_carShow == null)
			mscript_carShow = this;
	}

	void OnDisable ()
	{
		if (mscript_carShow != null)
			mscript_carShow = null;
	}

	void Start ()
	{
		// Car numbers are 1-based: car N is mg_carArray[N - 1].
		mi_carNumber = 1;		// assigned car 1 number
	}
	

	void Update () 
	{
		//Rotate the car if it is on display
		if(mb_carRotate)
			{
				// Turns 10 degrees per second about world up, so a full turn takes 36 seconds. Car
				// and platform use the same rate, so they stay lined up.
				mg_carArray[mi_carNumber - 1].transform.Rotate(Vector3.up * Time.deltaTime * 10, Space.World);
				mt_platform.Rotate(Vector3.up * Time.deltaTime * 10, Space.World);
			}			
	}


	public void ShowCars ()
	{
		// After HideCars the stored number is 0, so car 1 is shown again.
		if (mi_carNumber == 0)
			mi_carNumber = 1;
		CarShow (mi_carNumber); // Showing car 1
		// RotateNow is called by name 2 seconds later, so the car first appears standing still.
		// Renaming RotateNow breaks this call and the cancel in HideCars.
		Invoke("RotateNow", 2);		// Roating car 1

		mt_platform.gameObject.SetActive(true); 

		
	}


	public void HideCars ()
	{
		// CarShow(0) hides every car and leaves the stored car number at 0.
		CarShow(0);	
		// A RotateNow still pending from ShowCars would turn car number 0.
		CancelInvoke("RotateNow");
		mb_carRotate = false;

		mt_platform.gameObject.SetActive(false);
	}

	public void CarShow (int carNumber)
	{
		//Assign selected car number to local variable
		mi_carNumber = carNumber;	
		// Each branch enables car N at index N - 1 and disables the other nine. The order of the
		// disable calls varies, but the result is the same.
		if (carNumber == 1)
		{
			//enable car 1 from array list and disable other all
			mg_carArray[0].SetActive(true);				
			mg_carArray[1].SetActive(false);
			mg_carArray[2].SetActive(false);
			mg_carArray[3].SetActive(false);
			mg_carArray[4].SetActive(false);	
			mg_carArray[5].SetActive(false);	
			mg_carArray[6].SetActive(false);	
			mg_carArray[7].SetActive(false);	
			mg_carArray[8].SetActive(false);
			mg_carArray[9].SetActive(false);

		}

		else if (carNumber == 2)
		{
			//enable car 2 from array list and disable other all
			mg_carArray[1].SetActive(true);
			mg_carArray[0].SetActive(false);
			mg_carArray[2].SetActive(false);
			mg_carArray[3].SetActive(false);
			mg_carArray[4].SetActive(false);
			mg_carArray[5].SetActive(false);	
			mg_carArray[6].SetActive(false);	
			mg_carArray[7].SetActive(false);
			mg_carArray[8].SetActive(false);
			mg_carArray[9].SetActive(false);
		}

		else if (carNumber == 3)
		{
			//enable car 3 from array list and disable other all
			mg_carArray[2].SetActive(true);
			mg_carArray[0].SetActive(false);
			mg_carArray[1].SetActive(false);
			mg_carArray[3].SetActive(false);	
			mg_carArray[4].SetActive(false);
			mg_carArray[5].SetActive(false);
			mg_carArray[6].SetActive(false);	
			mg_carArray[7].SetActive(false);
			mg_carArray[8].SetActive(false);
			mg_carArray[9].SetActive(false);
		}

		else if (carNumber == 4)
		{
			//enable car 4 from array list and disable other all
			mg_carArray[3].SetActive(true);
			mg_carArray[0].SetActive(false);
			mg_carArray[2].SetActive(false);
			mg_carArray[1].SetActive(false);
			mg_carArray[4].SetActive(false);
			mg_carArray[5].SetActive(false);
			mg_carArray[6].SetActive(false);	
			mg_carArray[7].SetActive(false);	
			mg_carArray[8].SetActive(false);
			mg_carArray[9].SetActive(false);
		}

		else if (carNumber == 5)
		{
			//enable car 5 from array list and disable other all
			mg_carArray[4].SetActive(true);
			mg_carArray[0].SetActive(false);
			mg_carArray[2].SetActive(false);
			mg_carArray[3].SetActive(false);
			mg_carArray[1].SetActive(false);
			mg_carArray[5].SetActive(false);
			mg_carArray[6].SetActive(false);	
			mg_carArray[7].SetActive(false);	
			mg_carArray[8].SetActive(false);
			mg_carArray[9].SetActive(false);
		}

		else if (carNumber == 6)
		{
			//enable car 6 from array list and disable other all
			mg_carArray[5].SetActive(true);
			mg_carArray[0].SetActive(false);
			mg_carArray[2].SetActive(false);
			mg_carArray[3].SetActive(false);
			mg_carArray[4].SetActive(false);
			mg_carArray[1].SetActive(false);
			mg_carArray[6].SetActive(false);	
			mg_carArray[7].SetActive(false);	
			mg_carArray[8].SetActive(false);
			mg_carArray[9].SetActive(false);
		}

		else if (carNumber == 7)
		{
			//enable car 7 from array list and disable other all
			mg_carArray[6].SetActive(true);
			mg_carArray[0].SetActive(false);
			mg_carArray[2].SetActive(false);
			mg_carArray[3].SetActive(false);
			mg_carArray[4].SetActive(false);
			mg_carArray[5].SetActive(false);
			mg_carArray[1].SetActive(false);	
			mg_carArray[7].SetActive(false);	
			mg_carArray[8].SetActive(false);
			mg_carArray[9].SetActive(false);
		}

		else if (carNumber == 8)
		{
			//enable car 8 from array list and disable other all
			mg_carArray[7].SetActive(true);
			mg_carArray[0].SetActive(false);
			mg_carArray[2].SetActive(false);
			mg_carArray[3].SetActive(false);
			mg_carArray[4].SetActive(false);
			mg_carArray[5].SetActive(false);
			mg_carArray[6].SetActive(false);	
			mg_carArray[1].SetActive(false);	
			mg_carArray[8].SetActive(false);
			mg_carArray[9].SetActive(false);
		}

		else if (carNumber == 9)
		{
			//enable car 9 from array list and disable other all
			mg_carArray[8].SetActive(true);
			mg_carArray[0].SetActive(false);
			mg_carArray[2].SetActive(false);
			mg_carArray[3].SetActive(false);
			mg_carArray[4].SetActive(false);
			mg_carArray[5].SetActive(false);
			mg_carArray[6].SetActive(false);	
			mg_carArray[7].SetActive(false);
			mg_carArray[1].SetActive(false);	
			mg_carArray[9].SetActive(false);
		}
		
		else if (carNumber == 10)
		{
			//enable car 10 from array list and disable other all
			mg_carArray[9].SetActive(true);
			mg_carArray[0].SetActive(false);
			mg_carArray[2].SetActive(false);
			mg_carArray[3].SetActive(false);
			mg_carArray[4].SetActive(false);
			mg_carArray[5].SetActive(false);
			mg_carArray[6].SetActive(false);	
			mg_carArray[7].SetActive(false);	
			mg_carArray[8].SetActive(false);
			mg_carArray[1].SetActive(false);
		}

		else
		{
			//disable all cars from taking part in display
			mg_carArray[0].SetActive(false);				
			// Any number outside 1 to 10, including the 0 sent by HideCars, hides every car.
			mg_carArray[1].SetActive(false);
			mg_carArray[2].SetActive(false);
			mg_carArray[3].SetActive(false);
			mg_carArray[4].SetActive(false);
			mg_carArray[5].SetActive(false);	
			mg_carArray[6].SetActive(false);	
			mg_carArray[7].SetActive(false);	
			mg_carArray[8].SetActive(false);
			mg_carArray[9].SetActive(false);
		}	

	}
	

	/// <summary>
	/// Also reached through Invoke from ShowCars by its string name.
	/// </summary>
	public void RotateNow ()
	{
		//make car rotate steady on car showcase platform
		mb_carRotate = true;
	}
}
