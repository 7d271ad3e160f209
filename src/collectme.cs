/*
 * Spawns four tiles from envi at height 50 ahead of the player, then recycles them once the player
 * passes the last one, moving the first child ahead and making it last.
 */
using UnityEngine;

public class collectme : MonoBehaviour {
    public GameObject[] envi;
    private GameObject tile,b;
    public Transform player,parent;
	// Use this for initialization
	void Awake () {
        // Needs at least four entries in envi; with the player at x 0, tile 1 lands between 80 and
        // 90.
        for(int i=0;i<=3;i++)
        {
            tile = Instantiate(envi[i]);
            tile.transform.SetParent(parent,true);
            tile.transform.position = new Vector3(Random.Range(player.transform.position.x + 80 * i, 90 * i), 50, 0);
            tile.transform.localScale = envi[i].transform.localScale;
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Sibling order works as a queue here, so child 3 is taken as the frontmost tile and child
        // 0 as the oldest.
        if (player.transform.position.x > transform.GetChild(3).position.x)
        {
            float lastTileX = transform.GetChild(3).position.x;
            transform.GetChild(0).transform.position = new Vector3(Random.Range(lastTileX+50, lastTileX + 80), 50, 0);
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(0).SetAsLastSibling();
        }
   }
}
