/*
 * Spawns and recycles scenery. Awake places five random tiles 50 units apart, starting at the x of
 * the tree's fifth child. Update moves the first child ahead once the player passes the fourth
 * child.
 */
using UnityEngine;

public class Othertrees : MonoBehaviour {

	public GameObject[] envi;
	private GameObject tile;
	public Transform player;
	public Transform parent;
	public GameObject tree;
	private GameObject obst;
	private GameObject platform;
	int tileindex;
	// Use this for initialization
	void Awake () {
		for(int i=0;i<=4;i++)
		{
			// Random.Range with ints excludes 5, giving 0 to 4, so envi needs at least five
			// entries.
			tileindex=Random.Range(0,5);
		tile=Instantiate(envi[tileindex]);
		tile.transform.SetParent(parent,true);
		tile.transform.position=new Vector3(tree.transform.GetChild(4).position.x+50*i,18,0);
		tile.transform.localScale=envi[tileindex].transform.localScale;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(player.transform.position.x> this.transform.GetChild(3).position.x)
		{
			// For example, with child 4 at x=100, child 0 moves to x=185 and becomes the last
			// child.
			var lastTileX=this.transform.GetChild(4).position.x;
			this.transform.GetChild(0).transform.position=new Vector3(lastTileX+85f,18,0);
			this.transform.GetChild(0).SetAsLastSibling();
		}
	}
}
