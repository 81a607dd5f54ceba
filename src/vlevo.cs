using UnityEngine;

public class vlevo : MonoBehaviour
{
    public GameObject player;
	// Use this for initialization
	void Start ()
    {
        
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // "smer" 2 picks the sideways animation; "vlevo" true faces it left.
        player.GetComponent<Animator>().SetInteger("smer", 2);
        player.GetComponent<Animator>().SetBool("vlevo", true);
        // Destroying the zone makes it fire only once, on the first trigger entry.
        Destroy(this.gameObject);
    }
    // Update is called once per frame
    void Update () {
	
	}

	
}
