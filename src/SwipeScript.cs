/*
 * Slides this object sideways under horizontal drags. Touch or mouse movement nudges a target x,
 * which is clamped to the _min to _max range and eased toward every frame.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour
{
	GameObject _target;
	public float _min;
	public float _max;
	Vector3 _targetVal;
	
	void OnEnable ()
	{
		_target = this.gameObject;
		// The target keeps the y and z from enable time; only its x changes afterwards.
		_targetVal = this.transform.position;
        _targetVal.x = _min;
        StaticVariables.forMobile = true;
	}
	
	void Update ()
	{
		if (StaticVariables.forMobile)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began)
				{
				}
				
				if (touch.phase == TouchPhase.Moved)
				{
					_targetVal.x += touch.deltaPosition.x * Time.deltaTime * 5f;
				}
				
				if (touch.phase == TouchPhase.Ended)
				{
				}
			}
		}	
		
		else 
		{
			if (Input.GetMouseButtonDown (0)) {
			}
		
			if(Input.GetMouseButton(0))
			{
				_targetVal.x += Input.GetAxis ("Mouse X") * Time.deltaTime * 2;
			}
		
			if (Input.GetMouseButtonUp (0)) {
			}
		}
		
		_targetVal.x = Mathf.Clamp (_targetVal.x, _min, _max); 
		// Moves a fraction of the remaining gap each frame; at 0.02 s per frame that is 8 percent.
		this.transform.position = Vector3.Lerp (transform.position, _targetVal, Time.deltaTime * 4);
	}
}
