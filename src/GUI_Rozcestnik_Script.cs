/*
 * Drives the level-select hub. Start enables level and minigame buttons from the saved progress
 * and fills in the minigame high scores. Each public handler runs its matching callback only when
 * that callback is assigned and the pause menu is not active. The callbacks are public fields set
 * from outside, so a button whose callback is unassigned does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_Rozcestnik_Script : MonoBehaviour {
	public GUI_Menu_Pauza_script menu_pauza;
	public delegate void Clbk();
	public Clbk startZahradka, startKuchyne, startDilna, startChodba, startPokoj, startUlice, startSnake, startHotCold, startSkorapky, startPexeso, startOstreTupe, startPong;
	
	public Text[] highScores;
	public Button[] levelButtons;
	public Button[] minigameButtons;
	
	void Start () {
		int level = Settings.Instance.levelProgres;
		
		// The loop is fixed at 6, so each of the three arrays needs at least 6 entries. Level i
		// opens when i < levelProgres, and minigame i needs one more level (i < level - 1).
		// Example: with level 3, levels 0 to 2 and minigames 0 and 1 are enabled, and only those
		// two get score text. Locked minigames keep whatever text they already had.
		for(int i = 0; i < 6; i++){
			if(i < level){
				levelButtons[i].GetComponent<Button>().interactable = true;
			}else{
				levelButtons[i].GetComponent<Button>().interactable = false;
			}
			if(i < level - 1){
				minigameButtons[i].GetComponent<Button>().interactable = true;
				highScores[i].text = Settings.Instance.highScores[i].ToString();
			}else{
				minigameButtons[i].GetComponent<Button>().interactable = false;
			}
		}
	}

	// Update is called once per frame
	void Update () {
	}
	public void zahradka_start(){
		// The pause menu's isActiveAndEnabled blocks starting a level while the menu is showing.
		// Every handler below uses the same guard.
		if(startZahradka != null && menu_pauza.isActiveAndEnabled == false){
			startZahradka();
		}
	}
	public void kuchyne_start(){
		if(startKuchyne != null && menu_pauza.isActiveAndEnabled == false){
			startKuchyne();
		}
	}
	public void dilna_start(){
		if(startDilna != null && menu_pauza.isActiveAndEnabled == false){
			startDilna();
		}
	}
	public void chodba_start(){
		if(startChodba != null && menu_pauza.isActiveAndEnabled == false){
			startChodba();
		}
	}
	public void pokoj_start(){
		if(startPokoj != null && menu_pauza.isActiveAndEnabled == false){
			startPokoj();
		}
	}
	public void ulice_start(){
		if(startUlice != null && menu_pauza.isActiveAndEnabled == false){
			startUlice();
		}
	}
	public void hotcold_start(){
		if(startHotCold != null && menu_pauza.isActiveAndEnabled == false){
			startHotCold();
		}
	}
	public void pexeso_start(){
		if(startPexeso != null && menu_pauza.isActiveAndEnabled == false){
			startPexeso();
		}
	}
	public void skorapky_start(){
		if(startSkorapky != null && menu_pauza.isActiveAndEnabled == false){
			startSkorapky();
		}
	}
	public void snake_start(){
		if(startSnake != null && menu_pauza.isActiveAndEnabled == false){
			startSnake();
		}
	}
	public void ostreTupe_start(){
		if(startOstreTupe != null && menu_pauza.isActiveAndEnabled == false){
			startOstreTupe();
		}
	}
	public void pong_start(){
		if(startPong != null && menu_pauza.isActiveAndEnabled == false){
			startPong();
		}
	}
}
