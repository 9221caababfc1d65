using UnityEngine;

public class Background : MonoBehaviour {

	public float Speed;
	// Use this for initialization
	void Start () {
		// Every object named after a song is destroyed except the selected song's, leaving one
		// backdrop.
		for (int i=0;i<SongList.Size;i++) 
		{
			GameObject backdrop=GameObject.Find(SongList.TitleList[i]);
			if(SongList.TitleList[i]!=SongList.SelectedTitle)
			{
				Destroy(backdrop.gameObject);
			}
		}
		Speed = SongList.SelectedSpeed;
	}
	
	// Update is called once per frame
	void Update () {
		float speed = Speed * Time.deltaTime;
		transform.Translate(Vector3.back * speed);
	}
}
