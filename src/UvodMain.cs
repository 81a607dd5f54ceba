using UnityEngine;

public class UvodMain : MonoBehaviour
{
    public GUI_main_menu_script mainMenu;
	// Use this for initialization
	void Start ()
    {
        
        // Settings.Instance.music_vol is divided by 100f, so a saved 50 becomes volume 0.5.
        Camera.main.GetComponent<AudioSource>().volume = Settings.Instance.music_vol / 100f;
        if (Application.isMobilePlatform) {
            // Only mobile platforms stop the screen from dimming during play.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        Application.targetFrameRate = 60;

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
