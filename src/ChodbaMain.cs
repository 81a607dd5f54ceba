/*
 * Sets up the "chodba" level in Start by assigning callback delegates to the pause menu, the
 * dialogs, the timer, the end trigger and the video player, and then either shows the instruction
 * dialog or goes straight to the menu and timer. From then on, control moves through those
 * callbacks. Closing the instructions shows the timer and a "0/6" score, and the timer callback
 * enables the player. Each video's end either resumes play or offers a restart, and the end
 * trigger opens the finish dialog. The static Show_instructions flag carries state across scene
 * loads, and scenes are left by passing a name to busy.load_level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChodbaMain : MonoBehaviour {

	public GUI_Menu_Pauza_script menu_pauza;
	public GUI_Default_Dialog_Box_Script startDialog;

	public GUI_Timer_Script timer;
	public GUI_character character;

	public GUI_Default_Dialog_Box_Script restartDialog;
	public GUI_Default_Dialog_Box_Script finishDialog;
	public GUI_Default_Dialog_Box_Script firstFinishDialog;

	public Btn_pauza_script menuButton;

	public stopScript konec;
	public GameObject player;

	public PlayVideo prehravac;

	public GameObject scoreBoard;
	public Text score;

	/// <summary>
	/// Static, so it keeps its value when the scene is reloaded; hrat_znovu clears it before
	/// reloading and Start sets it back to true.
	/// </summary>
	public static bool Show_instructions = true;
	public GUI_Busy_script busy;
	GameObject gui;

	// Use this for initialization
	void Start () {

		// The stored volume is on a 0–100 scale, so a setting of 80 becomes 0.8.
		Camera.main.GetComponent<AudioSource> ().volume = Settings.Instance.music_vol/100f;

		//nenech pozastavit obrazovku
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		//gui pro vypinani 3d modelu videa
		gui = GameObject.Find ("Canvas/GUI");

		menu_pauza.restart	= new GUI_Menu_Pauza_script.Clbk (delegate {
			hrat_znovu ();
		});

		menu_pauza.quit		= new GUI_Menu_Pauza_script.Clbk (delegate {
			busy.load_level("rozcestnik");

            Show_instructions = true;
		});

		//vypnuti upozorneni
		startDialog.closed = new GUI_Default_Dialog_Box_Script.Clbk (delegate {
			//zobraz menu
			menuButton.gameObject.SetActive (true);
			timer.gameObject.SetActive (true);
			character.gameObject.SetActive (true);

            // Each fresh start resets the solved count, so the score text below reads "0/6".
            Settings.Instance.levelTasksSolved = 0;
            Settings.Instance.levelTasks = 6;

			scoreBoard.SetActive (true);
			score.text = Settings.Instance.levelTasksSolved + "/" + Settings.Instance.levelTasks;
		});

        //znovu hrat
		restartDialog.closed = new GUI_Default_Dialog_Box_Script.Clbk (delegate {
			hrat_znovu();
		});


		//konec
		konec.end = new stopScript.Clbk(delegate() {
			//skryj menu
			menuButton.gameObject.SetActive(false);

			//prekopej okno
			finishDialog.title = "Úspěch!";
			finishDialog.btn_text = "Návrat";
			finishDialog.btn_text2 = "Další místnost";
			finishDialog.content_b = "Sláva, Hugo šťastně prošel celou chodbou až do dětského pokoje.";

			// The close and second-button handlers are assigned only here, inside the end
			// callback, and are replaced on each end event.
			finishDialog.gameObject.SetActive(true);

			//pri zavreni presun se na mapu
			finishDialog.closed = new GUI_Default_Dialog_Box_Script.Clbk(delegate() {
				// levelProgres below 5 means the unlock has not happened yet. unlockMinigame
				// stores 5 and saves, so later finishes take the else branch. For example, 4 shows
				// the unlock dialog and 5 loads the map directly.
				if(Settings.Instance.levelProgres < 5){
					unlockMinigame("rozcestnik");
				}
				else{
					busy.load_level("rozcestnik");
					Show_instructions = true;
				}
				
			});
			//tl. pro dalsi level -> presun dal
			finishDialog.button2action = new GUI_Default_Dialog_Box_Script.Clbk(delegate(){
				// The same progress check as the close handler, but the unlock dialog then
				// continues to "detsky_pokoj".
				if(Settings.Instance.levelProgres < 5){
					unlockMinigame("detsky_pokoj");
				}
				else{
					busy.load_level("detsky_pokoj");
					Show_instructions = true;
				}
			});
			
		});

		//navrat
		restartDialog.button2action  = new GUI_Default_Dialog_Box_Script.Clbk (delegate {
			busy.load_level("rozcestnik");
			Show_instructions = true;
		});

		//spusteni casovace
		timer.start = new GUI_Timer_Script.Clbk (delegate {
			//povol pohyb postavicky
			player.SetActive(true);
			
			//schovej casovac
			timer.gameObject.SetActive(false);
			// The character stays hidden from here on; the scoreboard comes back after each video
			// that is not an injury.
			character.gameObject.SetActive(false);
			scoreBoard.SetActive(false);
		});

		//spusteni prehravace
		prehravac.started = new PlayVideo.Clbk (delegate {
			//skryj menu
			menuButton.gameObject.SetActive(false);

			//vypni 3d model
			if(Application.isMobilePlatform)
				gui.GetComponent<Image>().enabled = true;
		});

		//pri zavreni prehravace
		prehravac.ended = new PlayVideo.Clbk (delegate {
			//pokud se melo hrat znovu
			if(prehravac.uraz){
				//ukaz dialog
				restartDialog.title = "Úraz";
				restartDialog.btn_text = "Zkusit znovu";
				restartDialog.btn_text2 = "Ukončit";
				restartDialog.content_b = Settings.Instance.urazMessage;
				// The red text is copied only when it is longer than one character; otherwise
				// content_r keeps its earlier value.
				if(Settings.Instance.urazMessage_red.Length > 1)
					restartDialog.content_r = Settings.Instance.urazMessage_red;

				restartDialog.gameObject.SetActive(true);
			}
			else{
				//spravne odpovedel
				timer.resume();
				
				// Passes the video's smer value to the Animator's "smer" integer parameter.
				player.GetComponent<Animator>().SetInteger("smer", prehravac.smer);
				
				//zobraz menu
				menuButton.gameObject.SetActive(true);
				
				scoreBoard.SetActive(true);
			}
			
			//turn on 3d model
			if(Application.isMobilePlatform)
				gui.GetComponent<Image>().enabled = false;
		});
		

		//pokud se maji zobrazit instrukce, zobraz je
		if (Show_instructions) {
			startDialog.title = "Instrukce";
			startDialog.btn_text = "Rozumím";
			startDialog.content_b = "I na chodbě v domě číhají na Huga různá nebezpečí, proto je rychle odstraň.";
			
			startDialog.gameObject.SetActive (true);
        }
        else //else - nezobrazuj je - zobraz menu a start casovace
        {
            // Set back to true at once, so the skip covers only this load; each restart through
            // hrat_znovu clears it again.
            Show_instructions = true;
            //zobraz menu
            timer.gameObject.SetActive(true);
            character.gameObject.SetActive(true);
            menuButton.gameObject.SetActive(true);

            Settings.Instance.levelTasksSolved = 0;
            Settings.Instance.levelTasks = 6;

            scoreBoard.SetActive(true);
            score.text = Settings.Instance.levelTasksSolved + "/" + Settings.Instance.levelTasks;
        }

	}

	/// <summary>
	/// Runs only on a finish while levelProgres is below 5. Its main button loads "minihra_pexeso",
	/// and its second button loads the scene named by _continue.
	/// </summary>
	public void unlockMinigame(string _continue){
		Settings.Instance.levelProgres = 5;
		Settings.Instance.save ();
		
		firstFinishDialog.title = "Blahopřeji!";
		firstFinishDialog.btn_text = "Hrát minihru";
		firstFinishDialog.btn_text2 = "Pokračovat";
		firstFinishDialog.content_b = "Odemkla se Ti nová minihra\nPexeso.";
		
		firstFinishDialog.gameObject.SetActive(true);
		
		//tl. hrat - presun se
		firstFinishDialog.closed = new GUI_Default_Dialog_Box_Script.Clbk(delegate(){
			busy.load_level("minihra_pexeso");
			Show_instructions = true;
		});
		//tl. pokracovat
		firstFinishDialog.button2action = new GUI_Default_Dialog_Box_Script.Clbk (delegate {
			busy.load_level(_continue);
			Show_instructions = true;
		});
	}

	/// <summary>
	/// Because the flag is false, the reloaded scene's Start skips the instructions and shows the
	/// timer and menu at once.
	/// </summary>
	public void hrat_znovu(){
        Show_instructions = false;
		busy.load_level("chodba");
		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
