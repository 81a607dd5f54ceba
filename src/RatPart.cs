using UnityEngine;

public class RatPart : MonoBehaviour {


	public RatPart () 
	{
				
	}

    public void setRat(int x, int y)
    {
        // Uses 0.64 per grid cell; SnakeMain places snake parts at 0.62.
        this.gameObject.transform.position = new Vector2(x*0.64f, y*0.64f);
    }
}
