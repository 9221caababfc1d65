/*
 * Builds the song-select list and records the player's choice. Start copies SIZE and Title into
 * statics, clones the List prefab once per song stacked 78 units downward, fills each clone from
 * the parallel arrays plus the stored score, and wires its button to SelectSong. SelectSong saves
 * that song's data in statics that Background and SelectedSong read, then loads "loader".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;	
using System.Collections.Generic;


public class SongList : MonoBehaviour {
	public int SIZE;
	
	
	public static int Size;
	
	public string[] Title; 
	public static string[] TitleList;
	public static string SelectedTitle;
	
	public string[] Artist;
	public static string SelectedArtist;
	
	public string[] Difficult;
	public Sprite[] Star;
	

	public AudioClip[] Music;
	public static AudioClip SelectedMusic;
	
	public float[] AudioLength;
	public static float SelectedAudioLength;
	public float[] Speed;
	public static float SelectedSpeed;

	public int[] ScoreLocal;
	
	public GameObject List;
	
	private Vector3 startPosition;
	
	// Use this for initialization
	void Start () 
	{
		startPosition = transform.position;
		Size = SIZE;
		TitleList = Title;
		
		// Every parallel array must hold at least SIZE entries, or indexing throws.
		for (int i=0;i<SIZE;i++) // List Generation
		{

			GameObject newButton = Instantiate(List) as GameObject;
			newButton.transform.parent = transform;
			newButton.transform.position = new Vector3(startPosition.x,startPosition.y,startPosition.z); // reset position for new List clonings
			
			startPosition.y = startPosition.y - 78;  // Set position for one cloning
			

			
			
			Text[] texts = newButton.GetComponentsInChildren<Text>();
			Image[] images = newButton.GetComponentsInChildren<Image>();
			
			Button btn = newButton.GetComponentInChildren<Button>();
		
			texts[0].text = Artist[i];
			texts [1].text = Title[i];
			texts [2].text = Difficult [i];
			// Scores are keyed by title; GetInt returns 0 for an unscored song.
			ScoreLocal[i] = PlayerPrefs.GetInt(Title[i]);
			texts[3].text= ScoreLocal[i].ToString();
			
			// Any other difficulty text leaves the prefab's sprite unchanged.
			if(texts[2].text =="Easy")
			{
				images[1].sprite = Star[0];
			}
			else if(texts[2].text =="Medium")
			{
				images[1].sprite = Star[1];
			}
			else if(texts[2].text =="Hard")
			{
				images[1].sprite =Star[2];
			}
			
			AudioLength[i] = Music[i].length;
			
			
			
			// Loop-local copies let each listener capture this song's values instead of the shared
			// index i.
			string title = Title[i];
			string artist = Artist[i];
			AudioClip music = Music[i];
			float audioLength = AudioLength[i];
			float speed = Speed[i];
			
			btn.onClick.AddListener(() => 
			{SelectSong(title, artist, music, audioLength, speed);});
		}
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void SelectSong(string T,string A, AudioClip M, float Al, float Sp)
	{
		SelectedTitle = T;
		SelectedArtist = A;
		SelectedMusic = M;
		SelectedAudioLength = Al;
		SelectedSpeed = Sp;

		Application.LoadLevel ("loader");
	}


	public void Back()
	{
		Application.LoadLevel ("menu");

	}


}
