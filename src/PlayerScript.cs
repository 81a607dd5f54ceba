/*
 * Each frame, mirrors the player to face left or right. Facing is read from the animator only
 * while smer is above 0, so the last direction is kept while standing still.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	public bool vlevo = false;
	public Sprite leveTelo;
	public Sprite praveTelo;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.GetComponent<Animator>().GetInteger("smer") > 0){
			this.vlevo = gameObject.GetComponent<Animator>().GetBool("vlevo");
		}
		// Scale is made positive first, so the flip below sets the direction instead of toggling
		// it every frame.
		float scale = Mathf.Abs(gameObject.transform.localScale.x);
		Vector3 newScale = gameObject.transform.localScale;
		newScale.x = scale;
		
		// Inactive children are searched too. A child named telo_1 must exist, because body1 is
		// used without a null check.
		Transform[] allChilds = GetComponentsInChildren<Transform>(true);
		GameObject body1 = null; 
		foreach(Transform child in allChilds){
			if(child.name == "telo_1")body1 =  child.gameObject;
		}
		
		if(vlevo){
			newScale.x *= -1;
			body1.GetComponent<SpriteRenderer>().sprite = leveTelo;
		}
		else
		{
			body1.GetComponent<SpriteRenderer>().sprite = praveTelo;
		}
		gameObject.transform.localScale = newScale;
	}
}
