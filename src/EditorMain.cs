/*
 * Runs the character editor scene by restoring the saved figure from the Settings singleton and
 * then attaching callbacks. Each ObjectSwapScript picker (face, hair, eyes, shirt, trousers,
 * shoes) pushes its chosen sprite into the matching ch_ preview Image; hair and eyes also update
 * the image of that sex's button. A sex change reported by the face picker re-applies that sex's
 * saved picks through swapObjects. Saving writes only the current sex's g_ or b_ slots plus isGirl
 * back to Settings and persists them, so the other sex's stored choices stay as they were.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public class EditorMain : MonoBehaviour {


	public GUI_Menu_Pauza_script menu_pauza;
	public GUI_Default_Dialog_Box_Script startDialog;
	public Btn_pauza_script menuButton;
	public Text buttonExit;
	public Text buttonSave;
	public GUI_Busy_script busy;

	/// <summary>
	/// Picker objects; each must carry an ObjectSwapScript, because every access goes through
	/// GetComponent&lt;ObjectSwapScript&gt;().
	/// </summary>
	public GameObject xicht;
	public GameObject vlasy;
	public GameObject oci;
	public GameObject triko;
	public GameObject kalhoty;
	public GameObject boticky;
	/// <summary>
	/// Preview figure; each ch_ object needs an Image whose sprite is overwritten from the pickers,
	/// except ch_body, whose sprite comes from g_body or b_body.
	/// </summary>
	public GameObject ch_body;
	public GameObject ch_xicht;
	public GameObject ch_vlasy;
	public GameObject ch_oci;
	public GameObject ch_triko;
	public GameObject ch_kalhoty;
	public GameObject ch_boticky;

	/// <summary>
	/// Hair and eye buttons exist once per sex; only the set matching isGirl gets the selected
	/// sprite copied in.
	/// </summary>
	public GameObject btn_g_vlasy_1;
	public GameObject btn_g_oci_1;
	public GameObject btn_b_vlasy_1;
	public GameObject btn_b_oci_1;
	
	/// <summary>
	/// The sex callback in Start toggles both of these, while setObjectsFromSettings only activates
	/// the one for the saved sex.
	/// </summary>
	public GameObject btn_g_vlasy_oci_2;
	public GameObject btn_b_vlasy_oci_2;
	
	/// <summary>
	/// Indexed by the face picker's selectedObject, so each array needs an entry for every face
	/// index; for example, face 3 reads g_body[3] or b_body[3].
	/// </summary>
	public Sprite[] g_body;
	public Sprite[] b_body;

	/// <summary>
	/// The spriteChangeCallback lambdas read this field at call time, so they follow any later sex
	/// change.
	/// </summary>
	public bool isGirl = false;


	void Start () {
		// music_vol is treated as a percentage; the float cast keeps the division from truncating,
		// so 75 becomes 0.75 rather than 0.
		Camera.main.GetComponent<AudioSource> ().volume = (float)Settings.Instance.music_vol / 100;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// buttonExit leaves without saving (the pause menu's quit), buttonSave saves and goes on
		// (its restart).
		buttonExit.text = "Zpět bez uložení";
		buttonSave.text = "Uložit a ukončit";

		// The choices are stored and saved before the scene load starts.
		menu_pauza.restart = () => {
			saveCharacterSettings ();
			busy.load_level ("rozcestnik");
		};
		
		// Leaves without writing to Settings, so edits made in this session are dropped.
		menu_pauza.quit = () => {
			busy.load_level ("uvodni_obrazovka");
		};

		// The menu button is activated only once the dialog is closed or dismissed, or when the
		// dialog is not shown at all.
		startDialog.closed = () => {
			menuButton.gameObject.SetActive(true);
		};

		// Besides closing, this clears showEditorInvite and saves at once, so the invite is
		// skipped on later visits even if the user then quits without saving.
		startDialog.button2action = () => {
			startDialog.hide();
			menuButton.gameObject.SetActive(true);
			Settings.Instance.showEditorInvite = false;
			Settings.Instance.save();
		};

		if (Settings.Instance.showEditorInvite) {
			startDialog.title = "Instrukce";
			startDialog.btn_text = "OK";
			startDialog.btn_text2 = "Už nezobrazovat";
			startDialog.content_b = "Vytvoř si svoji postavičku, která bude provázet mladšího brášku celou hrou. Můžeš přizpůsobit jednotlivé části těla a oblečení podle svých představ.";
			startDialog.gameObject.SetActive (true);
		} else {
			menuButton.gameObject.SetActive(true);
		}

		// Restores the figure before any of the callbacks below are attached.
		setObjectsFromSettings ();

		// The body sprite follows the face index rather than the face sprite, pairing each face
		// with the body art at the same index.
		xicht.GetComponent<ObjectSwapScript>().spriteChangeCallback = (sprite) => {
			ch_xicht.GetComponent<Image>().sprite = sprite;
			if(isGirl){
				ch_body.GetComponent<Image>().sprite = g_body[xicht.GetComponent<ObjectSwapScript>().selectedObject];
			}else{
				ch_body.GetComponent<Image>().sprite = b_body[xicht.GetComponent<ObjectSwapScript>().selectedObject];
			}

		};

		// The lambda parameter shadows the field; changeSex updates the field first, so
		// swapObjects and later sprite callbacks read the new sex.
		xicht.GetComponent<ObjectSwapScript>().sexChangeCallback = (isGirl) => {
			changeSex(isGirl);
			if(isGirl){
				btn_g_vlasy_oci_2.SetActive(true);
				btn_b_vlasy_oci_2.SetActive(false);
			}else{
				btn_g_vlasy_oci_2.SetActive(false);
				btn_b_vlasy_oci_2.SetActive(true);
			}

		};

		oci.GetComponent<ObjectSwapScript>().spriteChangeCallback = (sprite) => {
			ch_oci.GetComponent<Image>().sprite = sprite;
			
			if(isGirl){
				btn_g_oci_1.GetComponent<Image>().sprite = sprite;
			}else{
				btn_b_oci_1.GetComponent<Image>().sprite = sprite;
			}
		};

		vlasy.GetComponent<ObjectSwapScript>().spriteChangeCallback = (sprite) => {
			ch_vlasy.GetComponent<Image>().sprite = sprite;
			if(isGirl){
				btn_g_vlasy_1.GetComponent<Image>().sprite = sprite;
			}else{
				btn_b_vlasy_1.GetComponent<Image>().sprite = sprite;
			}
		};

		triko.GetComponent<ObjectSwapScript>().spriteChangeCallback = (sprite) => {
			ch_triko.GetComponent<Image>().sprite = sprite;
		};

		kalhoty.GetComponent<ObjectSwapScript>().spriteChangeCallback = (sprite) => {
			ch_kalhoty.GetComponent<Image>().sprite = sprite;
		};

		boticky.GetComponent<ObjectSwapScript>().spriteChangeCallback = (sprite) => {
			ch_boticky.GetComponent<Image>().sprite = sprite;
		};
	}



	private void changeSex(bool isGirl){
		this.isGirl = isGirl;
		swapObjects ();
	}

	/// <summary>
	/// Hands five pickers the saved index for the current sex via sexSwap and refreshes that sex's
	/// hair and eye buttons. It then copies every picker's selected sprite into the preview. The
	/// face picker gets no saved index here; its current selection is only redrawn.
	/// </summary>
	private void swapObjects(){
		if (isGirl) {
			oci.GetComponent<ObjectSwapScript>().sexSwap(Settings.Instance.g_oci);
			vlasy.GetComponent<ObjectSwapScript>().sexSwap(Settings.Instance.g_vlasy);
			kalhoty.GetComponent<ObjectSwapScript>().sexSwap(Settings.Instance.g_kalhoty);
			triko.GetComponent<ObjectSwapScript>().sexSwap(Settings.Instance.g_triko);
			boticky.GetComponent<ObjectSwapScript>().sexSwap(Settings.Instance.g_boticky);
			btn_g_oci_1.GetComponent<Image>().sprite = oci.GetComponent<ObjectSwapScript>().getSelectedSprite();
			btn_g_vlasy_1.GetComponent<Image>().sprite = vlasy.GetComponent<ObjectSwapScript>().getSelectedSprite();
		} else {
			oci.GetComponent<ObjectSwapScript>().sexSwap(Settings.Instance.b_oci);
			vlasy.GetComponent<ObjectSwapScript>().sexSwap(Settings.Instance.b_vlasy);
			kalhoty.GetComponent<ObjectSwapScript>().sexSwap(Settings.Instance.b_kalhoty);
			triko.GetComponent<ObjectSwapScript>().sexSwap(Settings.Instance.b_triko);
			boticky.GetComponent<ObjectSwapScript>().sexSwap(Settings.Instance.b_boticky);
			btn_b_oci_1.GetComponent<Image>().sprite = oci.GetComponent<ObjectSwapScript>().getSelectedSprite();
			btn_b_vlasy_1.GetComponent<Image>().sprite = vlasy.GetComponent<ObjectSwapScript>().getSelectedSprite();
		}
		
		ch_xicht.GetComponent<Image> ().sprite = xicht.GetComponent<ObjectSwapScript> ().getSelectedSprite ();
		ch_oci.GetComponent<Image> ().sprite = oci.GetComponent<ObjectSwapScript> ().getSelectedSprite ();
		ch_vlasy.GetComponent<Image> ().sprite = vlasy.GetComponent<ObjectSwapScript> ().getSelectedSprite ();
		ch_triko.GetComponent<Image> ().sprite = triko.GetComponent<ObjectSwapScript> ().getSelectedSprite ();
		ch_kalhoty.GetComponent<Image> ().sprite = kalhoty.GetComponent<ObjectSwapScript> ().getSelectedSprite ();
		ch_boticky.GetComponent<Image> ().sprite = boticky.GetComponent<ObjectSwapScript> ().getSelectedSprite ();

	}

	/// <summary>
	/// Does the same as the pause menu's restart action: save, then load rozcestnik.
	/// </summary>
	public void saveAndExitBtn(){
		saveCharacterSettings ();
		busy.load_level ("rozcestnik");
	}

	/// <summary>
	/// Only the slots for the current sex are written. The other sex's saved picks stay untouched.
	/// setNewGame is cleared, and a single save call persists everything.
	/// </summary>
	private void saveCharacterSettings(){
		if (isGirl) {
			Settings.Instance.g_xicht = xicht.GetComponent<ObjectSwapScript>().selectedObject;
			Settings.Instance.g_oci = oci.GetComponent<ObjectSwapScript>().selectedObject;
			Settings.Instance.g_vlasy = vlasy.GetComponent<ObjectSwapScript>().selectedObject;
			Settings.Instance.g_triko = triko.GetComponent<ObjectSwapScript>().selectedObject;
			Settings.Instance.g_kalhoty = kalhoty.GetComponent<ObjectSwapScript>().selectedObject;
			Settings.Instance.g_boticky = boticky.GetComponent<ObjectSwapScript>().selectedObject;
		} else {
			Settings.Instance.b_xicht = xicht.GetComponent<ObjectSwapScript>().selectedObject;
			Settings.Instance.b_oci = oci.GetComponent<ObjectSwapScript>().selectedObject;
			Settings.Instance.b_vlasy = vlasy.GetComponent<ObjectSwapScript>().selectedObject;
			Settings.Instance.b_triko = triko.GetComponent<ObjectSwapScript>().selectedObject;
			Settings.Instance.b_kalhoty = kalhoty.GetComponent<ObjectSwapScript>().selectedObject;
			Settings.Instance.b_boticky = boticky.GetComponent<ObjectSwapScript>().selectedObject;
		}


		Settings.Instance.isGirl = isGirl;
		Settings.Instance.setNewGame = false;
	
		Settings.Instance.save();
	}

	/// <summary>
	/// Each picker receives setIsGirl before its selectedObject is assigned from the saved index
	/// for that sex.
	/// </summary>
	public void setObjectsFromSettings(){
		isGirl = Settings.Instance.isGirl;

		xicht.GetComponent<ObjectSwapScript>().setIsGirl(isGirl);
		oci.GetComponent<ObjectSwapScript>().setIsGirl(isGirl);
		vlasy.GetComponent<ObjectSwapScript>().setIsGirl(isGirl);
		kalhoty.GetComponent<ObjectSwapScript>().setIsGirl(isGirl);
		triko.GetComponent<ObjectSwapScript>().setIsGirl(isGirl);
		boticky.GetComponent<ObjectSwapScript>().setIsGirl(isGirl);

		if (isGirl) {
			// The saved face index is used directly as the body index, so it must lie within
			// g_body.
			ch_body.GetComponent<Image>().sprite = g_body [Settings.Instance.g_xicht];
			xicht.GetComponent<ObjectSwapScript>().selectedObject = Settings.Instance.g_xicht;
			oci.GetComponent<ObjectSwapScript>().selectedObject = Settings.Instance.g_oci;
			vlasy.GetComponent<ObjectSwapScript>().selectedObject = Settings.Instance.g_vlasy;
			kalhoty.GetComponent<ObjectSwapScript>().selectedObject = Settings.Instance.g_kalhoty;
			triko.GetComponent<ObjectSwapScript>().selectedObject = Settings.Instance.g_triko;
			boticky.GetComponent<ObjectSwapScript>().selectedObject = Settings.Instance.g_boticky;
			btn_g_oci_1.GetComponent<Image>().sprite = oci.GetComponent<ObjectSwapScript>().getSelectedSprite();
			btn_g_vlasy_1.GetComponent<Image>().sprite = vlasy.GetComponent<ObjectSwapScript>().getSelectedSprite();
			btn_g_vlasy_oci_2.SetActive(true);
		}else{
			// Same rule for the boy: b_xicht must be a valid index into b_body.
			ch_body.GetComponent<Image>().sprite = b_body [Settings.Instance.b_xicht];
			xicht.GetComponent<ObjectSwapScript>().selectedObject = Settings.Instance.b_xicht;
			oci.GetComponent<ObjectSwapScript>().selectedObject = Settings.Instance.b_oci;
			vlasy.GetComponent<ObjectSwapScript>().selectedObject = Settings.Instance.b_vlasy;
			kalhoty.GetComponent<ObjectSwapScript>().selectedObject = Settings.Instance.b_kalhoty;
			triko.GetComponent<ObjectSwapScript>().selectedObject = Settings.Instance.b_triko;
			boticky.GetComponent<ObjectSwapScript>().selectedObject = Settings.Instance.b_boticky;
			btn_b_oci_1.GetComponent<Image>().sprite = oci.GetComponent<ObjectSwapScript>().getSelectedSprite();
			btn_b_vlasy_1.GetComponent<Image>().sprite = vlasy.GetComponent<ObjectSwapScript>().getSelectedSprite();
			btn_b_vlasy_oci_2.SetActive(true);
		}


		
		// The preview is refreshed only after all indices are assigned, so it shows the restored
		// selections.
		ch_xicht.GetComponent<Image> ().sprite = xicht.GetComponent<ObjectSwapScript> ().getSelectedSprite ();
		ch_oci.GetComponent<Image> ().sprite = oci.GetComponent<ObjectSwapScript> ().getSelectedSprite ();
		ch_vlasy.GetComponent<Image> ().sprite = vlasy.GetComponent<ObjectSwapScript> ().getSelectedSprite ();
		ch_triko.GetComponent<Image> ().sprite = triko.GetComponent<ObjectSwapScript> ().getSelectedSprite ();
		ch_kalhoty.GetComponent<Image> ().sprite = kalhoty.GetComponent<ObjectSwapScript> ().getSelectedSprite ();
		ch_boticky.GetComponent<Image> ().sprite = boticky.GetComponent<ObjectSwapScript> ().getSelectedSprite ();
	}
	



	void Update () {
	
	}
}
