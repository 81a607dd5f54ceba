using UnityEngine;

// This script will scale the video GUI Texture to the current screen size
// as well as jump from one video texture to the next accordingly

[RequireComponent(typeof(GUITexture))]
[RequireComponent(typeof(AudioSource))]
public class PlayVideo : MonoBehaviour {
	/// <summary>
	/// Plays a sequence of movie textures, fitted to the screen, raising started and ended
	/// callbacks.
	/// </summary>
	public delegate void Clbk();
	public Clbk started, ended;
	private string[] videa;
	private int index = 0;
	private bool animating = false;
	private GUITexture videoGUItex;
	private AudioSource movieAS;
	


	public bool uraz = true;
	public int smer = 0;
	
	void SetVideo(MovieTexture mt){
		videoGUItex = GetComponent<GUITexture>();
		movieAS = this.GetComponent<SoundManagerScript>().nativeSounds.GetComponent<AudioSource>();
		movieAS.volume = Settings.Instance.sounds_vol/100f;

		float movieRatio = (float)mt.width/(float)mt.height;
		float screenRatio = (float)Screen.width/(float)Screen.height;
		
		// Wider movie than screen: fit to screen height and centre horizontally; otherwise fit to
		// width and centre vertically.
		if(movieRatio > screenRatio){
			float width = -(Screen.width - (Screen.height * ((float)mt.width/(float)mt.height)));
			float xPos = (Screen.width-width)/2;
			videoGUItex.pixelInset = 
				new Rect(xPos, Screen.height/2, width , 0);
		}else{
			float height = -(Screen.height - (Screen.width * ((float)mt.height/(float)mt.width)));
			float yPos = (Screen.height-height)/2;
			videoGUItex.pixelInset =
				new Rect(Screen.width/2, yPos, 0, height);
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// A click skips only once past the first clip; during the first clip index is still 0.
		if(Input.GetMouseButtonDown(0))
		{
			if(index > 0){
				MovieTexture current = (MovieTexture)videoGUItex.texture;
				current.Stop();
				movieAS.Stop();
				animating = false;
				if(ended != null)ended();
				videoGUItex.texture = null;
				index = 0;
			}
		}
		
		// Only check next movie if animating
		if(animating) {
			// Each frame, a finished clip advances to the next resource name in videa.
			MovieTexture current = (MovieTexture)videoGUItex.texture;
			// Check if movie is at the finished state
			if(!current.isPlaying)
			{
				// Stop the current movie
				current.Stop();
				movieAS.Stop();
				// Increment to next movie
				++index;
				
				// While still in sequence, start next movie
				if(index < videa.Length)
				{
					// Play next movie
					current = (MovieTexture)Resources.Load(videa[index]);
					SetVideo(current);
					videoGUItex.texture =  current;
					current.Play();
					movieAS.clip = current.audioClip;
					movieAS.Play();
					

				}
				// Sequence is over, stop animating
				else{
					// index resets to 0 so the next StartAnimation and the skip check start fresh.
					animating = false;
					if(ended != null)ended();
					videoGUItex.texture = null;
					index = 0;
				}
			}
		}
	}
	
	
	// Public Function Used to Call to this Function
	// From Other Scripts or the Inspector
	public void StartAnimation(string[] zdroj)
	{
		// zdroj must hold at least one name that loads as a MovieTexture.
		videa = zdroj;
		index = 0;
		MovieTexture movTexture = (MovieTexture)Resources.Load(videa[index]);
		SetVideo(movTexture);
		videoGUItex.texture =  movTexture;
		movTexture.Play();
		animating = true;
		movieAS.clip = movTexture.audioClip;
		movieAS.Play();
		if(started != null)started();
	}
}
