/*
 * Holds the score and message labels of a minigame losing box and passes its two button clicks to
 * the optional znovu and konec callbacks, and it never hides itself.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class GUI_Minigame_Losing_Box_script : MonoBehaviour {

    public delegate void Clbk();
    public Clbk znovu;
	public Clbk konec;
    
    public Text lab_score;
    public Text lab_content;

    public void show() {
        gameObject.SetActive(true);
    }

  	public void znovu_clicked() {
        if (znovu != null) {
            znovu();
        }

	}

    public void konec_clicked() {
        if (konec != null) {
            konec();
	    }

    }

    public string score {
        get { return lab_score.text; }
        set { lab_score.text = value; }
    }

    public string content {
        get { return lab_content.text; }
        set { lab_content.text = value; }
    }
}
