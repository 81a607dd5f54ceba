/*
 * Sets up the hub scene once in Start. It applies the music volume, keeps the screen awake, hides
 * one button and relabels another, then shows the character shrunk and moved. It points the pause
 * menu's quit and every destination callback of rozcestnik at busy.load_level with a scene name.
 */
using UnityEngine;

public class RozcestnikMain : MonoBehaviour
{

	public GUI_Menu_Pauza_script menu_pauza;
	public GUI_Rozcestnik_Script rozcestnik;
	public GUI_Busy_script busy;
	public UnityEngine.UI.Text buttonExit, buttonReturn;
	public GameObject buttonToHide;

	public GUI_character character;


	// Use this for initialization
	void Start()
	{
		// music_vol is a 0–100 scale; AudioSource volume runs 0 to 1.
		Camera.main.GetComponent<AudioSource>().volume = Settings.Instance.music_vol / 100f;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		buttonToHide.SetActive(false);
		buttonReturn.text = "Zpět na začátek";
        character.gameObject.SetActive(true);
        character.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        // Halves x and keeps 95% of y and all of z, so a character at (4, 2, 0) ends at (2, 1.9,
        // 0).
        character.gameObject.transform.position = new Vector3(character.gameObject.transform.position.x * 0.5f, character.gameObject.transform.position.y * 0.95f, character.gameObject.transform.position.z);

		// Quitting from the pause menu in this scene goes to uvodni_obrazovka, while the snake and
		// garden scenes send their quit back to rozcestnik.
		menu_pauza.quit = () => { busy.load_level("uvodni_obrazovka"); };
		rozcestnik.startZahradka = () => { busy.load_level("zahrada"); };
		rozcestnik.startKuchyne = () => { busy.load_level("kuchyne"); };
		rozcestnik.startDilna = () => { busy.load_level("dilna"); };
		rozcestnik.startChodba = () => { busy.load_level("chodba"); };
		rozcestnik.startPokoj = () => { busy.load_level("detsky_pokoj"); };
		rozcestnik.startUlice = () => { busy.load_level("ulice"); };
		rozcestnik.startHotCold = () => { busy.load_level("kuchyne_minihra"); };
		rozcestnik.startPexeso = () => { busy.load_level("minihra_pexeso"); };
		rozcestnik.startSkorapky = () => { busy.load_level("dilna_minihra"); };
		rozcestnik.startSnake = () => { busy.load_level("snake"); };
		rozcestnik.startOstreTupe = () => { busy.load_level("minihra_ostre-tupe"); };
		rozcestnik.startPong = () => { busy.load_level("minihra_pong"); };

		

	}

	// Update is called once per frame
	void Update()
	{

	}
}
