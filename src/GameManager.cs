using UnityEngine;

/// <summary>
/// ## GAME MANAGER SCRIPT ##
///
/// :: Responsibilities ::
/// - The driving scenes' counterpart of LevelManager: controls, pause and resume
/// - Keeps the diamond score
/// - Runs the checkpoint levels started from a level activator: checkpoint count, timer, win,
///   fail, retry and back to free driving
/// </summary>
public class GameManager : MonoBehaviour {
	#region VARIABLES
	public static GameManager mstatic_gameManager;

	private GameObject mg_tiltControl, mg_steerControl, mg_btnControl;
	private GameObject mg_playerCar, mg_pausePage, mg_playArea;

	public UIparent mscript_levelWinUI; //Contains position script for Levelwin page
	public UIparent mscript_levelFailUI; //Contains position script for Levelfail page
	public GameObject mg_tutorial;
	public Transform mt_direction; //The arrow that points to the next checkpoint
	public GUIText mtext_timer;
	public float mf_daimondPoints = 1000;

	[HideInInspector]
	public float mf_CheckPoints; //Checkpoints left in the current level
	[HideInInspector]
	public Vector3 mv_retryPosi;

	private GameObject mg_activator, mg_level;
	private Transform mt_checkPoint;
	private float mf_timeLeft;
	private bool mb_timer;
	private bool mb_failed;
	private bool mb_win;
	#endregion

	#region INIT
	void OnEnable()
	{
		if (mstatic_gameManager == null)
			mstatic_gameManager = this;
	}

	void OnDisable()
	{
		if (mstatic_gameManager != null)
			mstatic_gameManager = null;
	}

	void Awake()
	{
		mg_playerCar = GameObject.FindGameObjectWithTag("Player").gameObject;
		// The pause page must start active so it can be found; Start hides it.
		mg_pausePage = GameObject.FindGameObjectWithTag("PausePage").gameObject;
		mg_playArea = GameObject.FindGameObjectWithTag("PlayAreaUI").gameObject;
	}

	void Start()
	{
		mg_pausePage.SetActive(false);

		mb_failed = false;
		mb_win = false;

		Controls();
		ControlAssign();
	}

	void Update()
	{
		// The arrow keeps turning toward the checkpoint while it is still there to pass.
		if (mt_checkPoint != null && mt_checkPoint.gameObject.activeInHierarchy)
			PointDirection(mt_checkPoint);

		if (mb_timer)
		{
			mf_timeLeft -= Time.deltaTime;
			if (mf_timeLeft <= 0)
			{
				mf_timeLeft = 0;
				LevelFail();
			}
			mtext_timer.text = mf_timeLeft.ToString("0");
		}
	}
	#endregion

	#region CONTROLS
	public void Controls()
	{
		mg_btnControl = GameObject.FindGameObjectWithTag("Button");
		mg_tiltControl = GameObject.FindGameObjectWithTag("Tilt");
		mg_steerControl = GameObject.FindGameObjectWithTag("Steer");
	}

	public void ControlAssign()
	{
		mg_tiltControl.SetActive(StaticVariables.sv_tiltControl);
		mg_steerControl.SetActive(!StaticVariables.sv_tiltControl && StaticVariables.sv_steeringControl);
		mg_btnControl.SetActive(!StaticVariables.sv_tiltControl && !StaticVariables.sv_steeringControl && StaticVariables.sv_btnController);

		if (ControlEnabled.mstatic_controls != null)
			ControlEnabled.mstatic_controls.Controls();
	}

	public void PauseGame()
	{
		mg_pausePage.SetActive(true);
		mg_playArea.SetActive(false);
		Time.timeScale = 0f;
	}

	public void ResumeGame()
	{
		Time.timeScale = 1;
		mg_pausePage.SetActive(false);
		mg_playArea.SetActive(true);
	}

	public void RemoveTutorial()
	{
		mg_tutorial.SetActive(false);
	}
	#endregion

	#region SCORE
	public void DaimondScore()
	{
		float score = PlayerPrefs.GetFloat(GameSaveData.prefs_score) + mf_daimondPoints;
		PlayerPrefs.SetFloat(GameSaveData.prefs_score, score);
		AchievementHandler.mscript_achievements.DaimondAchievements(score);
	}
	#endregion

