/*
 * Builds five copies of envi under parent at x = 38, 76, 114, 152 and 190, then recycles them as
 * the player moves right. Once the player passes child 1, child 0 moves to 38 units beyond child 4
 * and becomes the last child. Update reads this object's own children by index, so it needs at
 * least five of them, kept in x order.
 */
using UnityEngine;

public class randomplatgen : MonoBehaviour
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
            tile.transform.position = new Vector3(38*i, 0f, 0f);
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
            transform.GetChild(0).transform.position = new Vector3(lastTileX+38f, 0f, 0f);
            transform.GetChild(0).SetAsLastSibling();
        }
    }
}
