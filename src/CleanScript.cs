/*
 * Lets the player drag a tool onto one stain object. Dropping it while touching the stain hides
 * the stain, marks the linked injury animation solved, and adds one to the shared task count shown
 * on the score label. While the timer reports it is over, picking up and dragging do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class CleanScript : MonoBehaviour
{
    public GameObject oilFlek;
    public int soundDragTo;
    public PlayAnimations animaceUrazu;
    public GUI_Timer_Script timer;


    private Text score;

	private Vector3 startPos;
	private Vector3 mouseStart;
    private bool pushed = false;
    private bool inContact = false;
    private bool isSolved = false;
	
	void Start ()
	{
		startPos = transform.position;
        // The score label is found by a fixed scene path, so renaming that GUI hierarchy breaks
        // the lookup.
        score = GameObject.Find("Canvas/GUI/GUI_count/variable_text").GetComponent<Text>();
	}
	
	
	void Update ()
	{	
	}

    void OnMouseEnter()
    {
        // The hover sound is suppressed once solved, while the pointer is over a UI element, or
        // after time is up.
        if (!isSolved && !UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject() && !timer.isOver)
        {
            Camera.main.GetComponent<SoundManagerScript>().playNativeSound("mouseOn");
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Contact is matched by object name, not reference, so any collider with the stain's name
        // counts.
        if (other.name == oilFlek.name)
        {
            inContact = true;
            // soundDragTo is an index into the sound manager's list; zero or below plays nothing.
            if (soundDragTo > 0)
            {
                Camera.main.GetComponent<SoundManagerScript>().playSoundFromList(soundDragTo, 0.7f);
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == oilFlek.name)
        {
            inContact = false;
        }
    }


    void OnMouseDrag()
    {
        if (!timer.isOver)
        {
            transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + mouseStart;
        }
    }

    void OnMouseDown()
    {
        if (!timer.isOver)
        {
            pushed = true;
            // The object-to-cursor offset is kept so dragging moves the tool without snapping its
            // centre to the cursor.
            mouseStart = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }

    void OnMouseUp()
    {
        // A drop once time is up just returns the tool, even one picked up before; a solved stain
        // is not counted again.
        if (pushed && inContact && !isSolved && !timer.isOver)
        {
            animaceUrazu.isSolved = true;
            oilFlek.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.position = startPos;
            isSolved = true;

            // DilnaMain resets this counter to 0 of 6 when the room starts, so the label reads
            // e.g. "1/6" after the first stain.
            Settings.Instance.levelTasksSolved += 1;
            score.text = Settings.Instance.levelTasksSolved + "/" + Settings.Instance.levelTasks;
        }
        else
        {
            transform.position = startPos;
            pushed = false;
        }
    }
}
