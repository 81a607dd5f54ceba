/*
 * Lets the player drag a sprite onto the object named by dragTo and, when it is released while
 * overlapping that object, counts one level task as solved. OnMouseDown arms the drag and records
 * the offset from the pointer, and OnMouseDrag follows the pointer with that offset. The 2D
 * trigger callbacks track contact with the target by name. OnMouseUp either completes the task or
 * sends the sprite back to its start. After the timer reports isOver, no handler here reacts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragScript : MonoBehaviour {
	public GameObject dragTo;

	public bool newObject;
	public bool showThisObject;
	public bool hideObject2;
	public bool playVideo;
	public string[] videos;
	
	public PlayAnimations animaceUrazu;
	public GUI_Timer_Script timer;

	public int soundClick;
	public int soundDragTo;
	public int soundMouseUp;

	private Text score;
	/// <summary>
	/// Captured in Start; a release away from the target returns the sprite to this position.
	/// </summary>
	private Vector3 startPos;
	private Vector3 mouseStart;
	private bool pushed = false;
	private bool inContact;
	private bool isSolved = false;
	
	// Use this for initialization
	void Start () {
		startPos = transform.position;
		score = GameObject.Find ("Canvas/GUI/GUI_count/variable_text").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseEnter(){
		if (!isSolved && !EventSystem.current.IsPointerOverGameObject() && !timer.isOver) {
			Camera.main.GetComponent<SoundManagerScript>().playNativeSound("mouseOn");
		}
	}

	void OnTriggerExit2D(Collider2D other){
		// Matching is by name, so any collider with the target's name counts as contact.
		if (other.name == dragTo.name) {
		inContact = false;
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.name == dragTo.name) {
			Camera.main.GetComponent<SoundManagerScript>().playSoundFromList(soundDragTo, 0.75f);
			inContact = true;
			Camera.main.GetComponent<SoundManagerScript>().playNativeSound("dragTo");
		}
	}

	void OnMouseDrag(){
		if (!timer.isOver && pushed) {
			// Adding the offset stored on press keeps the grab point under the pointer: an object
			// at (2,1) grabbed at (1.5,1) has offset (0.5,0), so it moves to (3.5,1) when the
			// pointer reaches (3,1).
			transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + mouseStart;
		}
	}

	void OnMouseDown(){
		if (!timer.isOver && !isSolved) {
			Camera.main.GetComponent<SoundManagerScript>().playSoundFromList(soundClick, 0.75f);
			pushed = true;
			mouseStart = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
	}

	void OnMouseUp () {
		if (pushed && inContact && !timer.isOver) {
			Camera.main.GetComponent<SoundManagerScript>().playSoundFromList(soundMouseUp, 0.75f);
			// With newObject set, this sprite is hidden and the target's sprite is shown, instead
			// of this object snapping onto the target.
			if (newObject) {
				animaceUrazu.isSolved = true;
				gameObject.GetComponent<SpriteRenderer>().enabled = false;
				dragTo.gameObject.GetComponent<SpriteRenderer>().enabled = true;
			} else {
				animaceUrazu.isSolved = true;
				transform.position = dragTo.transform.position;
				if (!showThisObject) {
					gameObject.GetComponent<SpriteRenderer>().enabled = false;
				}
			}

			if (hideObject2) {
				dragTo.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			}
			
			// Video playback pauses the timer and hides the task counter before starting the
			// clips.
			if (playVideo) {
				timer.pause ();
				GameObject.Find ("Canvas/GUI/GUI_count").SetActive(false);
				PlayVideo v = Camera.main.GetComponent<PlayVideo>();
				v.uraz = false;
				v.StartAnimation(videos);
			}

			isSolved = true;
			pushed = false;
			// The counter text is rebuilt as solved/total, so 3 solved of 5 shows "3/5".
			Settings.Instance.levelTasksSolved += 1;
			score.text = Settings.Instance.levelTasksSolved + "/" + Settings.Instance.levelTasks;
		} else {
			// A solved object stays where it was placed; only an unsolved one snaps back and plays
			// sound 0.
			if (!isSolved) {
				transform.position = startPos;
				Camera.main.GetComponent<SoundManagerScript>().playSoundFromList (0, 0.75f);
				pushed = false;
			}
		}
	}
}
