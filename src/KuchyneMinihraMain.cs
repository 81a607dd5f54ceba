/*
 * Runs a hot/cold clicking minigame. After an optional instruction dialog, play() clears the end
 * flag, and Update then spawns cards on random cells of a 3x3 grid. Each card reports back through
 * karta_clicked or karta_timed_out. Clicking a cold card scores, while clicking a hot card or
 * letting a cold card time out ends the round through show_failed and ukoncit. The pozice set,
 * shared by spawning and both callbacks, keeps two cards off the same cell. A restart reloads the
 * scene with Show_instructions false, so the dialog is skipped once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class KuchyneMinihraMain : MonoBehaviour {
	float showTimer, accTimer;
	public int counter = 0;
	public GameObject prefab_karta;
	public Text txt_bodu;
	public GameObject click_efect;
	public GameObject bgd;
	public GUI_Menu_Pauza_script menu_pauza;
	public GUI_Minigame_Losing_Box_script dlg_losing;
	public Btn_pauza_script btn_pauza;
	public GameObject scoreboard;
	public GUI_Default_Dialog_Box_Script start_dialog;
	public GameObject karta_pos0, karta_pos_x, karta_pos_y;

	public static bool Show_instructions = true;
	public GameObject platno;
	public GUI_Busy_script busy;

	public int newCardSound, coldSound, failSound;

	// Use this for initialization
	void Start () {
		// The setting runs from 0 to 100 and is scaled to AudioSource's 0 to 1 volume.
		Camera.main.GetComponent<AudioSource>().volume = (float)Settings.Instance.music_vol/100f;
        
		txt_bodu.text = "0";

		//pozice soucastek
		Camera.main.transform.position = new Vector3( 0f,0f, 2f - (1f/(Camera.main.aspect)) * 13.75f);
		bgd.transform.position = new Vector3( 0f, (0.75f-(1f/(Camera.main.aspect)))*7.73f, 2f);
		// Adds the background's distance from the camera to its z, which doubles the
		// camera-to-background gap. At a 4:3 aspect the camera z is 2 - 0.75 * 13.75 = -8.3125,
		// and the background z goes from 2 to 12.3125.
		bgd.transform.position = new Vector3( bgd.transform.position.x, bgd.transform.position.y, bgd.transform.position.z + (bgd.transform.position.z - Camera.main.transform.position.z));
		// The offsets grow linearly with (aspect - 1.3333). At 4:3 the canvas sits at (0, 0.48,
		// -0.34).
		platno.transform.position = new Vector3( 0f, 0.48f + 1.53f*((1f*Camera.main.aspect)-1.3333f), -0.34f + 2.3175f*((1f*Camera.main.aspect)-1.3333f));
		
		//menu
		menu_pauza.gameObject.SetActive(false);
		menu_pauza.restart = () => {
			hrat_znovu();
		};
		menu_pauza.quit = () => {
			busy.load_level("rozcestnik");
		};
		btn_pauza.gameObject.SetActive(false);
		scoreboard.SetActive(false);
		dlg_losing.konec = () => {
			busy.load_level("rozcestnik");
		};
		dlg_losing.znovu = () => {
			hrat_znovu();
		};
		
		// Show_instructions is static, so it survives a scene reload. The else branch sets it back
		// to true, so only the one reload after hrat_znovu skips the dialog.
		if(Show_instructions == true){
			start_dialog.title = "Minihra Horké / studené";
			start_dialog.content_b = "Klikej na studené předměty\na vyhýbej se předmětům,\n které mohou být horké.";
			start_dialog.btn_text = "Start!";
			start_dialog.show();
			start_dialog.closed = () => {
				play();
			};
		}else{
			Show_instructions = true;
			play();
		}
	}
	
	/// <summary>
	/// end starts out true from its field initializer, so Update does nothing until this runs.
	/// </summary>
	void play(){
		end = false;
		btn_pauza.gameObject.SetActive(true);
		scoreboard.SetActive(true);
	}
	
	public float showTime = 0.5f, spotTime = 2f;
	float accTime = 1f;
	public float timeout = 3;
	bool end = true;
	
	/// <summary>
	/// Holds the ToString text of every occupied spawn position. An entry is removed when its card
	/// is clicked or times out.
	/// </summary>
	public HashSet<string> pozice = new HashSet<string>();
	
	void Update () {
		if(end)return;
		showTimer += Time.deltaTime;
		accTimer += Time.deltaTime;

		// Once per accTime (1 s), spotTime shrinks by 1% while it is above 0.1, so spawns speed up
		// over time. Example: 2 becomes 1.98 after the first tick. timeout shrinks by 0.1% while
		// it is above 1.
		if(accTimer > accTime){
			if(spotTime > 0.1){
				spotTime *= 0.99f;
			}
			if(timeout > 1){
				timeout *= 0.999f;
			}
			accTimer = 0;
		}

		if(showTimer > showTime){
			GameObject karta = null;
			Vector3 center = karta_pos0.transform.position;
			Vector3 offsetx = karta_pos_x.transform.position - center;
			Vector3 offsety = karta_pos_y.transform.position - center;
			//spawnin karet
			Vector3 poz3;
			// The integer Random.Range(-1, 2) returns -1, 0 or 1, which picks one of 9 cells
			// around karta_pos0.
			poz3 = center + UnityEngine.Random.Range(-1,2) * offsetx + UnityEngine.Random.Range(-1,2) * offsety;
			
			// If the chosen cell is occupied, nothing spawns on this tick, but the timer below
			// still resets.
			if(!pozice.Contains(poz3.ToString())){
				pozice.Add(poz3.ToString());
				karta = Instantiate (prefab_karta,poz3, Quaternion.identity) as GameObject;
				karta.transform.localScale = new Vector3 (0.36f, 0.36f);
				karta.transform.parent = platno.transform;
				KuchyneMinihraKarta kKarta = karta.GetComponent<KuchyneMinihraKarta>();
				// Each card has an even chance of being hot.
				kKarta.is_hot = UnityEngine.Random.value < 0.5;
				kKarta.main = this;  
				Camera.main.GetComponent<SoundManagerScript>().playSoundFromList(newCardSound, 0.8f);
			}else Debug.Log("Nevykresluji");
			
			showTimer = 0;
			// The next spawn interval is drawn from [spotTime, spotTime + 0.1].
			showTime = UnityEngine.Random.Range(spotTime, spotTime + 0.1f);
		}
	}

	/// <summary>
	/// Shows and saves counter*50, the score shown during the game; highScores index 1 belongs to
	/// this minigame.
	/// </summary>
	void show_failed(string msg){		
		Camera.main.GetComponent<SoundManagerScript>().playSoundFromList(failSound, 0.8f);
		dlg_losing.content = msg;
		int sc = counter * 50;
		dlg_losing.score = "Bodů: " + sc;
		// The score is saved only when it is strictly higher than the stored one.
		if(sc > Settings.Instance.highScores[1]){
			Settings.Instance.highScores[1] = sc;
			Settings.Instance.save();
		}
		dlg_losing.show();
		btn_pauza.gameObject.SetActive(false);
		scoreboard.SetActive(false);
	}
	public void karta_clicked(KuchyneMinihraKarta karta){
		if(end)return;
		// The effect is moved a quarter of the way from the card toward the camera, which places
		// it in front of the card.
		GameObject efekt = Instantiate (click_efect,karta.gameObject.transform.position, Quaternion.identity) as GameObject;
		efekt.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		efekt.transform.position = new Vector3( efekt.transform.position.x - (efekt.transform.position.x - Camera.main.transform.position.x)/4 
								    , efekt.transform.position.y - (efekt.transform.position.y - Camera.main.transform.position.y)/4 
								    ,efekt.transform.position.z - (efekt.transform.position.z- Camera.main.transform.position.z)/4);
		
		// A hot card is not destroyed here. ukoncit keeps it and moves it into view instead.
		if(karta.is_hot){
			
			show_failed("Objekt byl horký!\nNeměl jsi na něj klikat!");
			ukoncit(karta);
		}else{
			counter++;
			txt_bodu.text = (counter * 50).ToString();
			UnityEngine.Object.Destroy (karta.gameObject);
			Camera.main.GetComponent<SoundManagerScript>().playSoundFromList(coldSound, 0.8f);
		}
		// The card's position can still be read after Destroy, because Unity destroys objects at
		// the end of the frame.
		pozice.Remove(karta.gameObject.transform.position.ToString());
		Debug.Log("Destroy called!");
		
	
	}
	public void karta_timed_out(KuchyneMinihraKarta karta){
		if(end)return;
		// The cell is freed before branching, so it is released in both outcomes.
		pozice.Remove(karta.gameObject.transform.position.ToString());
		if(!karta.is_hot){
			show_failed("Objekt byl studený!\nMěl jsi na něj kliknout!");
			ukoncit(karta);
			Camera.main.GetComponent<SoundManagerScript>().playSoundFromList(failSound, 0.8f);
		}else{
			UnityEngine.Object.Destroy (karta.gameObject);
		}
	}

	/// <summary>
	/// Setting end makes Update and both card callbacks return early from now on. The failing card
	/// must carry a SmoothMove component, which is asked to move it to a fixed point 2.7 units
	/// ahead of the camera along z over 0.7.
	/// </summary>
	void ukoncit(KuchyneMinihraKarta karta){		
		end = true;
		SmoothMove sm = karta.gameObject.GetComponent<SmoothMove>();
		sm.moveTo(new Vector3(0f,0.55f, Camera.main.transform.position.z+2.7f), 0.7f);
		
	}
	
	public void hrat_znovu(){
		// This skips the instruction dialog on the reload (see Start).
		Show_instructions = false;
		busy.load_level("kuchyne_minihra");
	}
	
}
