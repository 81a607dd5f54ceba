using UnityEngine;

public class KuchyneMinihraKarta : MonoBehaviour {
	public GameObject[] hots;
	public GameObject[] colds;

	public bool is_hot;
	public GameObject rub;
	public KuchyneMinihraMain main;
	private float timer;

	public void hide_rub() {
		rub.SetActive(false);
	}

	// Use this for initialization
	void Start () {
		// Each card shows one object from the hot or cold set picked at random and hides every
		// other object in both sets.
		GameObject[] l = is_hot ? hots : colds;
		// select one of the objects
		GameObject a = l[Random.Range(0, l.Length)];

		// switch off all objects but the selected one
		foreach (GameObject x in hots) {
			x.SetActive((a == x));
		}
		foreach (GameObject x in colds) {
			x.SetActive((a == x));
		}


	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// Once past the timeout, karta_timed_out is reported again on every frame until something
		// removes or disables this card.
		if (timer > main.timeout) {
			main.karta_timed_out(this);
		}
	}

	void OnMouseUp() {
		// Clicks are ignored while the game is paused, because the pause menu sets timeScale to 0.
		if (Time.timeScale == 0) {
			return;
		}
		main.karta_clicked(this);
	}
}
