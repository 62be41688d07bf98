using UnityEngine;

/// <summary>
/// Holds the game's sound clips for the scripts that play them.
/// </summary>
public class SoundsManager : MonoBehaviour
{
	public static SoundsManager _instance;

	public AudioClip _hitSound;
	public AudioClip _diamond;
	public AudioClip _checkPoint;
	public AudioClip _levelWin;
	public AudioClip _levelFail;
	public AudioClip _afterStart;

	void OnEnable ()
	{
		if (_instance == null)
			_instance = this;
	}

	void OnDisable ()
	{
		if (_instance != null)
			_instance = null;
	}
}
