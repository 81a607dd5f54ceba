/*
 * Shows sprites frame by frame, switching at most once per frame after 0.03 s. The first frame its
 * SpriteRenderer is enabled, it tilts the object and gives its Rigidbody2D a velocity down and to
 * the right. It destroys itself once x passes 15.
 */
using UnityEngine;

public class hadAnimation : MonoBehaviour {

    public Sprite[] sprites;

    int sprite = 0;
    float spriteTime = 0.03f;
    float timer;



    bool crawlingEnable = false;
    // Use this for initialization
    void Start () {
	
	}


    void snakeCrawling()
    {
        gameObject.transform.rotation =  Quaternion.Euler(0,0, 347);
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(1.5f, -0.4f);
    }
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;

        if(timer > spriteTime)
        {
            timer = 0;
            this.gameObject.GetComponent<SpriteRenderer>().sprite = sprites[sprite++];
            // Wraps after index 9, so only the first ten entries of sprites are shown.
            if (sprite > 9) sprite = 0;
        }

        if(this.gameObject.GetComponent<SpriteRenderer>().enabled && !crawlingEnable)
        {
            crawlingEnable = true;
            snakeCrawling();
        }
        if(gameObject.transform.position.x > 15)
        {
            Destroy(this.gameObject);
        }
	}
}
