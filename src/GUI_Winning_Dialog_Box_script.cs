/*
 * Presents a winning dialog with title, content and score labels and two buttons whose clicks call
 * the optional quit and button2action callbacks. Neither button handler hides the box, so calling
 * hide() is left to the callback or the caller.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class GUI_Winning_Dialog_Box_script : MonoBehaviour {

    public delegate void Clbk();
    public Clbk quit;
    public Clbk button2action;
    
	public Text lab_title;
	public Text lab_content;
    public Text lab_score;
    public Text lab_btn_text;
    public Text lab_btn_text2;

    void Start () {
	
	}
    public void show() {
        gameObject.SetActive(true);
    }

    public void hide() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// This only invokes quit, and with no callback assigned the click does nothing.
    /// </summary>
    public void close_clicked() {
        if (quit != null) {
            quit();    
        }
        
    }

    public void button2_clicked() {
        if (button2action != null) {
            button2action();
        }
    }

    public string title {
        get { return lab_title.text; }
        set { lab_title.text = value; }
    }

    public string content {
        get { return lab_content.text; }
        set { lab_content.text = value; }
    }

    public string score {
        get { return lab_score.text; }
        set { lab_score.text = value; }
    }

    public string btn_text {
        get { return lab_btn_text.text; }
        set { lab_btn_text.text = value; }   
    }

    public string btn_text2 {
        get { return lab_btn_text2.text; }
        set { lab_btn_text2.text = value; }   
    }


}
