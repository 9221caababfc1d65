using UnityEngine;
using UnityEngine.UI;

public class SelectedSong : MonoBehaviour {
	string Artist;
	string Title;
	// Use this for initialization
	void Start () {
		Artist = SongList.SelectedArtist;
		Title = SongList.SelectedTitle;
		Text[] texts = GetComponentsInChildren<Text>();

		// Relies on child Text order: first holds the title, second the artist.
		texts [1].text = Artist;
		texts [0].text = Title;

	}
	
	// Update is called once per frame
	void Update () {

	}
}
