/*
 * Sets the player Animator's "smer" to 2 and clears "vlevo" whenever any 2D collider enters this
 * trigger, without checking which collider.
 */
using UnityEngine;
using UnityEngine.UI;

public class vpravo : MonoBehaviour
{
    public GameObject player;
	// Use this for initialization
	void Start ()
    {
        
    }

	void OnTriggerEnter2D(Collider2D other)
    {
        player.GetComponent<Animator>().SetInteger("smer", 2);
        player.GetComponent<Animator>().SetBool("vlevo", false);
        // Destroying this object stops later entries from re-triggering it.
        Destroy(this.gameObject);

    }

    void Update () {
	
	}
}
