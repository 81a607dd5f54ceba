/*
 * While the object is pressed, shows sprite_hi and then calls the optional MouseDown delegate; on
 * release, shows sprite_lo and then calls MouseUp.
 */
using UnityEngine;

public class InputSipka : MonoBehaviour {

    public Clbk MouseDown, MouseUp;
    public Sprite sprite_hi, sprite_lo;
    public delegate void Clbk();

    // Use this for initialization
    void Start () {
	
	}

    private void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = sprite_hi;
        if (MouseDown != null) MouseDown();
    }

    private void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = sprite_lo;
        if (MouseUp != null) MouseUp();
    }

    // Update is called once per frame
    void Update () {
	
	}
}
