/*
 * Cycles through two parallel object sets: g_objects while isGirl is true, b_objects otherwise.
 * Each swap animates the incoming object in and the outgoing one out. Listeners are then told the
 * shown Image sprite through spriteChangeCallback, and a switch of set is also reported through
 * sexChangeCallback. _selectedObject and isGirl together pick the current object, so every method
 * reads both. Start must run before the mouse handlers, because they move objects relative to the
 * rest positions it records.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectSwapScript : MonoBehaviour {
  public delegate void Clbk1(Sprite sprite);
  public delegate void Clbk2(bool isGirl);
  public Clbk1 spriteChangeCallback;
  public Clbk2 sexChangeCallback;

  public float offset_x = 2.0f;
  public float offset_y = 1.3f;
  public bool clickSound;
  public bool changeSex;
  public GameObject[] g_objects;
  public GameObject[] b_objects;
  int _selectedObject;
  bool isGirl;
  Vector3 btn_out_pos;
  Vector3 obj_out_pos;

  // Use this for initialization
  void Start () {    
    // The rest position always comes from g_objects, and the mouse handlers reuse it for whichever
    // set is active.
    obj_out_pos = g_objects [_selectedObject].transform.position;
    btn_out_pos = gameObject.transform.position;
  }

  /// <summary>
  /// The setter activates the new object and plays its swap-in, but leaves the previously selected
  /// object as it was.
  /// </summary>
  public int selectedObject {
  get { return _selectedObject; }
  set {
    _selectedObject = value;
      Animator anim;
      if (isGirl) {
        g_objects[_selectedObject].SetActive(true);
        anim = g_objects [_selectedObject].GetComponent<Animator>();
      } else {
        b_objects[_selectedObject].SetActive(true);
        anim = b_objects [_selectedObject].GetComponent<Animator>();
      }
      anim.enabled = true;
      anim.Play("object_swap_in");
      anim.speed = 2.0f;
  }
  }

  public void objectSwap() {
    Animator anim1,anim2;
    // With changeSex on, index 3 switches to index 0 of the other set instead of advancing, then
    // flips isGirl and notifies listeners.
    if (changeSex && _selectedObject == 3) {
      if (isGirl) {
        anim2 = g_objects [_selectedObject].GetComponent<Animator>();
        _selectedObject = 0;
        b_objects[_selectedObject].SetActive(true);
        anim1 = b_objects [_selectedObject].GetComponent<Animator>();
      } else {
        anim2 = b_objects [_selectedObject].GetComponent<Animator>();
        _selectedObject = 0;
        g_objects[_selectedObject].SetActive(true);
        anim1 = g_objects [_selectedObject].GetComponent<Animator>();
      }
      isGirl = !isGirl;
      if(sexChangeCallback != null)
        sexChangeCallback(isGirl);
      
    } else if (isGirl) {
      // The post-increment reads the outgoing animator at the old index before the modulo wraps
      // it, e.g. with four objects 3 becomes 4, then 0.
      anim2 = g_objects [_selectedObject++].GetComponent<Animator>();
      _selectedObject = _selectedObject % g_objects.Length;
      anim1 = g_objects [_selectedObject].GetComponent<Animator>();
      g_objects[_selectedObject].SetActive(true);
    } else {
      anim2 = b_objects [_selectedObject++].GetComponent<Animator>();
      _selectedObject = _selectedObject % b_objects.Length;
      anim1 = b_objects [_selectedObject].GetComponent<Animator>();
      b_objects[_selectedObject].SetActive(true);
    }

    anim1.enabled = true;
    anim1.Play("object_swap_in");
    anim1.speed = 2.0f;
    anim2.enabled = true;
    anim2.Play("object_swap_out");
    anim2.speed = 2.0f;

    // The sprite is reported 0.35 seconds later, whereas sexSwap reports it at once.
    Invoke("changeSprite",0.35f);
  }

  public void sexSwap(int newSelectedObject) {
    Animator anim1,anim2;
    if (isGirl) {
        anim2 = g_objects [_selectedObject].GetComponent<Animator>();
        anim1 = b_objects [newSelectedObject].GetComponent<Animator>();
        b_objects[newSelectedObject].SetActive(true);
    } else {
        anim2 = b_objects [_selectedObject].GetComponent<Animator>();
        anim1 = g_objects [newSelectedObject].GetComponent<Animator>();
        g_objects[newSelectedObject].SetActive(true);
    }

    anim1.enabled = true;
    anim1.Play("object_swap_in");
    anim1.speed = 2.0f;
    anim2.enabled = true;
    anim2.Play("object_swap_out");
    anim2.speed = 2.0f;

    // The index and flag change only after both animators were taken from the old values, so
    // changeSprite then reads the new set.
    _selectedObject = newSelectedObject;
    isGirl = !isGirl;
    changeSprite();
  }

  /// <summary>
  /// Reads the sprite from the Image on the selected object in the set chosen by isGirl.
  /// </summary>
  void changeSprite(){
    if (spriteChangeCallback != null) {
      if (isGirl)
        spriteChangeCallback (g_objects [_selectedObject].GetComponent<Image> ().sprite);
      else
        spriteChangeCallback (b_objects [_selectedObject].GetComponent<Image> ().sprite);
    }
  }

  public Sprite getSelectedSprite() {
    if (isGirl)
      return g_objects [_selectedObject].GetComponent<Image> ().sprite;
    else
      return b_objects [_selectedObject].GetComponent<Image> ().sprite;
  }

  /// <summary>
  /// This changes only the flag: no object is activated or animated, and no callback fires.
  /// </summary>
  public void setIsGirl(bool _isGirl) {
    isGirl = _isGirl;
  }

  /// <summary>
  /// Shifts the selected object and this button by the offsets from their rest positions; mouse_up
  /// and mouse_leave put both back.
  /// </summary>
  public void mouse_down(){
    if (clickSound)
      Camera.main.GetComponent<SoundManagerScript> ().playNativeSound ("click");
    (isGirl ? g_objects : b_objects) [_selectedObject].transform.position = new Vector3 (obj_out_pos.x + offset_x, obj_out_pos.y + offset_y);
    gameObject.transform.position = new Vector3 (btn_out_pos.x + offset_x, btn_out_pos.y + offset_y);
  }

  public void mouse_up(){
    (isGirl ? g_objects : b_objects) [_selectedObject].transform.position = obj_out_pos;
    gameObject.transform.position =btn_out_pos;
  }

  public void mouse_enter(){
    Camera.main.GetComponent<SoundManagerScript> ().playNativeSound ("mouseDown");
  }

  public void mouse_leave(){
    (isGirl ? g_objects : b_objects) [_selectedObject].transform.position = obj_out_pos;
    gameObject.transform.position = btn_out_pos;
  }

  void Update () {
  }
}
