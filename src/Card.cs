/*
 * Shows either the back object or the face object at the stored index in cards, plays a sound when
 * revealed, and passes mouse clicks to an assigned callback.
 */
using UnityEngine;

public class Card : MonoBehaviour {

  public delegate void Clbk();

  public Clbk clbk;
  int _val;
  int _ID;
  public GameObject back;
  public GameObject[] cards;
  // Use this for initialization
  void Start () {
  }

  public void showBack() {
    cards [_val].SetActive (false);
    back.SetActive (true);
  }

  public void showCard() {
    Camera.main.GetComponent<SoundManagerScript> ().playSoundFromList (1, 1.0f);
    back.SetActive (false);
    cards[_val].SetActive(true);
  }

  public int setCard{ 
    get { 
      return _val; 
    }
    set {
      _val = value;
    }
  }

  public int ID{
    get{ 
      return _ID; 
    }
    set{
      _ID = value;
    }
  }
  	
  void OnMouseDown()
  {
    Debug.Log ("down digit");
    // The callback runs only if one is assigned and the pointer is not over a UI element, so
    // clicks on overlaying UI skip the card.
    if (clbk != null && !UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject ())
      clbk ();
  }
}
