/*
 * Avatar button that rebuilds the saved character from Settings, using either the girl or the boy
 * set of indices. Clicking it pauses the timer, hides the button and shows a confirmation dialog.
 * The dialog's close handler loads the editor scene, and its second button restores play. The
 * mouse handlers give press feedback by shifting the button by a fixed offset and then restoring
 * its position.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_character : MonoBehaviour {
	public GameObject xicht;
	public GameObject vlasy;
	public GameObject oci;
	public GameObject triko;
	public GameObject kalhoty;
	public GameObject boticky;

	public Sprite[] b_body;
	public Sprite[] g_body;
	public GUI_Default_Dialog_Box_Script dialog;
	public GUI_Busy_script busy;
	public GUI_Timer_Script timer;
	public bool clickSound;
	public float offset_x;
	public float offset_y;

	private Vector3 orig_pos;

	// Use this for initialization
	void Start () {
		// Stored before any press so that mouse_up and mouse_leave can return the button to it.
		orig_pos = gameObject.transform.localPosition;
		if (Settings.Instance.isGirl) {
			// The body sprite is chosen by the face index, so b_body and g_body need an entry for
			// every face index.
			gameObject.GetComponent<Image>().sprite = g_body[Settings.Instance.g_xicht];
			xicht.GetComponent<characterObjectScript>().setSprite(Settings.Instance.g_xicht);
			vlasy.GetComponent<characterObjectScript>().setSprite(Settings.Instance.g_vlasy);
			oci.GetComponent<characterObjectScript>().setSprite(Settings.Instance.g_oci);
			triko.GetComponent<characterObjectScript>().setSprite(Settings.Instance.g_triko);
			kalhoty.GetComponent<characterObjectScript>().setSprite(Settings.Instance.g_kalhoty);
			boticky.GetComponent<characterObjectScript>().setSprite(Settings.Instance.g_boticky);
		} else {
			gameObject.GetComponent<Image>().sprite = b_body[Settings.Instance.b_xicht];
			xicht.GetComponent<characterObjectScript>().setSprite(Settings.Instance.b_xicht);
			vlasy.GetComponent<characterObjectScript>().setSprite(Settings.Instance.b_vlasy);
			oci.GetComponent<characterObjectScript>().setSprite(Settings.Instance.b_oci);
			triko.GetComponent<characterObjectScript>().setSprite(Settings.Instance.b_triko);
			kalhoty.GetComponent<characterObjectScript>().setSprite(Settings.Instance.b_kalhoty);
			boticky.GetComponent<characterObjectScript>().setSprite(Settings.Instance.b_boticky);
		}
	}

	public void onCharacterClick() {
		timer.pause();
		gameObject.SetActive (false);
		dialog.title = "Přejít do editoru postavičky?";
		dialog.setTitleFontSize(61);
		dialog.content_b = "Opravdu chceš přejít do editoru postavičky?";
		dialog.btn_text = "Ano";
		dialog.btn_text2 = "Ne, chci hrát";
		dialog.show ();
		// The handlers are assigned after show, so they only have to be in place before the dialog
		// invokes them.
		dialog.closed = delegate() {
			busy.load_level("editor");
		};

		// Declining undoes the pause and hide done at the start of this method.
		dialog.button2action = delegate() {
			dialog.hide();
			gameObject.SetActive(true);
			timer.resume();
		};
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void mouse_down(){
		if (clickSound) {
			Camera.main.GetComponent<SoundManagerScript>().playNativeSound("click");
		}
		// With an origin of (100, 50) and offsets (2, -3), the button moves to (102, 47); z
		// becomes 0.
		gameObject.transform.localPosition = new Vector3(orig_pos.x + offset_x, orig_pos.y + offset_y);
	}

	public void mouse_up(){
		gameObject.transform.localPosition = orig_pos;
	}

	public void mouse_enter(){
		Camera.main.GetComponent<SoundManagerScript>().playNativeSound("mouseDown");
	}

	public void mouse_leave(){
		// Leaving during a press also undoes the offset, so the button does not stay pushed.
		gameObject.transform.localPosition = orig_pos;
	}
}
