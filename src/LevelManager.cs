using UnityEngine;

/// <summary>
/// ## LEVEL MANAGER SCRIPT ## -- CLANDESTINE STRIKE PROJECT --
///
/// :: Responsibilities ::
/// - Assign control type based on users selection
/// - Gathers components that cannot be directly assigned in Unity
/// - Controls Retry, Win and Fail events, by bringing on fail and win UI pages when conditions are met
/// </summary>

public class LevelManager : MonoBehaviour {
    #region VARIABLES
    public static LevelManager mscript_levelManager;

    private GameObject mg_tiltControl, mg_steerControl, mg_btnControl;

    [SerializeField]
    private GameObject mg_playerCar, mg_pausePage, mg_playArea;

    private bool mb_failed;
    private bool mb_win;
    [SerializeField]
    public UIparent mscript_levelWinUI; //Contains position script for Levelwin page
    [SerializeField]
    public UIparent mscript_levelFailUI; //Contains position script for Levelfail page

    private Vector3 mv_retryPosi, mv_startPosi;
    private Quaternion mq_retryRot, mq_startRot;

    #region LEVELTYPE
    private string ms_currentLvl;
    private int mi_nextLvl;
    #endregion

    #endregion

    #region INIT
    void OnEnable()
    {
        // Only the first enabled instance becomes the shared reference.
        if (mscript_levelManager == null)
            mscript_levelManager = this;
    }

    void OnDisable()
    {
        // clear static reference

        if (mscript_levelManager != null)
        {
            // The shared reference is cleared whenever this instance is disabled.
            mscript_levelManager = null;
        }
    }

    void Awake()
    {
        // Steering is the scheme on a level load only when no other scheme has been chosen.
        if (!StaticVariables.sv_btnController && !StaticVariables.sv_tiltControl)
            StaticVariables.sv_steeringControl = true;
        // These lookups replace whatever was assigned in the inspector.
        mg_playerCar = GameObject.FindGameObjectWithTag("Player").gameObject;
        // FindGameObjectWithTag only finds active objects, so the pause page must start active.
        // Start hides it afterwards.
        mg_pausePage = GameObject.FindGameObjectWithTag("PausePage").gameObject;
        mg_playArea = GameObject.FindGameObjectWithTag("PlayAreaUI").gameObject;
    }

    void Start()
    {
        //Code cleanup
        mg_pausePage.SetActive(false);

        //Code clean up
        mb_failed = false;
        mb_win = false;

        // Controls must run before ControlAssign. Once ControlAssign deactivates the schemes, the
        // tag lookups can no longer find them.
        Controls();
        ControlAssign();
        SetStartPosition();

        #region Get next LEVEL based on scene
        if (StaticVariables.sv_levelTypeStunt)
        {
            if (StaticVariables.sv_levelName == "StuntScene01")
            {
                ms_currentLvl = "Level1";
            }
            else if (StaticVariables.sv_levelName == "StuntScene02")
            {
                ms_currentLvl = "Level2";
            }
            else if (StaticVariables.sv_levelName == "StuntScene03")
            {
                ms_currentLvl = "Level4";
            }
            else if (StaticVariables.sv_levelName == "StuntScene04")
            {
                ms_currentLvl = "Level6";
            }
            else if (StaticVariables.sv_levelName == "StuntScene05")
            {
                ms_currentLvl = "Level8";
            }
            else if (StaticVariables.sv_levelName == "StuntScene06")
            {
                ms_currentLvl = "Level10";
            }

            // The level label must be "Level" followed only by digits, because the first five
            // characters are cut off and the rest is parsed as an int. For example, "Level4"
            // becomes 4.
            // The next level is the current number plus one. For example, StuntScene03 maps to
            // Level4, so mi_nextLvl is 5.
            mi_nextLvl = int.Parse(ms_currentLvl.Substring(5)) + 1;
        }

        #endregion
    }

