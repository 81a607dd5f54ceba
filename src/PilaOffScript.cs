/*
 * Clicking this object while time remains stops the saw's Animator and marks the linked injury
 * animation solved. Until then, hovering plays a sound.
 */
using UnityEngine;

public class PilaOffScript : MonoBehaviour
{
    public GameObject pila;
    public PlayAnimations animaceUrazu;
    public GUI_Timer_Script timer;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseEnter()
    {
        // The hover sound is suppressed over UI elements, once solved and after time is up.
        if (!animaceUrazu.isSolved && !UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject() && !timer.isOver )
        {
            Camera.main.GetComponent<SoundManagerScript>().playNativeSound("mouseOn");
        }
    }

    void OnMouseDown()
    {
        if (!timer.isOver)
        {
            if (animaceUrazu != null)
            {
                animaceUrazu.isSolved = true;
            }

            // Only the Animator is disabled here; the saw's AudioSource is left as it is.
            pila.GetComponent<Animator>().enabled = false;
        }
    }
}
