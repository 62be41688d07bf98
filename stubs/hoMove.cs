// Stand-in for the waypoint-movement asset: moves its object along looping waypoints at a speed,
// facing where it goes, from Start on; StartMove, Pause, Resume and Stop.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Vector3[] waypoints = new Vector3[0];
	public float speed = 5;
	int mi_next;
	bool mb_moving, mb_paused;

	public bool moving { get { return mb_moving && !mb_paused; } }

	void Start() { StartMove(); }

	public void StartMove() { mi_next = 0; mb_moving = true; mb_paused = false; }
	public void Pause() { mb_paused = true; }
	public void Resume() { mb_paused = false; }
	public void Stop() { mb_moving = false; }

	void Update()
	{
		if (!moving || waypoints.Length == 0) return;
		Vector3 to = waypoints[mi_next] - transform.position;
		float step = speed * Time.deltaTime;
		if (to.magnitude <= step)
		{
			transform.position = waypoints[mi_next];
			mi_next = (mi_next + 1) % waypoints.Length;
			return;
		}
		transform.rotation = Quaternion.LookRotation(to);
		transform.position += to.normalized * step;
	}
}
