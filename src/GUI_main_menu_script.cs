/*
 * Runs the game's main menu, which deactivates its own GameObject while a dialog box, the pause
 * menu or a scene load takes over, and gives those boxes callbacks that reactivate it. Start reads
 * the Settings singleton to decide whether the continue button appears and whether the welcome box
 * opens at launch. Starting a new game asks for confirmation and wipes saved settings only when
 * setNewGame is false; otherwise it goes straight to the editor scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GUI_main_menu_script : MonoBehaviour
{
    public GUI_Default_Dialog_Box_Script dialog, aboutBox, startBox;
    public GUI_Menu_Pauza_script menu;
    public GameObject btn_continue, buttonExit;
    public Text buttonOK;
    public GUI_Busy_script busy;
    public GameObject buttonToHide;
	// Use this for initialization
	void Start ()
    {
        //button Exit
        if (Application.isMobilePlatform) buttonExit.SetActive(false);
        //pokud je nastaveno v configu, že je nová hra tak se nezobrazuje btn continue
        btn_continue.SetActive(!Settings.Instance.setNewGame);
        // These callbacks are assigned before startBox.show() runs further down, so closing the
        // welcome box brings the menu back.
        aboutBox.closed = new GUI_Default_Dialog_Box_Script.Clbk(() => 
        {
            gameObject.SetActive(true);
        });
        startBox.closed = new GUI_Default_Dialog_Box_Script.Clbk(() =>
        {
            gameObject.SetActive(true);
        });
        // The second button hides the box, restores the menu and saves showGameInvite as false, so
        // the welcome box does not open on later launches.
        startBox.button2action = new GUI_Default_Dialog_Box_Script.Clbk(() =>
        {
            startBox.hide();
            gameObject.SetActive(true);
            Settings.Instance.showGameInvite = false;
            Settings.Instance.save();
        });
        if(Settings.Instance.showGameInvite)
        {
            //zobrazit pri startu
            startBox.title = "Vítej ve hře";
            // The title and content label are resized and moved here for the longer welcome text.
            startBox.lab_title.fontSize = 65;
            startBox.lab_title.rectTransform.localPosition = new Vector3(0, 190, 0);
            startBox.lab_content.rectTransform.sizeDelta = new Vector2(732, 300);
            startBox.content_b = "Vítej ve hře „Bez úrazu k pokladu“. Rodiče odešli z domu a nechali Tě doma s mladším bráškou. " +
                "Hugo je trochu „poděs“ a pokud necháš v jeho dosahu nebezpečné předměty, mohl by si ublížit. " +
                "Pomoz Hugovi bezpečně projít domem a najít poklad po dědečkovi.";
            startBox.btn_text = "Začít";
            startBox.btn_text2 = "Už nezobrazovat";
            startBox.show();
            // The menu stays hidden until one of the startBox callbacks above reactivates it.
            this.hide();

        }
    }
	
	// Update is called once per frame
	void Update () 
    {
		
	}
    public void continueGame()
    {
        hide();
        // The busy object loads the scene named here; the menu is deactivated first.
        busy.load_level("rozcestnik");
    }
    public void editor_start()
    {
        hide();
        busy.load_level("editor");
    }
    public void show()
    {
        gameObject.SetActive(true);
    }
    public void hide()
    {
        gameObject.SetActive(false);
    }
    public void aboutStart()
    {
        aboutBox.btn_text = "Zpět";
        aboutBox.title = "O hře...";
        aboutBox.content_b = "Rodiče odešli z domu a nechali Tě doma s mladším bráškou. Hugo je trochu „poděs“ a pokud necháš v jeho dosahu nebezpečné předměty, mohl by si ublížit. Pomoz Hugovi bezpečně projít domem a najít poklad po dědečkovi.";
        aboutBox.gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    public void newGame_start()
    {
        //před vstupem do editoru se zeptat pokud je hra již započatá, zda se smažou data
        if (!Settings.Instance.setNewGame)
        {
            hide();
            dialog.title = "Nová hra";
            dialog.content_b = "Opravdu chceš začít novou hru? Tvůj postup úrovněmi a dosažená skóre v minihrách bodou smazány!";
            dialog.lab_btn_text.text = "Ne";
            // Closing the dialog, whose first button reads "Ne", only returns to the menu and
            // leaves the settings untouched.
            dialog.closed = new GUI_Default_Dialog_Box_Script.Clbk(() => {
                dialog.hide();
                this.show();
            });
            dialog.lab_btn_text2.text = "Ano";
            // The second button deletes the settings first and then loads the editor through
            // editor_start, which hides the menu.
            dialog.button2action = new GUI_Default_Dialog_Box_Script.Clbk(() => {
                Settings.Instance.deleteSettings();
                editor_start();
            });
            dialog.show();
        }
        else
        {
            // When setNewGame is already true, no confirmation is shown.
            editor_start();
        }
    }
    public void uvodneMenu_start()
    {
        // Both callbacks reactivate the menu, and quit also hides the pause menu.
        menu.closed = new GUI_Menu_Pauza_script.Clbk(() => 
        {
            gameObject.SetActive(true);
        });
        menu.quit = new GUI_Menu_Pauza_script.Clbk(() => {
            menu.hide();
            gameObject.SetActive(true);
        });
        menu.show();
        gameObject.SetActive(false);
        //odstranit button Kdyby by chtěl ukončit, tak na herní scéně pro to má stejnou funkci.
        buttonToHide.SetActive(false);
        buttonOK.text = "OK";
    }
    public void editorPostavy_start()
    {
        busy.load_level("editor");
        gameObject.SetActive(false);
    }
    public void konec_hry()
    {
        // On mobile platforms this method's exit button is already hidden by Start.
        Application.Quit();
    }
    public delegate void Clbk();
}
