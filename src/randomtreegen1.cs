/*
 * Spawns five envi copies at height 12.5, spaced 150 apart and starting 150 ahead of the player's
 * starting x, then keeps them ahead of the player. When the player's x passes child 1, child 0
 * jumps to a random x 70 to 150 units beyond child 4 and becomes the last child, so the children
 * stay in x order; a last x of 600 gives 670 to 750.
 */
using UnityEngine;


public class randomtreegen1 : MonoBehaviour
{
    public GameObject envi;
    private GameObject tile;
    public Transform player;
    public Transform parent; //for instantaites object parents
    public GameObject tree;
    private GameObject rabbit;
    private void Awake()
    {
        for(int i=1; i<=5; i++)
        {
            tile = Instantiate(envi);
            tile.transform.SetParent(parent, true);
            tile.transform.position = new Vector3(player.transform.position.x + 150 * i, 12.5f, 0f);
            tile.transform.localScale = envi.transform.localScale;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void Update()
    {
        if (player.transform.position.x > transform.GetChild(1).position.x)
        {
            float lastTileX=transform.GetChild(4).position.x;
            transform.GetChild(0).transform.position = new Vector3(Random.Range(lastTileX+70f, lastTileX+150f), 12.5f, 0f);
            transform.GetChild(0).SetAsLastSibling();
        }
    }
}
