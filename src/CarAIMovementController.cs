using UnityEngine;

/// <summary>
/// Pauses and resumes a traffic car's hoMove/iTween path motion by its distance to the object
/// tagged Player.
/// </summary>
public class CarAIMovementController : MonoBehaviour
{

    public bool _isCollision;

    /// <summary>
    /// Starts true, so the first frames run the near/far checks instead of the resume branch.
    /// </summary>
    private bool _isAnimating = true;
    private bool _isPause = true;
    private float dis;
    private Transform _lookAtTransform;

    // Use this for initialization
    void Start()
    {
        _lookAtTransform = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Once OnCarhit has run, the distance checks stop for this car.
        if (_isCollision)
            return;
        dis = Vector3.Distance(transform.position, _lookAtTransform.position);
        if (!_isAnimating)
        {
            // A car paused for being far resumes once it is within 100 units.
            if (dis < 100)
            {
                _isPause = false;
                resumeMovement();
                _isAnimating = true;
            }
        }
        else
        {
            // if distance between car and player is near then pause it
            if (dis < 10 && !_isPause)
            {
                _isPause = true;
                PauseMovement();
            }
            if (dis > 10 && _isPause)
            {
                _isPause = false;
                resumeMovement();
            }
            //if distance between player and car if far then remove animation path
            if (dis > 100)
            {
                // This runs after the resume above in the same frame, so beyond 100 units the car
                // ends the frame paused.
                PauseMovement();
                _isAnimating = false;
            }
        }

    }

    public void EnableMovement()
    {
        if (GetComponent<hoMove>())
        {
            GetComponent<hoMove>().StartMove();
        }
        if (GetComponent<iTween>())
        {
            GetComponent<iTween>().enabled = true;
        }
    }
    public void DisableMovement()
    {
        if (GetComponent<hoMove>())
        {
            GetComponent<hoMove>().Stop();
        }
        if (GetComponent<iTween>())
        {
            GetComponent<iTween>().enabled = false;
            // Unlike PauseMovement, this removes the iTween component rather than only disabling
            // it.
            Destroy(GetComponent<iTween>());
        }
    }

    public void PauseMovement()
    {
        if (GetComponent<hoMove>())
        {
            GetComponent<hoMove>().Pause();
        }
        if (GetComponent<iTween>())
        {
            GetComponent<iTween>().enabled = false;
        }

    }
    /// <summary>
    /// Only hoMove is resumed; a disabled iTween component stays disabled.
    /// </summary>
    public void resumeMovement()
    {
        if (GetComponent<hoMove>())
        {
            GetComponent<hoMove>().Resume();
        }
    }
    public void OnCarhit()
    {
        _isCollision = true;
        DisableMovement();
    }
    void deleteHumoid()
    {
        Destroy(gameObject);
    }


}
