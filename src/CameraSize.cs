/*
 * Sets the orthographic camera size once at start from the screen aspect ratio, clamped to 4.5–6.
 */
using UnityEngine;

public class CameraSize : MonoBehaviour {
	public  GameObject pozadi;

    void Start()
    {
        float ratio = Screen.width * 1.0f / Screen.height;

        // At 16:9 (1.777) this gives 1/0.22222 = 4.5; at 4:3 (1.333) the divisor drops to about
        // 0.1667, giving 6.
        float val = 1 / (0.22222f + (ratio - 1.777f) * 0.125125f);
        if (val < 4.5)
        {
            val = 4.5f;
        }
        if (val > 6)
        {
            val = 6;
        }

        gameObject.GetComponent<Camera>().orthographicSize = val;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
