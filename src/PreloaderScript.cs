using UnityEngine;
using System.Collections;

public class PreloaderScript : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		// The scene to load is whatever name urazMessage holds, and it is cleared only after
		// loading finishes.
		AsyncOperation async = Application.LoadLevelAsync(Settings.Instance.urazMessage);

		yield return async;
		
		Debug.Log("Loading complete");
		Settings.Instance.urazMessage = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
