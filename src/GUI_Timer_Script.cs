/*
 * Counts up to delayInSeconds while filling an Image, then invokes start and sets isOver.
 * button_clicked can trigger the same end early.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_Timer_Script : MonoBehaviour {

	public GameObject FillObject;
	public int delayInSeconds = 30;
	public bool isOver = true;
	public Clbk start;

	public delegate void Clbk();

	private Image fillImage;
	private bool started;
	private bool paused;
	private float timer;

	// Use this for initialization
	void Start () {
		fillImage = FillObject.GetComponent<Image>();
		isOver = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Before the end, the fill is elapsed over delay, so 15 of 30 seconds gives 0.5; at the
		// delay, start is called without a null check.
		if (!started) {
			if (!paused) {
				timer += Time.deltaTime;
			}
			if (timer < delayInSeconds) {
				fillImage.fillAmount = timer / delayInSeconds;
			} else {
				start();
				started = true;
				isOver = true;
			}
		} else {
			if (!paused) {
				fillImage.fillAmount = 1;
			}
		}
	}

	public void pause(){
		paused = true;
	}

	public void resume() {
		paused = false;
	}

	public bool isRunning() {
		return !paused;
	}

	public void button_clicked(){
		if (start != null) {
			start();
			started = true;
			isOver = true;
		}
	}
}
