using UnityEngine;
using UnityEngine.UI;

public class characterObjectScript : MonoBehaviour {
  public Sprite[] g_sprites;
  public Sprite[] b_sprites;

	// Use this for initialization
	void Start () {
	}
	
  /// <summary>
  /// i must be valid in both arrays, since the list chosen depends on the global sex setting.
  /// </summary>
  public void setSprite(int i) {
    if (Settings.Instance.isGirl)
      gameObject.GetComponent<Image>().sprite = g_sprites[i];
    else
      gameObject.GetComponent<Image>().sprite = b_sprites[i];
  }
	// Update is called once per frame
	void Update () {
	
	}
}