    void Update()
    {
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
        // Everything is switched off first, so at most one scheme ends up active.
        mg_tiltControl.SetActive(false);
        mg_steerControl.SetActive(false);
        mg_btnControl.SetActive(false);

        //Set one control scheme active based on user selection
        if (StaticVariables.sv_tiltControl)
        {
            mg_tiltControl.SetActive(true);
            mg_steerControl.SetActive(false);
            mg_btnControl.SetActive(false);
        }

        else if (StaticVariables.sv_steeringControl)
        {
            mg_tiltControl.SetActive(false);
            mg_steerControl.SetActive(true);
            mg_btnControl.SetActive(false);
        }

        else if (StaticVariables.sv_btnController)
        {
            mg_tiltControl.SetActive(false);
            mg_steerControl.SetActive(false);
            mg_btnControl.SetActive(true);
        }

        if (ControlEnabled.mstatic_controls != null)
        {
            // This lets the shared controls script pick up the scheme that was just activated.
            ControlEnabled.mstatic_controls.Controls();
        }
    }

    public void SetStartPosition()
    {
        // The retry point starts at the spawn pose, and SaveLevelPoint moves it at each
        // checkpoint.
        mv_retryPosi = mg_playerCar.transform.position;
        mq_retryRot = mg_playerCar.transform.rotation;

        mv_startPosi = mg_playerCar.transform.position;
        mq_startRot = mg_playerCar.transform.rotation;
    }
    #endregion

    #region LEVEL PLAY CONTROL
    /// <summary>
    /// #### LevelWinPage ####
    /// 
    /// Called from ScoreController when SCORE CONDITION has been met.
    /// First checks if level has not already been won, then calls level WIN
    /// methods.
    /// </summary>
    public void LevelWinPage(bool called)
    {
        // The latch keeps repeated win calls from re-running the unlock, sound, ads and score
        // submission. Passing false runs them without setting the latch.
        if (!mb_win)
        {
            mb_win = called;
            StaticVariables.sv_levelComplete = true;

            mg_playArea.SetActive(false);
            mg_playerCar.rigidbody.velocity = Vector3.zero;

            mscript_levelWinUI.MoveInGUI();

            // Unlocked progress only ever rises here. Winning an earlier stage again leaves a
            // higher saved unlock untouched.
            if (PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels) < mi_nextLvl)
            {
                // This is true only when the current level is 10, which is the StuntScene06
                // mapping.
                if (mi_nextLvl - 1 == 10)
                {
					AchievementHandler.mscript_achievements.CompletedAllLevels();
                }
                PlayerPrefs.SetInt(GameSaveData.prefs_unlockedLevels, mi_nextLvl);
            }

            print("LevelComplete");
            AudioSource.PlayClipAtPoint(SoundsManager._instance._levelWin, Vector3.zero);

			// The method is looked up by name, so this string must match levelCompleteAdd exactly.
			// Invoke runs on scaled time, so the 0.4 second delay stops while timeScale is 0.
			Invoke("levelCompleteAdd", 0.4f);
            IntegerPGS.Instance.SubmitScore((long)PlayerPrefs.GetFloat(GameSaveData.prefs_score));
        }

