using UnityEngine;

public class EditorObjectScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Meant to be called from an animation event, so the object hides itself when its animation
    /// ends.
    /// </summary>
    public void animationStopEventMethod() {
        gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
