/*
 * Shows menu and hides this button; menu's closed callback shows the button again.
 */
using UnityEngine;

public class Btn_pauza_script : MonoBehaviour {
	public GUI_Menu_Pauza_script menu;
	public GUI_Busy_script busy;

	public void clicked(){
		menu.closed = delegate () {
			gameObject.SetActive(true);
		};

		menu.show();
		gameObject.SetActive(false);
	}
}
