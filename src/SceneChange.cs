/*
 * Button handler: click sound, load scene 1, restore normal time scale.
 */
using UnityEngine;

public class SceneChange : MonoBehaviour {

    public void Scenechangetwo()
    {
        SoundManager.PlaySFX("ButtonClick");
        Application.LoadLevel(1);
        Time.timeScale = 1;

    }
}
