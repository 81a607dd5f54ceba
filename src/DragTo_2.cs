/*
 * Drag-and-drop variant in which a successful drop on cilovaPozice consumes the dragged object. It
 * may start the target's Animator, sets object_2's visibility and can hide the target, then
 * destroys itself and raises the solved-task counter. As in DragScript, contact is tracked by name
 * in the trigger callbacks and the drag offset is recorded on press.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragTo_2 : MonoBehaviour {
	public GameObject cilovaPozice;
	public GameObject object_2;
	public PlayAnimations animaceUrazu;

	public GUI_Timer_Script timer;

	public int soundClick;
	public int soundDragTo;
	public int soundMouseUp;

	public bool animate;
	public bool showObject;
	public bool hideCilovaPozice;

	private Text score;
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
		if (other.name == cilovaPozice.name) {
			inContact = false;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.name == cilovaPozice.name) {
			Camera.main.GetComponent<SoundManagerScript>().playSoundFromList(soundDragTo, 0.75f);
			inContact = true;
			Camera.main.GetComponent<SoundManagerScript>().playNativeSound("dragTo");
		}
	}
	
	void OnMouseDrag(){
		// Dragging here is not gated on pushed, so the object follows the pointer whenever the
		// timer is still running.
		if (!timer.isOver) {
			transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + mouseStart;
		}
	}
	
	void OnMouseDown(){
		if (!timer.isOver) {
			Camera.main.GetComponent<SoundManagerScript>().playSoundFromList(soundClick, 0.75f);
			pushed = true;
			mouseStart = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
	}
	
	void OnMouseUp () {
		// The sorting order is reset to 0 on every release, whether or not the drop succeeds.
		gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
		if (pushed && inContact && !timer.isOver) {
			Camera.main.GetComponent<SoundManagerScript>().playSoundFromList(soundMouseUp, 0.75f);
			if (animate) {
				cilovaPozice.GetComponent<Animator>().enabled = true;
			}
			// object_2 is assigned on every successful drop, so when showObject is false it is
			// actively hidden.
			object_2.GetComponent<SpriteRenderer>().enabled = showObject;
			if (hideCilovaPozice) {
				// Inside this branch hideCilovaPozice is true, so the target's renderer is always
				// disabled here.
				cilovaPozice.GetComponent<SpriteRenderer>().enabled = !hideCilovaPozice;
			}
			animaceUrazu.isSolved = true;
			// Destroy takes effect after the current frame, so the lines below still run and
			// update the counter.
			Destroy (this.gameObject);
			isSolved = true;
			Settings.Instance.levelTasksSolved += 1;
			score.text = Settings.Instance.levelTasksSolved + "/" + Settings.Instance.levelTasks;
		} else {
			// A failed drop snaps back without a sound and without checking isSolved.
			transform.position = startPos;
			pushed = false;
		}
	}
}
