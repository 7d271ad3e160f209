/*
 * Button handler that plays a click, hides images i and i2, sets gravity to -9.81 on y, then loads
 * scene index 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneChange1 : MonoBehaviour {
    public Image i;
    public Image i2;
    public void Scenechangeone() {
        SoundManager.PlaySFX("ButtonClick");
        i2.gameObject.SetActive(false);
        i.gameObject.SetActive(false);
        Physics.gravity = new Vector3(0, -9.81f, 0);
        Application.LoadLevel(2);
        Debug.Log(Time.timeScale);
    }
}
