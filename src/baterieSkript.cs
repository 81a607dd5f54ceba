/*
 * Clicking this object, before the timer runs out and only while its linked hazard is unsolved,
 * marks the hazard solved. It then plays its video with no injury, pauses the timer and counts one
 * more solved task.
 */
using UnityEngine;
using UnityEngine.UI;

public class baterieSkript : MonoBehaviour {
	public PlayAnimations animaceUrazu;
	public PlayVideo mainCamera;
	public string[] videa_names;
	public GUI_Timer_Script timer;
	public GameObject player;
	Text score;
	// Use this for initialization
	void Start () {
		// Cached here because the same path is deactivated on click, and GameObject.Find does not
		// find inactive objects.
		score = GameObject.Find("Canvas/GUI/GUI_count/variable_text").GetComponent<Text>();
	}
	
	void OnMouseDown () {

		if(!timer.isOver && !animaceUrazu.isSolved)
		{
			animaceUrazu.isSolved = true;
			// Clearing uraz makes the end-of-video handler resume play instead of showing the
			// injury dialog.
			mainCamera.uraz = false;
			// The direction is saved so the video's ended callback can restore it.
			mainCamera.smer = player.GetComponent<Animator>().GetInteger("smer");
			GameObject.Find("Canvas/GUI/GUI_count").SetActive(false);
				player.GetComponent<Animator>().SetInteger("smer", 0);
			mainCamera.StartAnimation(videa_names);
			this.gameObject.GetComponent<Animator>().enabled = true;
			timer.pause();
			// Example: with 2 of 6 tasks solved, the text becomes "3/6".
			Settings.Instance.levelTasksSolved++;
			score.text = Settings.Instance.levelTasksSolved + "/" + Settings.Instance.levelTasks;			
		}
		
	}

	void Update () {

	}

	



}
