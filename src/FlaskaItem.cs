/*
 * Bottle for a minigame that passes its clicks to the dealer and animates a turn by stepping
 * through 30 sprite frames, one per fixed update. The sprites array must hold at least 30 entries
 * before a turn starts.
 */
using UnityEngine;
using System.Collections;

public class FlaskaItem : MonoBehaviour {
	public DilnaMinihraMain dealer;
	public GameObject lahev;
	private Sprite[] _sprites;
	private int _sprite;
	private bool _isPoison;
	private bool _isTurned;
	
	// Use this for initialization
	void Start () {
	
	}

	public void finished(){
		dealer.decrement_moving();
	}

	public Sprite[] sprites {
		get {
			return _sprites;
		}
		set {
			_sprites = value;
		}
	}

	/// <summary>
	/// Setting the index shows that frame on lahev's renderer immediately; an unset or too-short
	/// sprites array throws here.
	/// </summary>
	public int sprite {
		get {
			return _sprite;
		}
		set {
			_sprite = value;
			SpriteRenderer c = lahev.GetComponent<SpriteRenderer>();
			c.sprite = sprites[_sprite];
		}
	}

	public bool isPoison {
		get {
			return _isPoison;
		}
		set {
			_isPoison = value;
		}
	}

	public bool isTurned {
		get {
			return _isTurned;
		}
		set {
			_isTurned = value;
		}
	}

	public void turnLeft(){
		StartCoroutine("_turnLeft");
		// The flag changes at once, before the coroutine has shown any frame.
		_isTurned = false;
	}

	public void turnRight(){
		StartCoroutine("_turnRight");
		_isTurned = true;
	}

	private IEnumerator _turnRight(){
		for (int i=0; i<=29; ++i) {
			yield return new WaitForFixedUpdate();
			sprite = i;
		}
	}
	
	private IEnumerator _turnLeft(){
		// Plays frames 29 down to 0, the reverse of _turnRight; if both run at once, their frames
		// interleave.
		for (int i=29; i>=0; --i) {
			yield return new WaitForFixedUpdate();
			sprite = i;
		}
	}

	void OnMouseDown(){
		dealer.flaska_hit (this.gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
