using UnityEngine;

public class vpravoNahoru : MonoBehaviour
{  
    public GameObject player;
    // Use this for initialization
    void Start()
    {
    }
    
    void OnTriggerEnter2D(Collider2D other)
    {
        // "smer" 1 with "vlevo" false selects the upward, right-facing animation.
        player.GetComponent<Animator>().SetInteger("smer", 1);
        player.GetComponent<Animator>().SetBool("vlevo", false);
        // The zone removes itself so it triggers only once.
        Destroy(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
