/*
 * Creates five envi copies at height 8.66 with x = 60, 120, 180, 240 and 300, then recycles them
 * endlessly. Each time the player passes child 1, child 0 is placed 60 units past child 4 and made
 * the last child; with the last child at 300, the recycled one lands at 360. This object needs at
 * least five children, in x order.
 */
using UnityEngine;

public class randothertreegen : MonoBehaviour
{
    public GameObject envi;
    private GameObject tile;
    public Transform player;
    public Transform parent; //for instantaites object parents
    private GameObject b;
    public GameObject tree;
    private GameObject rabbit;
    private void Awake()
    {
        for(int i=1; i<=5; i++)
        {
            tile = Instantiate(envi);
            tile.transform.SetParent(parent, true);
            tile.transform.position = new Vector3(60*i, 8.66f, 0f);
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
            transform.GetChild(0).transform.position = new Vector3(lastTileX+60f, 8.66f, 0f);
            transform.GetChild(0).SetAsLastSibling();
        }
    }
}
