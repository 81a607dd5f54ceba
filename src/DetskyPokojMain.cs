/*
 * Sets up the "detsky_pokoj" level in Start by wiring delegates into the pause menu, dialogs,
 * timer, end trigger and video player, then showing either the instruction dialog or the menu and
 * timer directly. Closing the instructions resets the score to "0/6" and shows the timer. The
 * timer callback enables the player, and each video's end resumes play or offers a restart.
 * Finishing leads to the map or to "ulice", with a one-time minigame unlock while levelProgres is
 * below 6. The static Show_instructions flag lets a restart skip the instructions on the next
 * load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DetskyPokojMain : MonoBehaviour {
	
	public GUI_Menu_Pauza_script menu_pauza;
	public GUI_Default_Dialog_Box_Script startDialog;
	
	public GUI_Timer_Script timer ;
	public GUI_character character;
	
	public GUI_Default_Dialog_Box_Script restartDialog	;
	public GUI_Default_Dialog_Box_Script finishDialog	;
	public GUI_Default_Dialog_Box_Script firstFinishDialog;
	
	public Btn_pauza_script menuButton;
	
	public stopScript konec;
	public GameObject player;
	
	public PlayVideo prehravac;
	
	public GameObject scoreBoard;
	public Text score;

    /// <summary>
    /// Static, so it survives the reload done by hrat_znovu, which sets it false; Start sets it
    /// true again after using it.
    /// </summary>
    public static bool Show_instructions = true;
	public GUI_Busy_script busy;
	GameObject gui;

    // Use this for initialization
    void Start() {

        // A music_vol of 50 on the 0–100 scale gives a volume of 0.5.
        Camera.main.GetComponent<AudioSource>().volume = Settings.Instance.music_vol/100f;
		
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
			
			// The solved count restarts at zero for every load, and the total is fixed at 6,
			// giving "0/6".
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
			finishDialog.content_b = "Perfektní, v uklizeném dětském pokoji si Hugo může bezpečně hrát.";
			
			// The dialog's handlers are set only inside this end callback and are overwritten each
			// time it fires.
			finishDialog.gameObject.SetActive(true);

			//pri zavreni presun se na mapu
			finishDialog.closed = new GUI_Default_Dialog_Box_Script.Clbk(delegate() {
				// Below 6, unlockMinigame stores 6 and saves, so the unlock dialog appears once. A
				// value of 5 shows it, while 6 or more loads "rozcestnik" directly.
				if(Settings.Instance.levelProgres < 6){
					unlockMinigame("rozcestnik");
				}
				else{
					busy.load_level("rozcestnik");
					Show_instructions = true;
				}
				
			});
			//tl. pro dalsi level -> presun dal
			finishDialog.button2action = new GUI_Default_Dialog_Box_Script.Clbk(delegate(){
				// The same check as the close handler, but the continue target is "ulice".
				if(Settings.Instance.levelProgres < 6){
					unlockMinigame("ulice");
				}
				else{
					busy.load_level("ulice");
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
			// The character is not shown again after this; the scoreboard reappears after each
			// video that ends without an injury.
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
				// content_r is overwritten only when the red message is longer than one character;
				// otherwise it keeps its previous text.
				if(Settings.Instance.urazMessage_red.Length > 1)
					restartDialog.content_r = Settings.Instance.urazMessage_red;
				
				restartDialog.gameObject.SetActive(true);
			}
			else{
				//spravne odpovedel
				timer.resume();
				
				// Sets the Animator's "smer" integer parameter from the value the video player
				// holds.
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
			startDialog.content_b = "Budeš se tomu divit, ale i v dětském pokoji nemusí být Hugo v bezpečí, tak pokoj raději zkontroluj.";
			
			startDialog.gameObject.SetActive (true);
		}
		else //else - nezobrazuj je - zobraz menu a start casovace
		{
			// Reset at once so the skip applies to a single load; another restart clears it again.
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
	/// Called only while levelProgres is below 6. It stores 6, saves, and shows a dialog whose main
	/// button loads "minihra_ostre-tupe" and whose second button loads _continue.
	/// </summary>
	public void unlockMinigame(string _continue){
		Settings.Instance.levelProgres = 6;
		Settings.Instance.save ();
		
		firstFinishDialog.title = "Blahopřeji!";
		// Sets the title label to font size 65 at local position (0, 190, 0) before the dialog is
		// shown.
		firstFinishDialog.lab_title.fontSize = 65;
		firstFinishDialog.lab_title.rectTransform.localPosition = new Vector3(0, 190, 0);
		firstFinishDialog.btn_text = "Hrát minihru";
		firstFinishDialog.btn_text2 = "Pokračovat";
		firstFinishDialog.content_b = "Odemkla se Ti nová minihra\nOstré-tupé.";
		
		firstFinishDialog.gameObject.SetActive(true);
		
		//tl. hrat - presun se
		firstFinishDialog.closed = new GUI_Default_Dialog_Box_Script.Clbk(delegate(){
			busy.load_level("minihra_ostre-tupe");
			Show_instructions = true;
		});
		//tl. pokracovat
		firstFinishDialog.button2action = new GUI_Default_Dialog_Box_Script.Clbk (delegate {
			busy.load_level(_continue);
			Show_instructions = true;
		});
	}
	
	/// <summary>
	/// Clearing the flag first makes the reloaded scene's Start take the branch that skips the
	/// instructions.
	/// </summary>
	public void hrat_znovu(){
		Show_instructions = false;
		busy.load_level("detsky_pokoj");
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