	#region CHECKPOINT LEVELS
	/// <summary>
	/// Remembers the level being played: its activator, whose name carries the level number
	/// ("CheckPointLvl3_Activator"), and its level object, with all its checkpoints back to pass.
	/// </summary>
	public void LevelInfo(GameObject _activator, GameObject _level)
	{
		mg_activator = _activator;
		mg_level = _level;
		StaticVariables.sv_levelFailed = false;
		StaticVariables.sv_levelComplete = false;
		mb_failed = false;
		mb_win = false;

		foreach (CheckPointDetector point in mg_level.GetComponentsInChildren<CheckPointDetector>(true))
			point.gameObject.SetActive(true);
	}

	private int LevelNumber()
	{
		string name = mg_activator.name;
		return int.Parse(name.Substring(13, name.IndexOf('_') - 13));
	}

	public void SetStartPosition(Transform _startPosi)
	{
		mb_timer = false;
		mg_playerCar.transform.position = _startPosi.position;
		mg_playerCar.transform.rotation = _startPosi.rotation;
		mg_playerCar.rigidbody.velocity = Vector3.zero;
	}

	public void SetTimerInLevel(float _time, Transform _startPosi)
	{
		SetStartPosition(_startPosi);
		mf_timeLeft = _time;
		mb_timer = true;
	}

	public void PointDirection(Transform _checkPoint)
	{
		mt_checkPoint = _checkPoint;
		mt_direction.rotation = Quaternion.LookRotation(_checkPoint.position - mt_direction.position);
	}

	/// <summary>
	/// One checkpoint fewer to pass; with none left the level is won.
	/// </summary>
	public void CheckPointsCount()
	{
		mf_CheckPoints -= 1;
		if (mf_CheckPoints <= 0)
			LevelWin();
	}

	private void LevelWin()
	{
		if (!EndLevel(mscript_levelWinUI, "LevelComplete", SoundsManager._instance._levelWin, GameState.LEVEL_COMPLETE))
			return;
		mb_win = true;
		StaticVariables.sv_levelComplete = true;

		// Unlocked progress only ever rises: the next level opens once this one is won.
		if (PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels) < LevelNumber() + 1)
			PlayerPrefs.SetInt(GameSaveData.prefs_unlockedLevels, LevelNumber() + 1);

		if (StaticVariables.sv_rateNow)
			IntegerAdsManager.Instance.ShowRatePopup();
	}

	private void LevelFail()
	{
		if (EndLevel(mscript_levelFailUI, "LevelFail", SoundsManager._instance._levelFail, GameState.LEVEL_FAIL))
		{
			mb_failed = true;
			StaticVariables.sv_levelFailed = true;
		}
	}

	/// <summary>
	/// Ends the level once: timer and play area off, car stopped, the page in, sound and ads.
	/// </summary>
	private bool EndLevel(UIparent _page, string _message, AudioClip _sound, GameState _state)
	{
		if (mb_win || mb_failed)
			return false;
		mb_timer = false;
		mg_playArea.SetActive(false);
		mg_playerCar.rigidbody.velocity = Vector3.zero;
		_page.MoveInGUI();

		print(_message);
		AudioSource.PlayClipAtPoint(_sound, Vector3.zero);
		IntegerAdsManager.Instance.ShowPopupAd(_state);
		IntegerAdsManager.Instance.ShowAd(_state);
		return true;
	}

	private void LeavePages()
	{
		mscript_levelWinUI.MoveOutGUI();
		mscript_levelFailUI.MoveOutGUI();
		mg_playArea.SetActive(true);
	}

	/// <summary>
	/// Plays the level again: its checkpoints back, their count and timer set again, the car at
	/// the level's retry position.
	/// </summary>
	public void RetryTimer()
	{
		LeavePages();
		LevelInfo(mg_activator, mg_level);
		mg_level.GetComponentsInChildren<SetLevelObjectives>(true)[0].StartCheckPoint();

		mg_playerCar.transform.position = mv_retryPosi;
		mg_playerCar.rigidbody.velocity = Vector3.zero;
	}

	/// <summary>
	/// Leaves the level for free driving.
	/// </summary>
	public void BackToGame()
	{
		LeavePages();
		mb_timer = false;
		mtext_timer.text = "";
		mt_checkPoint = null;
		StaticVariables.sv_levelFailed = false;
		StaticVariables.sv_levelComplete = false;
		mg_level.SetActive(false);
	}
	#endregion
}
