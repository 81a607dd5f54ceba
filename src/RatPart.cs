using UnityEngine;

public class RatPart : MonoBehaviour {


	public RatPart () 
	{
				
	}

    public void setRat(int x, int y)
    {
        // 0.62 per grid cell, as SnakeMain places snake parts.
        this.gameObject.transform.position = new Vector2(x*0.62f, y*0.62f);
    }
}
