/*
 * Controls the kitchen level. Start wires callbacks on the dialogs, pause menu, timer, stop
 * trigger and video player, then either shows instructions or starts right away. When a video
 * ends, its uraz flag, set by whichever script started the video, chooses between the injury
 * dialog and resuming play. On the first finish (levelProgres below 3) the level unlocks the
 * minigame, and otherwise it loads the hub or the next room. Show_instructions is static and set
 * back to true when leaving, so only a restart skips the instructions.
 */
using UnityEngine;
using UnityEngine.UI;

public class kuchyneMainScript : MonoBehaviour {
	public GUI_Menu_Pauza_script menu_pauza;
	public GUI_Default_Dialog_Box_Script startDialog;
	public static bool Show_instructions = true;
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
	public GUI_Busy_script busy;
	
	GameObject gui;
	
	// Use this for initialization
	void Start () {
		Camera.main.GetComponent<AudioSource>().volume = Settings.Instance.music_vol/100f;

		// Keeps the screen awake during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		gui = GameObject.Find("Canvas/GUI");

		menu_pauza.restart = () => {
			hrat_znovu();
		};
		menu_pauza.quit = () => {
			busy.load_level("rozcestnik");
			Show_instructions = true;
		};
		startDialog.closed = () => {
			menuButton.gameObject.SetActive(true);
			timer.gameObject.SetActive(true);
			character.gameObject.SetActive(true);
			
			// Both start paths reset the task count to 0 of 6.
			Settings.Instance.levelTasksSolved = 0;
			Settings.Instance.levelTasks = 6;
			scoreBoard.SetActive(true);
			score.text = Settings.Instance.levelTasksSolved + "/" + Settings.Instance.levelTasks;	
		};
		restartDialog.closed = () => {
			hrat_znovu();
		};
		konec.end = () => {
				menuButton.gameObject.SetActive(false);
				finishDialog.title = "Úspěch!";
				finishDialog.btn_text = "Návrat";
				finishDialog.btn_text2 = "Další místnost";
				finishDialog.content_b = "Výborně!\nHugo se nijak nezranil a s chutí se napil šťávy.";
				finishDialog.gameObject.SetActive(true);
				finishDialog.closed = () => {
					
					// Example: at levelProgres 2, unlockMinigame raises it to 3. The hub then
					// enables minigame index 1, which matches the highScores[1] slot the kitchen
					// minigame saves to.
					if(Settings.Instance.levelProgres < 3){
						unlockMinigame("rozcestnik");
					}else{
						busy.load_level("rozcestnik");
						Show_instructions = true;
					}
				};
				finishDialog.button2action = () => {
				
					if(Settings.Instance.levelProgres < 3){
						unlockMinigame("dilna");
					}else{
						busy.load_level("dilna");
						Show_instructions = true;
					}
				};
		};
		restartDialog.button2action = () => {
			busy.load_level("rozcestnik");
			Show_instructions = true;
		};
		// When the timer starts, the player appears and the HUD is hidden.
		timer.start = () => {
			player.SetActive(true);
			timer.gameObject.SetActive(false);
			character.gameObject.SetActive(false);
			scoreBoard.SetActive(false);
		};
		prehravac.started = () => {
			menuButton.gameObject.SetActive(false);
			if(Application.isMobilePlatform){
				gui.GetComponent<Image>().enabled = true;
			}
		};
		prehravac.ended = () => {
			if(prehravac.uraz){
				restartDialog.title = "Úraz";
				restartDialog.btn_text = "Zkusit znovu";
				restartDialog.btn_text2 = "Ukončit";
				restartDialog.content_b = Settings.Instance.urazMessage;
				// Red text is set only when it is longer than one character.
				if(Settings.Instance.urazMessage_red.Length > 1)restartDialog.content_r = Settings.Instance.urazMessage_red;
				restartDialog.gameObject.SetActive(true);
			}
			else
			{
				timer.resume();
				// Restores the direction saved before the video stopped the player.
				player.GetComponent<Animator>().SetInteger("smer", prehravac.smer);
				menuButton.gameObject.SetActive(true);
				scoreBoard.SetActive(true);
			}
			// On mobile, the GUI image is enabled while a video plays and disabled again when it
			// ends.
			if(Application.isMobilePlatform){
				gui.GetComponent<Image>().enabled = false;
			}
		};
		
		if(Show_instructions == true){
			startDialog.title = "Instrukce";
			startDialog.btn_text = "Rozumím";
			startDialog.content_b = "Připrav kuchyni tak, aby se Hugo mohl bezpečně napít šťávy.";
			startDialog.gameObject.SetActive(true);		
		}else{
			Show_instructions = true;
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
	/// Saves progress 3 before showing the dialog. The first button loads the minigame, and the
	/// second loads _continue.
	/// </summary>
	public void unlockMinigame(string _continue){
		Settings.Instance.levelProgres = 3;
		Settings.Instance.save();
		firstFinishDialog.title = "Blahopřeji!";
		firstFinishDialog.btn_text = "Hrát minihru";
		firstFinishDialog.btn_text2 = "Pokračovat";
		firstFinishDialog.content_b = "Odemkla se Ti nová minihra\nHorké-studené.";
		firstFinishDialog.gameObject.SetActive(true);
		firstFinishDialog.closed = () => {
			busy.load_level("kuchyne_minihra");
			Show_instructions = true;
		};
		firstFinishDialog.button2action = () => {
			busy.load_level(_continue);
			Show_instructions = true;
		};
	}
	
	public void hrat_znovu(){
			// This skips the instructions on the reload, because Start's else branch checks this
			// flag.
			Show_instructions = false;
			busy.load_level("kuchyne");	
	}
	// Update is called once per frame
	void Update () {
		
	}
}
