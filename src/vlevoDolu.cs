using UnityEngine;

public class vlevoDolu : MonoBehaviour
{

    public GameObject player;
    // Use this for initialization
    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // "smer" 3 with "vlevo" true selects the downward, left-facing animation.
        player.GetComponent<Animator>().SetInteger("smer", 3);
        player.GetComponent<Animator>().SetBool("vlevo", true);
        // The zone removes itself, so any later entry has no effect.
        Destroy(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
