using UnityEngine;

public class GUI_LivesBoardScript : MonoBehaviour {
	public GameObject[] zivoty;

	// Use this for initialization
	void Start () {
		zivoty[2].SetActive (true);
	}

	public void setLivesNumber(int lives) {
		// Only the slot whose number equals lives stays active, so lives outside 1 to 3 hide every
		// slot; zivoty needs at least three entries.
		for (int i=1; i < 4; i++) {
			if (i == lives) {
				zivoty[i-1].gameObject.SetActive (true);
			} else {
				zivoty [i-1].gameObject.SetActive (false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
