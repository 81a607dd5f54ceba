using UnityEngine;

/// <summary>
/// One cell of the snake. setSprite shows that sprite of sprites: 0 tail, 1 head, 2 to 4 the
/// body's turns and straight piece, 5 to 7 the same just after eating.
/// </summary>
public class SnakePart : MonoBehaviour {
	public Sprite[] sprites;
	public int smer;
	private int _sprite;

	public int setSprite {
		get {
			return _sprite;
		}
		set {
			_sprite = value;
			GetComponent<SpriteRenderer>().sprite = sprites[_sprite];
		}
	}
}
