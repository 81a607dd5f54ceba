/*
 * Gives a UI button a pressed look by nudging its label by a fixed offset while the pointer is
 * down and putting it back on release or exit. Sounds go through the main camera's sound manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonAnim : MonoBehaviour
{
    public float offset_x = -2.0f, offset_y = -1.3f;
    public Text label;
    public bool clickSound = false;

    private Vector3 orig_pos;

    void Start()
    {
        // The resting position is captured once; mouse_up and mouse_leave restore it, so moving
        // the label after Start gets undone.
        orig_pos = label.rectTransform.localPosition;
    }

    public void mouse_down()
    {
        if (clickSound)
        {
            Camera.main.GetComponent<SoundManagerScript>().playNativeSound("click");
        }
        label.rectTransform.localPosition = new Vector3(orig_pos.x + offset_x, orig_pos.y + offset_y);
    }

    public void mouse_up()
    {
        label.rectTransform.localPosition = orig_pos;
    }

    public void mouse_enter()
    {
        // The hover sound plays regardless of clickSound.
        Camera.main.GetComponent<SoundManagerScript>().playNativeSound("mouseDown");
    }

    public void mouse_leave()
    {
        label.rectTransform.localPosition = orig_pos;
    }
}
