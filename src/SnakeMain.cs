/*
 * Runs a grid snake game. Start wires the dialog and menu callbacks, then calls initialize either
 * directly or when the instruction dialog closes; initialize builds a three-part snake and a rat
 * and releases the step timer. Update counts time, calls move once per timeOut seconds, and turns
 * arrow keys or taps into smer. move asks checkPosition about the next head cell, which may eat
 * the rat or report a fence or self hit; it then restyles the old head, drops the tail unless
 * growing, and inserts a new head. A crash stops the timer, and the game-over window follows 0.4 s
 * later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SnakeMain : MonoBehaviour
{
    public SnakePart snake_prefab;
    public RatPart rat_prefab;
    public GameObject sipky_L, sipky_R;
    public Button btnStart;
    public Text txtScore;
    public GUI_Default_Dialog_Box_Script startDialog;
    public GUI_Menu_Pauza_script menuPause;
    public Btn_pauza_script btnPause;
    public GameObject scoreBoard;
    public GUI_Winning_Dialog_Box_script gameOverWindow;
    public GUI_Busy_script busy;


    /// <summary>
    /// Half-sizes of the grid: checkPosition allows x from -9 to 9 and y from -7 to 7, and
    /// createRat draws from the same ranges.
    /// </summary>
    private int screenX = 9;
    private int screenY = 7;

    /// <summary>
    /// Directions are 0 up, 1 right, 2 down, 3 left, as in move's cases. smer is the requested next
    /// direction and prev_smer the last executed one; eat is 3 on the step after a rat was eaten
    /// and 0 otherwise, and is added to body sprite indices.
    /// </summary>
    private int prev_smer, smer, eat = 0;
    private int score = 0;
    /// <summary>
    /// Seconds between steps; it is reset to 0.4 by initialize and shortened by eatRat.
    /// </summary>
    static float timeOut;
    /// <summary>
    /// Starting at -1 means the first step comes about 1.4 s after initialize when timeOut is 0.4.
    /// </summary>
    float timer = -1;
    /// <summary>
    /// eatRat sets it during the same move's checkPosition; it keeps the tail for that one step and
    /// is cleared at the end of move.
    /// </summary>
    bool growing = false;
    /// <summary>
    /// True stops the step timer. It starts true so nothing moves until
    /// initialize sets it to false.
    /// </summary>
    bool gameStopped = true;


    //class
    private class Part
    {
        public SnakePart part;
        public int x, y;
        /// <summary>
        /// i goes to SnakePart.setSprite, and the rotation is -smer*90 degrees, so right (1) gives
        /// -90 and left (3) gives -270.
        /// </summary>
        public void create(int x, int y, int i, int smer)
        {
            this.x = x;
            this.y = y;
            // Grid cells are 0.62 world units apart, as RatPart places rats.
            this.part.gameObject.transform.position = new Vector2(x * 0.62f, y * 0.62f);
            this.part.gameObject.transform.rotation = Quaternion.Euler(0, 0, -smer * 90);
            this.part.setSprite = i;
        }
    }
    private class Rat
    {
        public RatPart rat;
        public int x, y;
        public bool isSet = false;

        public void create(int x, int y)
        {
            this.x = x;
            this.y = y;
            this.rat.setRat(x, y);
            this.isSet = true;
            Debug.Log("rat_created");
        }
    }

    /// <summary>
    /// parts[0] is the head and the last entry is the tail; move inserts at 0 and removes from the
    /// end.
    /// </summary>
    List<Part> parts = new List<Part>();
    /// <summary>
    /// Null between eatRat and the delayed createRat, a gap that checkPosition allows for.
    /// </summary>
    Rat rat;



    /// <summary>
    /// Static, so it outlives the scene reload done by playAgain; it is false only for the one
    /// Start that follows a replay.
    /// </summary>
    private static bool Show_instructions = true;
    // Use this for initialization
    void Start ()
    {
        Camera.main.GetComponent<AudioSource>().volume = Settings.Instance.music_vol / 100f;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Debug.Log("start_method");
        Debug.Log(Camera.main.aspect + "\t" + sipky_L.transform.position.x);

        // Arrow x positions scale by aspect over 4:3, so at 16:9 (1.778) an x of 3 becomes 4.
        sipky_L.transform.position = new Vector2(sipky_L.transform.position.x * Camera.main.aspect / 1.33333f, sipky_L.transform.position.y);
        sipky_R.transform.position = new Vector2(sipky_R.transform.position.x * Camera.main.aspect / 1.33333f, sipky_R.transform.position.y);

        menuPause.restart = () => { playAgain(); };
        menuPause.quit = () => { busy.load_level("rozcestnik"); };

        gameOverWindow.button2action = () => { playAgain(); };
        gameOverWindow.quit = () => { busy.load_level("rozcestnik"); };

        startDialog.button2action = () => { busy.load_level("rozcestnik"); };

        btnPause.gameObject.SetActive(false);
        scoreBoard.SetActive(false);

		if (Show_instructions)
		{
			startDialog.title = "Minihra Hladový had";
			startDialog.content_b = "Nakrm hladového hada krysami \na dávej pozor ať nenarazí do plotu nebo sám do sebe.";
			startDialog.btn_text = "Start!";
			startDialog.show();
			startDialog.closed = () => {
				initialize();
			};
		}
		else
		{
			// Restores the flag at once, so leaving and re-entering the scene later shows the
			// instructions again.
			Show_instructions = true;
			initialize();
		}

    }


    void initialize()
    {
        Debug.Log("initialize");

		score = 0;
		timeOut = 0.4f;

        parts = null;
        parts = new List<Part>();

        btnPause.gameObject.SetActive(true);
        scoreBoard.SetActive(true);

        txtScore.text = "SKÓRE: 0";
        // The head at (0,0) has sprite 1, with the body at (0,-1) on sprite 3 and the tail at
        // (0,-2) on sprite 0, all facing up; this matches prev_smer and smer both starting at 0.
        parts.Add(createPart(0, 0, 1, 0));
        parts.Add(createPart(0, -1, 3, 0));
        parts.Add(createPart(0, -2, 0, 0));

        createRat();

        gameStopped = false;


    }
	void finish()
	{
		gameOverWindow.title = "Konec hry";
		gameOverWindow.score = "Bodů: " + score.ToString();
		gameOverWindow.btn_text = "ZNOVU";
		gameOverWindow.btn_text2 = "KONEC";

		// Only index 0 of highScores is used here, and the save happens only when the score beats
		// it.
		if (score > Settings.Instance.highScores[0])
		{
			Settings.Instance.highScores[0] = score;
			Settings.Instance.save();
		}

		gameOverWindow.show();

		btnPause.gameObject.SetActive(false);
		scoreBoard.SetActive(false);
	}
    void move(int smer)
    {
        int x = parts[0].x;
        int y = parts[0].y;


        // Each case moves one cell and, if that cell is free, restyles the old head: 3 going
        // straight, 2 after a clockwise turn, 4 after a counterclockwise turn, plus eat. For
        // example, moving right (prev_smer 1) and then up (0) is counterclockwise, which gives 4,
        // or 7 right after eating. The reverse of prev_smer has no branch because Update never
        // requests it.
        switch (smer)
        {
            case 0:
                // The pre-increment changes y before the check, so the cell that is checked is
                // also the one where the new head is created.
                if (checkPosition(x, ++y))
                {
                    if (prev_smer == 0)
                    {                       
                        parts[0].part.setSprite = 3 + eat;
                        parts[0].part.smer = (int)Direction.DIR_UP;
                    } 
                    else if (prev_smer == 1)
                    {
                        parts[0].part.setSprite = 4 + eat;
                        parts[0].part.smer = (int)Direction.DIR_UP;
                    }
                    else if (prev_smer == 3)
                    {
                        parts[0].part.setSprite = 2 + eat;
                        parts[0].part.smer = (int)Direction.DIR_UP;
                    }
                }
                else { screenCrash(); return; }
                break;
            case 1:
                if (checkPosition(++x, y))
                {
                    if (prev_smer == 0)
                    {
                        parts[0].part.setSprite = 2 + eat;
                        parts[0].part.smer = (int)Direction.DIR_RIGHT;
                    }
                    else if(prev_smer == 1)
                    {
                        parts[0].part.setSprite = 3 + eat;
                        parts[0].part.smer = (int)Direction.DIR_RIGHT;
                    }
                    else if(prev_smer == 2)
                    {
                        parts[0].part.setSprite = 4 + eat;
                        parts[0].part.smer = (int)Direction.DIR_RIGHT;
                    }
                }
                else { screenCrash(); return; }
                break;
            case 2:
                if (checkPosition(x, --y))
                {
                    if (prev_smer == 1)
                    {
                        parts[0].part.setSprite = 2 + eat;
                        parts[0].part.smer = (int)Direction.DIR_DOWN;
                    }
                    else if(prev_smer == 2)
                    {
                        parts[0].part.setSprite = 3 + eat;
                        parts[0].part.smer = (int)Direction.DIR_DOWN;
                    }
                    else if(prev_smer == 3)
                    {
                        parts[0].part.setSprite = 4 + eat;
                        parts[0].part.smer = (int)Direction.DIR_DOWN;
                    }
                }
                else { screenCrash(); return; }
                break;
            case 3:
                if (checkPosition(--x, y))
                {
                    if (prev_smer == 0)
                    {
                        parts[0].part.setSprite = 4 + eat;
                        parts[0].part.smer = (int)Direction.DIR_LEFT;
                    }
                    else if (prev_smer == 2)
                    {
                        parts[0].part.setSprite = 2 + eat;
                        parts[0].part.smer = (int)Direction.DIR_LEFT;
                    }
                    else if(prev_smer == 3)
                    {
                        parts[0].part.setSprite = 3 + eat;
                        parts[0].part.smer = (int)Direction.DIR_LEFT;
                    }
                }
                else { screenCrash(); return; }
                break;
        }

        // Without growth, the second-to-last part becomes the tail (sprite 0) and the old tail is
        // destroyed, so the length stays the same. After eating, the length rises by one, and eat
        // = 3 marks the old head for the offset on the next step.
        if (!growing)
        {
            parts[parts.Count - 2].part.setSprite = 0;
            Destroy(parts[parts.Count - 1].part.gameObject);
            parts.RemoveAt(parts.Count - 1);
            eat = 0;
        }
        else
        {
            eat = 3;
        }

        // The new head always gets sprite 1 and is rotated for smer.
        parts.Insert(0, createPart(x, y, 1, smer));
        growing = false;
        prev_smer = smer;
    }
    void createRat()
    {
        Debug.Log("createRat_method");
        int x, y;
        bool bad;
        do
        {
            bad = false;
            // Random.value lies in [0,1] and the cast truncates toward zero; for example, 0.95
            // gives 0.45*18 = 8.1, so x = 8. Any product between -1 and 1 becomes 0, so 0 comes up
            // about twice as often as other values.
            x = (int)((Random.value - 0.5) * 2 * screenX);
            y = (int)((Random.value - 0.5) * 2 * screenY);
            // Redraws until the cell is off the snake; the loop has no cap on tries.
            foreach (var p in parts)
            {
                if (p.x == x && p.y == y)
                {
                    bad = true;
                    break;
                }
            }
        } while (bad);

        this.rat = new Rat();
        this.rat.rat = GameObject.Instantiate<RatPart>(this.rat_prefab);
        this.rat.create(x, y);
        // Sound index 0 marks a new rat and index 1 an eaten one (see eatRat).
        Camera.main.GetComponent<SoundManagerScript>().playSoundFromList(0, 0.8f);
    }

    Part createPart(int x, int y, int i, int smer)
    {
        Part p = new Part();
        p.part = GameObject.Instantiate<SnakePart>(this.snake_prefab);
        p.create(x, y, i, smer);
        return p;
    }

    bool checkPosition(int x, int y)
    {

        // The rat test runs first, so the rat's cell counts as free, and it calls eatRat as a side
        // effect.
        if (this.rat != null && this.rat.x == x && this.rat.y == y)
        {
            eatRat();
            return true;
        }
        if (x < -screenX || x > screenX || y < -screenY || y > screenY)
        {
            gameOverWindow.content = "Had narazil do plotu!";
            return false;
        }

        // Every part is tested, the tail included, so stepping into the cell the tail is about to
        // leave also ends the game.
        foreach (var p in this.parts)
        {
            if (x == p.x && y == p.y)
            {
                gameOverWindow.content = "Had kousnul sám sebe!";
                return false;
            }
        }

        return true;
    }
    void screenCrash()
    {
        gameStopped = true;
        // finish is invoked by its method name as a string, so renaming it stops the game-over
        // window from appearing.
        Invoke("finish", 0.4f);
    }
    void eatRat()
    {
        Destroy(this.rat.rat.gameObject);
        this.rat = null;
        // createRat is also invoked by name; during this 0.5 s there is no rat on the board.
        Invoke("createRat", 0.5f);
        growing = true;
        // Each rat shortens the step by 2% down to a floor of 0.175 s: 0.4 becomes 0.392, and the
        // floor is reached on the 41st rat.
        timeOut = (timeOut * 0.98f > 0.175f) ? timeOut * 0.98f : 0.175f;
        Debug.Log("timeOut: " + timeOut);
        score += 50;
        txtScore.text = "SKÓRE: " + score.ToString();
        Camera.main.GetComponent<SoundManagerScript>().playSoundFromList(1, 0.8f);
    }
    public void playAgain()
    {
        // Clearing the flag before reloading makes the next Start skip the instruction dialog.
        Show_instructions = false;
        busy.load_level("snake");
    }

    // Update is called once per frame
    void Update ()
    {
        // Only the timer increment is guarded; once stopped, timer keeps its value.
        if(!gameStopped)
        timer += Time.deltaTime;
        // After a step, timer is 0, and while stopped it no longer grows, so no further steps
        // fire.
        if(timer > timeOut)
        {            
            move(smer);
            timer = 0;
        }

        if (Input.GetKey("up"))
        {
            // The key is tested against prev_smer, not smer, so a quick second key within one step
            // still cannot reverse the snake onto its neck.
            if (prev_smer != 2) 
                smer = 0;        
                    
        }
        else if (Input.GetKey("right"))
        {
            if (prev_smer !=3) 
                smer = 1;
                    
        }
        else if (Input.GetKey("down"))
        {
            if (prev_smer != 0)
                smer = 2;
            
        }
        else if (Input.GetKey("left"))
        {
            if (prev_smer != 1) 
                smer = 3;
        }

        // The Count check skips taps that come before initialize has built the snake.
        if(Input.GetMouseButtonDown(0) && this.parts.Count > 0)
        {
            Vector3 mousePos = Input.mousePosition;
            mousePos.z = -10;
            mousePos = Camera.main.ScreenToWorldPoint(mousePos);

            // A tap turns perpendicular to the last executed direction, as the arrow keys do:
            // moving sideways picks up or down by tap height against the head, moving vertically
            // picks left or right.
            if (prev_smer % 2 > 0)
            {
                if(mousePos.y > parts[0].part.gameObject.transform.position.y)
                smer = 0;
                else smer = 2;
            }
            else
            {
                if(mousePos.x > parts[0].part.gameObject.transform.position.x)
                smer = 1;
                else smer = 3;
            }

            Camera.main.GetComponent<SoundManagerScript>().playNativeSound("click");
        }
    }
}
