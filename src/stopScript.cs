using UnityEngine;

/// <summary>
/// The level's end zone: when Hugo walks into it, it stops him and calls end.
/// </summary>
public class stopScript : MonoBehaviour
{
    public delegate void Clbk();
    public Clbk end;
    public GameObject player;

    void OnTriggerEnter2D(Collider2D other)
    {
        // "smer" 0 stops the walk, as when a video starts.
        player.GetComponent<Animator>().SetInteger("smer", 0);
        if (end != null)
        {
            end();
        }
    }
}
