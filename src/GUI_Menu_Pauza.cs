using UnityEngine;
using UnityEngine.UI;

public class Btn_pauza_script : MonoBehaviour {
	public GUI_Menu_Pauza_script menu;
	public GUI_Busy_script busy;

	public void clicked(){
		// Replaces any earlier closed callback, so the button comes back only when this menu
		// closes.
		menu.closed = delegate () {
			gameObject.SetActive(true);
		};

		menu.show();
		gameObject.SetActive(false);
	}
}

public class GUI_LivesBoardScript : MonoBehaviour {
	public GameObject[] zivoty;

	// Use this for initialization
	void Start () {
		zivoty[2].SetActive (true);
	}

	public void setLivesNumber(int lives) {
		// Only the slot whose number equals lives stays active, so lives outside 1 to 3 hide every
		// slot; zivoty needs at least three entries.
		for (int i=1; i < 4; i++) {
			if (i == lives) {
				zivoty[i-1].gameObject.SetActive (true);
			} else {
				zivoty [i-1].gameObject.SetActive (false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

public class GUI_Menu_Pauza_script : MonoBehaviour {
	public delegate void Clbk();
	public Clbk restart;
	public Clbk closed;
	public Clbk quit;

	public Slider music_slider;
	public Slider sound_slider;

	// Use this for initialization
	void Start () {
		set_music_slider ();
		set_sound_slider ();
	}

	void set_music_slider(){
		music_slider.value = Settings.Instance.music_vol;
	}

	void set_sound_slider (){
		sound_slider.value = Settings.Instance.sounds_vol;
	}

	public void soundsSliderValueChange(){
		Settings.Instance.sounds_vol = (int) sound_slider.value;
		Settings.Instance.save ();
	}

	public void musicSliderValueChange(){
		// The slider runs 0 to 100 while AudioSource volume runs 0 to 1, so 75 becomes 0.75.
		Camera.main.GetComponent<AudioSource>().volume = music_slider.value / 100;
		Settings.Instance.music_vol = (int) music_slider.value;
		Settings.Instance.save ();
	}

	public void mouseEnter() {
		Camera.main.GetComponent<SoundManagerScript>().playNativeSound("mouseOn");
	}

	public void show() {
		gameObject.SetActive (true);
		// A timeScale of 0 freezes Time.deltaTime-driven logic, including the timer and the card
		// timeouts, while the menu is open.
		Time.timeScale = 0;
		Camera.main.GetComponent<SoundManagerScript>().playNativeSound("menuPauseOn");
	}

	public void hide() {
		gameObject.SetActive (false);
		Time.timeScale = 1;  
		if (closed != null) {
			closed();
		}
	}

	public void close_clicked() {
		Camera.main.GetComponent<SoundManagerScript>().playNativeSound("menuPauseOff");
		hide ();
	}

	public void restart_clicked() {
		// With no restart callback assigned the menu stays open and timeScale stays at 0.
		if (restart != null) {
			restart();
			hide ();
		}
	}

	public void quit_clicked() {
		if (quit != null) {
			quit();
			hide ();
		}
	}
}
