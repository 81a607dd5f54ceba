using UnityEngine;

public class vlevoNahoru : MonoBehaviour
{

    public GameObject player;
    // Use this for initialization
    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // "smer" 1 with "vlevo" true selects the upward, left-facing animation.
        player.GetComponent<Animator>().SetInteger("smer", 1);
        player.GetComponent<Animator>().SetBool("vlevo", true);
        // The zone removes itself after the first entry by any collider.
        Destroy(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
