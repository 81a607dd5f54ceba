/*
 * Pause menu that freezes game time while it is shown. Its sliders apply and save the music and
 * sound volumes. Restart, close and quit are reported through optional callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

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
		// The slider runs from 0 to 100 while AudioSource volume runs from 0 to 1, so 75 becomes
		// 0.75; the stored value is truncated to an int.
		Camera.main.GetComponent<AudioSource>().volume = music_slider.value / 100;
		Settings.Instance.music_vol = (int) music_slider.value;
		Settings.Instance.save ();
	}

	public void mouseEnter() {
		Camera.main.GetComponent<SoundManagerScript>().playNativeSound("mouseOn");
	}

	public void show() {
		gameObject.SetActive (true);
		// A timeScale of 0 stops time-scaled updates, including the level timer's deltaTime; hide
		// sets it back to 1.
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
		// When no restart handler is set, the click does nothing and the menu stays open.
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
