using UnityEngine;

/// <summary>
/// Carries no behaviour; Start and Update are empty.
/// </summary>
public class editorUIScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
