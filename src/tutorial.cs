using UnityEngine;
using UnityEngine.UI;

public class tutorial : MonoBehaviour {
	// Static, so once a tree tap (GameobjectDragAndDrop) clears it the tutorial stays done.
	public static bool firsttime = true;
	public Text treetap;
	public GameObject player;
	private jump j;
	// Use this for initialization
	void Start () {
		j = player.GetComponent<jump>();
	}
	
	// Update is called once per frame
	void Update () {
		if (firsttime && player.transform.position.x > transform.position.x)
		{
			jump.sidespeed = 0;
			j.pausebtn.interactable = false;
			treetap.gameObject.SetActive(true);
		}
	}
}
