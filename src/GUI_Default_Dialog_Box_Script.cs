/*
 * Drives a dialog box with a title, a main text, an optional red text and two buttons, and each
 * button hides the box before calling its optional callback. Setting either content string turns
 * literal backslash-n sequences into line breaks and shrinks the shared font as the text grows.
 * Setting the red text also lays out both labels from the main text present at that moment, so it
 * needs to come after content_b.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_Default_Dialog_Box_Script : MonoBehaviour {

    public delegate void Clbk();
    public Clbk closed;
    public Clbk button2action;

    public Text lab_title;
    public Text lab_content;
    public Text lab_content_red;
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
    /// Hiding comes before the callback, so a callback that shows the box again leaves it visible.
    /// </summary>
    public void close_clicked() {
        hide();
        if (closed != null) {
            closed();  
        }
    }

    public void button2_clicked() {
        hide();
        if (button2action != null) {
            button2action();
        }
    }

    public string title {
        get { return lab_title.text; }
        set { lab_title.text = value; }
    }

    public string content_b {
        get { return lab_content.text; }
        set {
            // For example, 150 characters is over 120 but not over 200, so the size is 40; 94 or
            // fewer keeps whatever size the label already had.
            lab_content.text = value.Replace("\\n", "\n");
            if (lab_content.text.Length > 200) {
                setContentFontSize(33);
            }
            else if (lab_content.text.Length > 120) {
                setContentFontSize(40);
            }
            else if (lab_content.text.Length > 94) {
                setContentFontSize(47);
            }
        }
    }

    public string content_r {
        get { return lab_content_red.text; }
        set {
            lab_content_red.text = value.Replace("\\n", "\n");
            expandLabContents();
        }
    }

    private void setContentFontSize(int fontSize) {
        lab_content.fontSize = fontSize;
        // The red label may be unassigned, so it is resized only when present.
        if (lab_content_red != null) {
            lab_content_red.fontSize = fontSize;
        }
    }

    public void setTitleFontSize(int fontSize) {
        lab_title.fontSize = fontSize;
    }

    /// <summary>
    /// With main text under 2 characters, the red label fills the box; with red text over 30
    /// characters, only the main label moves up; otherwise the main label sits above and the red
    /// label below.
    /// </summary>
    private void expandLabContents() {
        if (lab_content.text.Length < 2) {
            //0
            lab_content_red.rectTransform.localPosition = new Vector3(0, 0, 0);
            lab_content_red.rectTransform.sizeDelta = new Vector2(732, 320);
        }
        else if(lab_content_red.text.Length > 30) {
            //2
            lab_content.rectTransform.localPosition = new Vector3(0, 50, 0);
            lab_content.rectTransform.sizeDelta = new Vector2(732, 280);
        }
        else {
            //1
            lab_content.rectTransform.localPosition = new Vector3(0, 35, 0);
            lab_content.rectTransform.sizeDelta = new Vector2(732, 280);
            lab_content_red.rectTransform.localPosition = new Vector3(0, -100, 0);
            lab_content_red.rectTransform.sizeDelta = new Vector2(732, 150);
        }
        
        // Size comes from the combined length, so 80 plus 30 is 110, giving 47; a total of 94 or
        // less keeps the earlier size.
        if (lab_content.text.Length + lab_content_red.text.Length > 120) {
            setContentFontSize(40);
        }
        else if (lab_content.text.Length + lab_content_red.text.Length > 94) {
            setContentFontSize(47);
        }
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
