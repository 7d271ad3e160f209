using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour {
	// The run's score: the distance the player has run, in whole units.
	public static int points;
	public GameObject player;
	public Text t;
	private float startx;
	// Use this for initialization
	void Start () {
		startx = player.transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		points = (int)(player.transform.position.x - startx);
		t.text = points.ToString();
	}
}
