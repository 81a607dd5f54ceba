/*
 * Runs the workshop room. Start wires callbacks for the pause menu, the start, restart and finish
 * dialogs, the timer and the video player, then either shows the instructions or starts play at
 * once. The static Show_instructions flag survives a scene reload: hrat_znovu clears it before
 * reloading "dilna", and the restarted room skips the instructions and sets it back to true.
 * Finishing while levelProgres is below 4 goes through unlockMinigame, which saves progress and
 * offers the bonus minigame before the next scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class DilnaMain : MonoBehaviour {
	public GUI_Menu_Pauza_script menu_pauza;
	public static bool Show_instructions = true;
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

    public GameObject scoreBoard;       // Boarek o score
    public Text score;                  // Score value

    public GUI_Busy_script busy;
    public GameObject pila;

    private GameObject gui;

    // Use this for initialization
    void Start ()
    {
        // music Volume
        Camera.main.GetComponent<AudioSource>().volume = Settings.Instance.music_vol / 100.0f;        

        // Keeps the device from dimming or locking while the room is played.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The Image on this object is enabled only on mobile platforms, and only while a video
        // plays.
        gui=GameObject.Find("Canvas/GUI");

        // pila sound
        pila.GetComponent<AudioSource>().volume = Settings.Instance.sounds_vol / 100.0f;

        // Menu nastaveni
        menu_pauza.restart = delegate {
            hrat_znovu();
        };

        menu_pauza.quit = delegate{
            // Leaving sets the flag back so the next visit to the room shows the instructions.
            busy.load_level("rozcestnik");
			DilnaMain.Show_instructions = true;
        };

		// Start Dialog
		startDialog.closed = delegate {
            // Closing the instructions shows the in-game UI, starts the saw animation and resets
            // the shared task counter, so the board reads "0/6".
            menuButton.gameObject.SetActive(true); 
            timer.gameObject.SetActive(true);
            character.gameObject.SetActive(true);
            pila.GetComponent<Animator>().enabled = true;

            Settings.Instance.levelTasksSolved = 0;
            Settings.Instance.levelTasks = 6;
            scoreBoard.SetActive(true);
            score.text = Settings.Instance.levelTasksSolved + "/" + Settings.Instance.levelTasks;

            // At sound volume 0 the saw's AudioSource stays disabled instead of playing silently.
            if (Settings.Instance.sounds_vol > 0)
            {
                pila.GetComponent<AudioSource>().enabled = true;
            }
		};

        // Restart button function
        restartDialog.closed = delegate {
            hrat_znovu();
        };

        // Konec
        konec.end = delegate ()
        {
            // The finish dialog's texts and both button actions are set only when the end fires,
            // so the routing uses levelProgres as it is at that moment.
            menuButton.gameObject.SetActive(false);

            finishDialog.title = "Úspěch!";
            finishDialog.btn_text = "Návrat";
            finishDialog.btn_text2 = "Další místnost";
            finishDialog.content_b = "Uf, jistě sis oddychl, když se Hugovi v dílně nic nestalo.";

            finishDialog.gameObject.SetActive(true);
            finishDialog.closed = delegate {
                // For example, progress 3 goes through unlockMinigame, which raises it to 4, saves
                // and shows the unlock dialog; at 4 or more the chosen scene loads directly.
                if (Settings.Instance.levelProgres < 4)
                {
                    unlockMinigame("rozcestnik");
                }
                else
                {
                    busy.load_level("rozcestnik");
                    Show_instructions = true;
                }
            };
            finishDialog.button2action = delegate {
                if (Settings.Instance.levelProgres < 4)
                {
                    unlockMinigame("chodba");
                }
                else
                {
                    busy.load_level("chodba");
                    Show_instructions = true;
                }
            };
        };

        // The restart dialog's second button quits to "rozcestnik" instead of retrying.
        restartDialog.button2action = delegate {
            busy.load_level("rozcestnik");
            DilnaMain.Show_instructions = true;
            
        };

        // Once the timer's start callback runs, the timer, character and score board are hidden
        // and the player object is activated so the hero can move.
        timer.start = delegate
        {
            // enable hero moving
            player.SetActive(true);
            timer.gameObject.SetActive(false);
            character.gameObject.SetActive(false);

            scoreBoard.SetActive(false);
        };

        // Prehravac Videjek
        prehravac.started = delegate {
            // While a video plays, the pause button is hidden and the saw is muted.
            if (Application.isMobilePlatform)
            {
                gui.GetComponent<Image>().enabled = true;
            }
            menuButton.gameObject.SetActive(false);            

            pila.GetComponent<AudioSource>().mute = true;
        };
        prehravac.ended = delegate {
            // An injury video ends in the restart dialog. Otherwise play continues: the timer
            // resumes, the player's Animator gets the video's direction as "smer", and the saw
            // sound and UI come back.
            if (prehravac.uraz)
            {

                restartDialog.title = "Úraz";
                restartDialog.btn_text = "Zkusit znovu";
                restartDialog.btn_text2 = "Ukončit";
                restartDialog.content_b = Settings.Instance.urazMessage;
                if (Settings.Instance.urazMessage_red.Length > 1)
                {
                    restartDialog.content_r = Settings.Instance.urazMessage_red;
                }
                restartDialog.gameObject.SetActive(true);
            }
            else 
            {
                timer.resume();
                player.GetComponent<Animator>().SetInteger("smer", prehravac.smer);
                pila.GetComponent<AudioSource>().mute = false;

                menuButton.gameObject.SetActive(true);
                scoreBoard.SetActive(true);
            }
            // This runs after both outcomes, undoing the mobile-only Image from prehravac.started.
            if (Application.isMobilePlatform)
            {
                gui.GetComponent<Image>().enabled = false;
            }
        };

		// Uvodni instrukce
		if (Show_instructions) {
            startDialog.title = "Instrukce";
            startDialog.btn_text = "Rozumím";
            startDialog.content_b = "Do dílny by Hugo správně vůbec neměl chodit, ale je neposedný, takže dílnu raději ukliď.";

            startDialog.gameObject.SetActive(true);
        } else {
            // This branch is reached only after hrat_znovu. It repeats what closing the start
            // dialog does, and resets the flag so later entries show instructions again.
            Show_instructions = true;
            timer.gameObject.SetActive(true);
            character.gameObject.SetActive(true);
            menuButton.gameObject.SetActive(true);
            pila.GetComponent<Animator>().enabled = true;

            // Pila sound
            if (Settings.Instance.sounds_vol > 0)
            {
                pila.GetComponent<AudioSource>().enabled = true;
                pila.GetComponent<AudioSource>().volume = Settings.Instance.sounds_vol / 100.0f;
            }

            Settings.Instance.levelTasksSolved = 0;
            Settings.Instance.levelTasks = 6;
            scoreBoard.SetActive(true);
            score.text = Settings.Instance.levelTasksSolved + "/" + Settings.Instance.levelTasks;
        }
	}

	/// <summary>
	/// _continue is the scene for the second button; the first always loads "dilna_minihra".
	/// Progress is saved before the dialog opens, so the unlock persists whichever button is
	/// chosen.
	/// </summary>
	public void unlockMinigame(string _continue)
	{
		// Save Level Progres
		Settings.Instance.levelProgres = 4;
		Settings.Instance.save();

        // Odemknuti bonusove hry
        firstFinishDialog.title = "Blahopřeji!";
        firstFinishDialog.btn_text = "Hrát minihru";
        firstFinishDialog.btn_text2 = "Pokračovat";
        firstFinishDialog.content_b = "Odemkla se Ti nová minihra\nJedovaté láhve.";
		
		firstFinishDialog.gameObject.SetActive(true);

        firstFinishDialog.closed = delegate {
            busy.load_level("dilna_minihra");
            DilnaMain.Show_instructions = true;
        };

        firstFinishDialog.button2action = delegate {
            busy.load_level(_continue);
            DilnaMain.Show_instructions = true;
        };
	}

	public void hrat_znovu()
	{
		// Clearing the flag before the reload makes the new scene's Start skip the instructions
		// dialog.
		Show_instructions = false;
        busy.load_level("dilna");
	}

	// Update is called once per frame
	void Update()
    {

	}
}
