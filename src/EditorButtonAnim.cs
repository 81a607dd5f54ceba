/*
 * Gives a button a pressed look by shifting obj while it is held, restoring it on release or exit.
 */
using UnityEngine;

public class EditorButtonAnim : MonoBehaviour {
    public GameObject obj;
    public bool clickSound;
	void Start () {
        orig_pos = obj.transform.position;
	}

    public void mouse_down() {
        if(clickSound)
        Camera.main.GetComponent<SoundManagerScript>().playNativeSound("click");
        // A two-argument Vector3 sets z to 0, so (10, 5, 3) becomes (8, 3.7, 0).
        obj.transform.position = new Vector3(orig_pos.x + offset_x, orig_pos.y + offset_y);
    }

    Vector3 orig_pos;
    public float offset_x = -2f, offset_y = -1.3f;

    public void mouse_up() {
        obj.transform.position = orig_pos;
    }

    public void mouse_enter() {

        Camera.main.GetComponent<SoundManagerScript>().playNativeSound("mouseDown");

    }

    public void mouse_leave() {
        obj.transform.position = orig_pos;
    }
}
