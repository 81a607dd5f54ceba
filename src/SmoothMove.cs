using UnityEngine;

/// <summary>
/// Moves its object from where it stands to a target over a given time of game time, then stays.
/// </summary>
public class SmoothMove : MonoBehaviour {
	private Vector3 from, to;
	private float time, timer;
	private bool moving = false;

	public void moveTo(Vector3 target, float time) {
		from = transform.position;
		to = target;
		this.time = time;
		timer = 0;
		moving = true;
	}

	void Update () {
		if (moving) {
			timer += Time.deltaTime;
			transform.position = Vector3.Lerp(from, to, timer / time);
			moving = timer < time;
		}
	}
}
