/*
 * Start zeroes score.Score and plays the selected clip after 3 seconds, exposing the AudioSource
 * statically as LaguSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class song : MonoBehaviour {

	public static AudioSource LaguSource = null;
	AudioClip Song;
	public static bool Iya;
	Text Kata;
	
	void Start () {
		score.Score = 0;
		Song = SongList.SelectedMusic;
		LaguSource = GetComponent<AudioSource> ();
		LaguSource.clip = Song;
		LaguSource.PlayDelayed(3f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
