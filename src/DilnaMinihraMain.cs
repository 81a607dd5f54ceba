/*
 * Runs a shell-game minigame over four bottles. Two random bottles are poison and the rest water
 * or juice; all are shown, covered, then shuffled by animated swaps whose speed and count grow
 * with the score. Each swap adds two to cnt_moving, and decrement_moving starts the next swap when
 * the count reaches zero. cnt_uncovered doubles as the input lock: picks are accepted only while
 * it is below 2, and it falls to 0 only after the last swap. Two safe picks score a point and
 * start a new round, a poison pick costs a life, and at zero lives the score is recorded in
 * high-score slot 2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DilnaMinihraMain : MonoBehaviour {
    /// <summary>
    /// Indexed by slot. swap exchanges entries, so each index names the bottle headed into that
    /// slot; the code assumes exactly four bottles.
    /// </summary>
    public GameObject[] flasky;
    public GameObject scoreBoard;
    public GameObject liveBoard;
    public GUI_Default_Dialog_Box_Script startDialog;
    public GUI_Menu_Pauza_script menuPause;
    public GUI_Winning_Dialog_Box_script winningWindow;
    public GUI_Minigame_Losing_Box_script gameOverWindow;
    public Btn_pauza_script btnPause;
    public Text txt_bodu;

    public Sprite[] jed;
    public Sprite[] voda;
    public Sprite[] dzus;

    public GUI_Busy_script busy;

    // internal state
    int zivotu = 3;
    int bodu = 0;
    /// <summary>
    /// Starting at 2 locks out picks until the first shuffle finishes.
    /// </summary>
    int cnt_uncovered = 2;
    int cnt_moving;
    int swaps_left;

    public static bool ShowInstructions = true;

    // Use this for initialization
    void Start () {
        // Kompenzace odlisne velikosti Canvasu v editoru a alternativni pruhledne casti mobilu pro reklamu
        Camera.main.transform.position = new Vector3(0, 3.0f * (Camera.main.aspect - 1.333f), -9.2f - 7 * (1.777f - Camera.main.aspect));
        Camera.main.GetComponent<AudioSource>().volume = Settings.Instance.music_vol / 100.0f;
        txt_bodu.text = "SKÓRE: "+bodu.ToString();
        liveBoard.GetComponent<GUI_LivesBoardScript>().setLivesNumber(zivotu);

        // dialogs
        menuPause.restart = delegate {
            playAgain();
        };
        menuPause.quit = delegate {
            busy.load_level("rozcestnik");
        };

        winningWindow.button2action = delegate {
            playAgain();
        };
        winningWindow.quit = delegate {
            busy.load_level("rozcestnik");
        };

        gameOverWindow.znovu = delegate {
            playAgain();
        };
        gameOverWindow.konec = delegate {
            busy.load_level("rozcestnik");
        };

        startDialog.button2action = delegate {
            busy.load_level("rozcestnik");
        };


        // Intro or start
        if (ShowInstructions)
        {
            startDialog.title = "Minihra Jedovaté láhve";
            startDialog.content_b= "Vybírej jen nápoje a vyhýbej se otráveným lahvím!";
            startDialog.btn_text = "Start!";

            startDialog.show();
            startDialog.closed = delegate () {
                play();
            };
        }
        else
        {
        	ShowInstructions = true;
            play();
        }
    }

    private void finish(string msg)
    {
        gameOverWindow.content = msg;
        // bodu counts rounds won; the displayed and stored score is 100 per round, saved only when
        // it beats slot 2.
        int score = bodu * 100;
        gameOverWindow.score = "Bodů: " + score;
        if (score > Settings.Instance.highScores[2])
        {
            Settings.Instance.highScores[2] = score;
            Settings.Instance.save();
        }
        gameOverWindow.show();
        btnPause.gameObject.SetActive(false);
        scoreBoard.SetActive(false);
    }

    private void swap(int left, int right, string anim1, string anim2)
    {
        // Animations speed up with the score: bodu 0 gives 0.5, 6 gives 1.0, 12 gives 1.5.
        float speed = (1.0f + bodu/6.0f)/2.0f;

        Animator anim;
        anim = flasky[left].GetComponent<Animator> ();
        anim.Play(anim1);
        anim.speed = speed;
        anim = flasky[right].GetComponent<Animator> ();
        anim.Play(anim2);
        anim.speed = speed;
        cnt_moving += 2;

        // The array is swapped at once while the animations are still running, so clicks later map
        // to final positions.
        GameObject tmp = flasky[left];
        flasky[left] = flasky[right];
        flasky[right] = tmp;
    }

    /// <summary>
    /// The swap helpers choose a pair at distance 1, 2 or 3 and a matching pair of clips; swap_3u
    /// and swap_3d always exchange the outer slots 0 and 3.
    /// </summary>
    private void swap_1d(int left)
    {
        swap(left, left + 1, "move_rd_1", "move_lu_1");
    }

    private void swap_1u(int left)
    {
        swap(left, left + 1, "move_ru_1", "move_ld_1");
    }

    private void swap_2u(int left)
    {
        swap(left, left + 2, "move_ru_2", "move_ld_2");
    }

    private void swap_2d(int left)
    {
        swap(left, left + 2, "move_rd_2", "move_lu_2");
    }

    private void swap_3u()
    {
        swap(0, 3, "move_ru_3", "move_ld_3");
    }

    private void swap_3d()
    {
        swap(0, 3, "move_rd_3", "move_lu_3");
    }

    private void swap_random_1(int left)
    {
        if (Random.value < 0.5)
        {
            swap_1u(left);
        }
        else
        {
            swap_1d(left);
        }
    }

    private void swap_random_2(int left)
    {
        if (Random.value < 0.5)
        {
            swap_2u(left);
        }
        else
        {
            swap_2d(left);
        }
    }

    private void swap_random_3()
    {
        if (Random.value < 0.5)
        {
            swap_3u();
        }
        else
        {
            swap_3d();
        }

    }

    private void random_swap()
    {
        // Post-decrement: with swaps_left 3, three calls shuffle and the fourth sets cnt_uncovered
        // to 0, unlocking picks.
        if (swaps_left-- > 0)
        {
            float rnd = Random.value;

            // Each branch with two swaps uses disjoint pairs: 0-1 with 2-3, 0-2 with 1-3, or 0-3
            // with 1-2. Two concurrent animations therefore never move the same bottle.
            if (rnd < 0.2)
            {
                swap_random_1(0);
                swap_random_1(2);
            }
            else if (rnd < 0.4)
            {
                swap_random_2(0);
                swap_random_2(1);
            }
            else if (rnd < 0.6)
            {
                // Truncating a value below 2.999 yields 0, 1 or 2, each a valid left slot for an
                // adjacent pair among four.
                int kolik = (int)Random.Range(0.0f, 2.999f);
                swap_random_1(kolik);
            }
            else if (rnd < 0.8)
            {
                int kolik = (int)Random.Range(0.0f, 1.999f);
                swap_random_2(kolik);
            }
            else if (rnd < 0.9)
            {
                swap_random_3();
            }
            else
            {
                swap_random_3();
                swap_random_1(1);
            }
        }
        else
        {
            cnt_uncovered = 0;
        }
    }

    public void decrement_moving()
    {
        // The next shuffle waits until every animation of the current step has finished, two or
        // four depending on the branch.
        if (--cnt_moving == 0)
        {
            random_swap();
        }
    }

    private void set_random_items() {
        foreach (GameObject flaska in flasky) {
            FlaskaItem item = flaska.GetComponent<FlaskaItem>();
            if (Random.value > 0.5) {
                item.sprites = voda;
            } else {
                item.sprites = dzus;
            }
            // Each bottle is water or juice at 50/50 and its sprite index is reset before poison
            // is assigned.
            item.sprite = 0;
            item.isPoison = false;
        }

        // set 2 random poison
        int first = (int)Random.Range(0.0f, 3.999f);
        int second = (int)Random.Range(0.0f, 2.999f);
        // Shifting second past first gives two distinct slots: first 1 with second 1 becomes 2,
        // while second 0 stays 0.
        if (second >= first) {
            ++second;
        }

        flasky[first].GetComponent<FlaskaItem>().sprites = jed;
        flasky[first].GetComponent<FlaskaItem>().isPoison = true;
        flasky[second].GetComponent<FlaskaItem>().sprites = jed;
        flasky[second].GetComponent<FlaskaItem>().isPoison = true;
    }

    private void showBottles()
    {
        foreach (GameObject hit in flasky) {
            FlaskaItem flaska = hit.GetComponent<FlaskaItem>();
            flaska.turnRight();
        }
    }

    private void hideBottles() {
        foreach (GameObject hit in flasky) {
            FlaskaItem flaska = hit.GetComponent<FlaskaItem>();
            flaska.turnLeft();
        }
    }

    private IEnumerator game() { 
        yield return new WaitForSeconds(3.0f);

        // covering
        hideBottles();

        yield return new WaitForSeconds(1.0f);

        // bodu 0 gives 3 swaps and bodu 9 gives 6; it reaches 10 at bodu 21 and the cap holds it
        // there.
        swaps_left = bodu / 3 + 3;
        if (swaps_left > 10)
        {
            swaps_left = 10;
        }
        random_swap();
    }

    /// <summary>
    /// Turns every bottle face up and reshuffles. Contents are not re-randomised; only play() does
    /// that.
    /// </summary>
    private IEnumerator restart() { 
        yield return new WaitForSeconds(0.5f);
        foreach (GameObject go in flasky) {
            FlaskaItem flaska = go.GetComponent<FlaskaItem>();
            if (!flaska.isTurned) {
                flaska.turnRight();
            }
        }
        yield return new WaitForSeconds(1.0f);
        StartCoroutine("game");
    }

    /// <summary>
    /// Reveals the safe bottles after a poison pick, then goes to another round or ends the game
    /// depending on lives left.
    /// </summary>
    private IEnumerator show_good() {
        yield return new WaitForSeconds(0.5f);

        foreach (GameObject go in flasky) {
            FlaskaItem flaska = go.GetComponent<FlaskaItem>();
            if (!flaska.isPoison && !flaska.isTurned) {
                flaska.turnRight();
            }
        }

        yield return new WaitForSeconds(0.5f);
        if (zivotu > 0) {
            StartCoroutine("restart");
        } else {
            finish("Konec hry. Dosažené skóre: ");
        }
    }

    public void flaska_hit(GameObject hit) {
        // Picks are ignored while the pause menu is open or while the lock is at 2.
        if (cnt_uncovered < 2 && !menuPause.isActiveAndEnabled) {
            int idx = 0;
            for (; idx < 4; ++idx) {
                if (flasky[idx] == hit) break;
            }
            FlaskaItem flaska = flasky[idx].GetComponent<FlaskaItem>();
            
            if (!flaska.isTurned) {
                flaska.turnRight();
                if (!flaska.isPoison) {
                    // The second safe pick scores after a one-second delay and starts a new round.
                    if (++cnt_uncovered == 2) {
                        Invoke("addBody", 1.0f);
                        StartCoroutine("restart");
                    }
                } else {
                    // broken! kill all tiles
                    cnt_uncovered = 2;
                    Invoke("loseLife", 1.0f);
                    StartCoroutine("show_good");
                }
            }
        }
    }

    private void loseLife() {
        --zivotu;
        liveBoard.GetComponent<GUI_LivesBoardScript>().setLivesNumber(zivotu);
    }

    private void addBody() {
        ++bodu;
        // The label shows 100 per point, matching the score passed to finish.
        txt_bodu.text = "SKÓRE: " + (bodu*100).ToString();
    }

    private void play() {
        scoreBoard.SetActive(true);
        liveBoard.SetActive(true);
        btnPause.gameObject.SetActive(true);
        // This is the only place bottle contents are chosen, so a new layout needs a fresh play().
        set_random_items();
        showBottles();
        StartCoroutine("game");
    }

	public void playAgain()
	{
		// Intro or start without
		DilnaMinihraMain.ShowInstructions = false;
        // The reload skips the intro, because Start sees the flag cleared.
        busy.load_level("dilna_minihra");
	}
}
