/*
 * Runs the garden level through callbacks wired in Start. The start dialog, or a replay that skips
 * it, resets the task counters to 0 of 6 and shows the HUD; the timer's start hides the HUD and
 * activates the player. When prehravac ends, an uraz opens the restart dialog, and otherwise the
 * timer resumes. konec.end opens the finish dialog, whose actions go through unlockMinigame while
 * levelProgres is below 2. The static Show_instructions carries the replay choice across the
 * reload.
 */
using UnityEngine;

public class ZahradaMain : MonoBehaviour
{
    public GUI_Menu_Pauza_script menu_pauza;
    public GUI_Default_Dialog_Box_Script startDialog;
    public GUI_Timer_Script timer;
    public GUI_character character;

    public GUI_Default_Dialog_Box_Script restartDialog, finishDialog, firstFinishDialog;

    public Btn_pauza_script menuButton;

    public GameObject scoreBoard;
    public UnityEngine.UI.Text score;

    public stopScript konec;
    public GameObject player;
    public PlayVideo prehravac;

    public GUI_Busy_script busy;

    GameObject gui;

    // Use this for initialization
    void Start()
    {

        Camera.main.GetComponent<AudioSource>().volume = Settings.Instance.music_vol / 100f;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        gui = GameObject.Find("Canvas/GUI");

        // hrat_znovu clears Show_instructions before reloading, so the reloaded scene skips the
        // instructions.
        menu_pauza.restart = () => { hrat_znovu(); };
        menu_pauza.quit = () => { busy.load_level("rozcestnik"); Show_instructions = true; };
        startDialog.closed = () =>
        {
            menuButton.gameObject.SetActive(true);
            timer.gameObject.SetActive(true);
            character.gameObject.SetActive(true);

            // Sets the counters to 0 solved of 6 tasks, so the score text reads "0/6".
            Settings.Instance.levelTasksSolved = 0;
            Settings.Instance.levelTasks = 6;
            scoreBoard.SetActive(true);
            score.text = Settings.Instance.levelTasksSolved + "/" + Settings.Instance.levelTasks;
        };
        restartDialog.closed = () => { hrat_znovu(); };
        konec.end = () =>
        {
            menuButton.gameObject.SetActive(false);
            finishDialog.title = "Úspěch!";
            finishDialog.btn_text = "Návrat";
            finishDialog.btn_text2 = "Další místnost";
            finishDialog.content_b = "Skvělé,\nHugovi se při cestě zahradou nic nestalo.";
            finishDialog.gameObject.SetActive(true);

            // Both finish actions detour through unlockMinigame while levelProgres is below 2,
            // each passing the scene it would otherwise load.
            finishDialog.closed = () =>
            {
                if (Settings.Instance.levelProgres < 2)
                {
                    unlockMinigame("rozcestnik");
                }
                else
                {
                    busy.load_level("rozcestnik");
                    Show_instructions = true;
                }
            };

            finishDialog.button2action = () =>
            {
                if (Settings.Instance.levelProgres < 2)
                {
                    unlockMinigame("kuchyne");
                }
                else
                {
                    busy.load_level("kuchyne");
                    Show_instructions = true;
                }
            };
        };


        restartDialog.button2action = () => { busy.load_level("rozcestnik"); Show_instructions = true; };

        // When the timer's start fires, the player is activated and the timer, character and score
        // board are hidden.
        timer.start = () =>
        {
            player.SetActive(true);
            timer.gameObject.SetActive(false);
            character.gameObject.SetActive(false);
            scoreBoard.SetActive(false);
        };
        prehravac.started = () =>
        {
            // On mobile only, the GUI Image is enabled while the video plays and disabled again
            // when it ends.
            if (Application.isMobilePlatform)
                gui.GetComponent<UnityEngine.UI.Image>().enabled = true;
            menuButton.gameObject.SetActive(false);
        };
        prehravac.ended = () =>
        {
            if (prehravac.uraz)
            {
                restartDialog.title = "Úraz";
                restartDialog.btn_text = "Zkusit znovu";
                restartDialog.btn_text2 = "Ukončit";
                restartDialog.content_b = Settings.Instance.urazMessage;
                // Requires more than one character, so an empty or one-character red message
                // leaves content_r unchanged.
                if (Settings.Instance.urazMessage_red.Length > 1)
                {
                    restartDialog.content_r = Settings.Instance.urazMessage_red;
                }
                restartDialog.gameObject.SetActive(true);
            }
            else
            {
                timer.resume();
                // The direction from prehravac is copied into the Animator's "smer" integer before
                // play resumes.
                player.GetComponent<Animator>().SetInteger("smer", prehravac.smer);
                menuButton.gameObject.SetActive(true);
                scoreBoard.SetActive(true);
            }

            if (Application.isMobilePlatform)
                gui.GetComponent<UnityEngine.UI.Image>().enabled = false;
        };


        if (Show_instructions)
        {
            startDialog.title = "Instrukce";
            startDialog.btn_text = "Rozumím";
            startDialog.content_b = "Odstraň všechny nebezpečné předměty ze zahrady, než Hugo přijde.";
            startDialog.gameObject.SetActive(true);
        }
        else
        {
            // Repeats what startDialog.closed does, without the dialog, and restores the flag for
            // later entries into the scene.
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
    /// Static, so it survives the reload started by hrat_znovu; every exit to another scene sets it
    /// back to true.
    /// </summary>
    public static bool Show_instructions = true;


    public void unlockMinigame(string _continue)
    {


        // Saves levelProgres 2 before the dialog shows, so later finishes take the direct-load
        // branches.
        Settings.Instance.levelProgres = 2;
        Settings.Instance.save();

        firstFinishDialog.title = "Blahopřeji!";
        firstFinishDialog.btn_text = "Hrát minihru";
        firstFinishDialog.btn_text2 = "Pokračovat";
        firstFinishDialog.content_b = "Odemkla se Ti nová minihra\nSnake.";
        firstFinishDialog.gameObject.SetActive(true);

        firstFinishDialog.closed = () => { busy.load_level("snake"); Show_instructions = true; };

        // _continue is captured by the lambda, so the button loads whichever scene the finish
        // action passed in.
        firstFinishDialog.button2action = () => { busy.load_level(_continue); Show_instructions = true; };
    }
    public void hrat_znovu()
    {
        Show_instructions = false;
        busy.load_level("zahrada");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
