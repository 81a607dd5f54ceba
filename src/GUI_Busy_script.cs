/*
 * Shows this busy overlay, then loads the named level asynchronously in a coroutine and logs once
 * the load has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class GUI_Busy_script : MonoBehaviour {
    private string levelName;

    private void show() {
        gameObject.SetActive(true);
    }

    public void load_level(string name) {
        show();
        this.levelName = name;
        // The coroutine reads levelName, so the field is assigned before the coroutine starts.
        StartCoroutine("loadLevelAsync");
    }

    IEnumerator loadLevelAsync() {
        AsyncOperation async = Application.LoadLevelAsync(levelName);
        yield return async;
        Debug.Log("Loading complete");
    }
}
