/*
 * Makes a sprite a one-time clickable task. Hovering plays a cue. The first valid click applies
 * the chosen sprite, animation and audio changes to itself and object2, can pause the timer and
 * start a video, then adds to the shared solved count in Settings and refreshes the score text.
 * Clicks are ignored once the timer is over, while the pointer is over UI, or after the task is
 * solved.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClickScript : MonoBehaviour
{
    public GameObject object2;
    public bool newObject;
    public bool hideObject1;
    public bool hideObject2;
    public bool stopAnimation;
    public bool muteObject2;

    public bool playVideo;
    public int sound;
    public PlayAnimations animaceUrazu;
    public GUI_Timer_Script timer;
    public string[] videos;

    private Text score = null;
    private bool isSolved = false;

    private void Start()
    {
        // OnMouseDown writes to this label, so the object at this scene path must exist at start.
        score = GameObject.Find("Canvas/GUI/GUI_count/variable_text").GetComponent<Text>();
    }

    private void Update()
    {

    }

    private void OnMouseEnter()
    {
        if ( !isSolved && !EventSystem.current.IsPointerOverGameObject() && !timer.isOver)
        {
            Camera.main.GetComponent<SoundManagerScript>().playNativeSound("mouseOn");
        }
    }

    void OnMouseDown()
    {
        if ( !timer.isOver && !isSolved && !EventSystem.current.IsPointerOverGameObject() )
        {
            animaceUrazu.isSolved = true;
            if (newObject)
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = false;
                object2.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            }
            // This runs after the newObject swap, so with both flags set object2 ends up hidden.
            if(hideObject2)
            {
                object2.GetComponent<SpriteRenderer>().enabled = false;
            }
            if(hideObject1)
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
            if (stopAnimation)
            {
                object2.GetComponent<Animator>().Stop();
            }
            if(muteObject2)
            {
                object2.GetComponent<AudioSource>().enabled = false;
            }

            if(playVideo)
            {
                timer.pause();
                GameObject.Find("Canvas/GUI/GUI_count").SetActive(false);
                PlayVideo vid = Camera.main.GetComponent<PlayVideo>();
                vid.uraz = false;
                vid.StartAnimation(videos);
            }

            // A value of 0 or below plays no sound.
            if (sound > 0)
            {
                Camera.main.GetComponent<SoundManagerScript>().playSoundFromList(sound, 0.8f);
            }

            // Blocks further counting. For example, with levelTasks at 3 and 0 solved, the first
            // click shows "1/3".
            isSolved = true;
            Settings.Instance.levelTasksSolved++;
            score.text = Settings.Instance.levelTasksSolved + "/" + Settings.Instance.levelTasks;
        }
    }
}
