/*
 * Collects each child's MoveUIBase when enabled, then plays all of them forward or in reverse
 * together on request.
 */
using System;
using UnityEngine;

public class UIparent : MonoBehaviour
{
	public MoveUIBase[] _moveGUI;
	
	void Awake ()
	{
	}
	
	void OnEnable ()
	{
		// Sized and indexed by child order, so the children must stay the same after enabling.
		_moveGUI = new MoveUIBase[this.transform.childCount];
		for (int i = 0; i < this.transform.childCount; i++)
		{
			_moveGUI[i] = this.transform.GetChild(i).GetComponent<MoveUIBase>();
			_moveGUI[i].Reverse();
		}
	}
	
	
	void Start ()
	{
	}
	
	public void MoveInGUI ()
	{
		for (int i = 0; i < this.transform.childCount; i++)
		{
			_moveGUI[i].CallStart();
		}
	}
	
	public void MoveOutGUI ()
	{
		for (int i = 0; i < this.transform.childCount; i++)
		{
			_moveGUI[i].Reverse();
		}
	}
}
