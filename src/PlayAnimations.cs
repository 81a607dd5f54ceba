/*
 * When something enters this trigger and isSolved is false, starts the injury video sequence. It
 * hands PlayVideo the injury flag and the player's current direction, then stops the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayAnimations : MonoBehaviour {
	public PlayVideo mainCamera;
	public string[] videa_names;
	public bool isSolved;
	public GameObject player;
	public string urazMessage;
	public string urazMessage_red;
	public bool urazBox = true;

	// Use this for initialization
	void Start () {

	}
	
	void OnTriggerEnter2D(Collider2D other) {
		
		if(!isSolved){	
			mainCamera.uraz = urazBox;
			mainCamera.smer = player.GetComponent<Animator>().GetInteger("smer");
			// Setting smer to 0 stops the player while the video plays. The saved value lets the
			// end-of-video handler restore the direction.
			player.GetComponent<Animator>().SetInteger("smer", 0);
			mainCamera.StartAnimation(videa_names);
			// The messages are stored in Settings so the end-of-video dialog can show them.
			Settings.Instance.urazMessage = urazMessage;
			Settings.Instance.urazMessage_red = urazMessage_red;
		}
	}
	
	void OnMouseEnter () {
	}

	void Update () {
		
	}

}