        //*** Having a popup after a level is completed.
        if (StaticVariables.sv_rateNow)
        {
            RateGame();
        }
    }

    /// <summary>
    /// #### LevelFail Page ####
    /// 
    /// Called from TimerController when TIME CONDITION has been met.
    /// First checks if level has not already been failed, then calls level FAIL
    /// methods.
    /// </summary>
    public void LevelFail(bool called)
    {
        if (!mb_failed)
        {
            mb_failed = called;
            StaticVariables.sv_levelFailed = true;

            mg_playArea.SetActive(false);
            mg_playerCar.rigidbody.velocity = Vector3.zero;

            mscript_levelFailUI.MoveInGUI();

            print("LevelFail");
            AudioSource.PlayClipAtPoint(SoundsManager._instance._levelFail, Vector3.zero);

			// The string must match levelfailAdd exactly.
			Invoke("levelfailAdd", 0.4f);
        }
    }

    void levelCompleteAdd()
    {
        IntegerAdsManager.Instance.ShowPopupAd(GameState.LEVEL_COMPLETE);
        IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
    }
	
    void levelfailAdd()
    {
        IntegerAdsManager.Instance.ShowPopupAd(GameState.LEVEL_FAIL);
        IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
    }
    #endregion

    #region BUTTONS AFTER LEVEL START
    /// <summary>
    /// Called in LevelFail page for a RETRY BUTTON event.
    /// Sets current level STATIC BOOLS back to false.
    /// Moves LevelFail page OFF SCREEN.
    /// Sets the player cars TRANSFORM and RIGIDBODY back to normal.
    /// </summary>
    public void RetryWholeLevel()
    {
        // Retry can be pressed from the pause page, where timeScale is 0, so it is restored here.
        Time.timeScale = 1;
        mg_pausePage.SetActive(false);

        #region Bools Set
        StaticVariables.sv_levelFailed = false;
        StaticVariables.sv_levelComplete = false;

        mb_failed = false;
        mb_win = false;
        #endregion

        #region UI move off screen
        mscript_levelFailUI.MoveOutGUI();
        mscript_levelWinUI.MoveOutGUI();
        #endregion

        #region Player transform and rigidbody reset
        // A whole-level retry returns to the spawn pose, not to the last checkpoint.
        mg_playerCar.transform.position = mv_startPosi;
        mg_playerCar.transform.rotation = mq_startRot;
        mg_playerCar.rigidbody.velocity = Vector3.zero;
        #endregion

        mg_playArea.SetActive(true);
    }

    /// <summary>
    /// Called from paused button event.
    /// FREEZES Game with time scale and places pause page ON SCREEN.
    /// </summary>
    public void PauseGame()
    {
        mg_pausePage.SetActive(true);
        mg_playArea.SetActive(false);
        // A timeScale of 0 freezes physics and any pending ad Invoke until ResumeGame or a retry
        // sets it back to 1.
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Called from paused button event.
    /// UNFREEZES Game with time scale and places pause page OFF SCREEN.
    /// </summary>
    public void ResumeGame()
    {
        Time.timeScale = 1;
        mg_pausePage.SetActive(false);
        mg_playArea.SetActive(true);
    }

    /// <summary>
    /// Called from Paused / Fail / Win button event.
    /// Loads loadinscene to load the base game scene again.
    /// </summary>
    public void BackToGame()
    {
        #region Bools reset to start
        StaticVariables.sv_levelFailed = false;
        StaticVariables.sv_levelComplete = false;

        mb_failed = false;
        mb_win = false;
        #endregion

        // The loading scene reads this value to decide which scene to load next.
        StaticVariables.sv_LoadScene = "Traffic";
        Application.LoadLevel("LoadingScene");
    }
    #endregion

    #region STUNT UPDATE
    /// <summary>
    /// Called in LevelFail page for a RETRY BUTTON event but has transform start points
    /// from a check point gameobject
    /// </summary>
    public void RetryStunt()
    {
        Time.timeScale = 1;
        mg_pausePage.SetActive(false);

        #region Bools Set
        StaticVariables.sv_levelFailed = false;
        StaticVariables.sv_levelComplete = false;

        mb_failed = false;
        mb_win = false;
        #endregion

        #region UI move off screen
        mscript_levelFailUI.MoveOutGUI();
        mscript_levelWinUI.MoveOutGUI();
        #endregion

        #region Player transform and rigidbody reset
        // This uses the pose stored by SaveLevelPoint, or the spawn pose if no checkpoint was
        // reached.
        mg_playerCar.transform.position = mv_retryPosi;
        mg_playerCar.transform.rotation = mq_retryRot;
        mg_playerCar.rigidbody.velocity = Vector3.zero;
        #endregion

        mg_playArea.SetActive(true);
    }

    /// <summary>
    /// Called from TUTORIAL CHECK POINT event.
    /// Computes SAVE POSITION for retry button on LEVEL FAIL event
    /// </summary>
    public void SaveLevelPoint(Transform savePoint)
    {
        mv_retryPosi = savePoint.position;
        mq_retryRot = savePoint.rotation;
    }
    #endregion

    public void RateGame()
    {
        IntegerAdsManager.Instance.ShowRatePopup();
    }
}
