using UnityEngine;

public class imanage : MonoBehaviour {
    public GameObject enemy1;
    public GameObject enemy2;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Checked every frame. Once the saved score passes 300, enemy2 replaces enemy1.
        if(PlayerPrefs.GetInt("sc")>300)
        {
            enemy1.SetActive(false);
            enemy2.SetActive(true);
        }
	}
}
