/*
 * On start, sets four PlayerPrefs eligibility flags to "no" and restores normal time. A coroutine
 * then hides the menu buttons, text and panel, shows the loading screen, waits two seconds and
 * starts loading the scene at build index 2 in the background.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;


public class loadingbar : MonoBehaviour
{
    public GameObject loadingscreen;
    public Slider sl;
    public Button b1;
    public Button b2;
    public Button b3;
    public Text t;
    public GameObject panel;

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetString("triElegible", "no");
        PlayerPrefs.SetString("squElegible", "no");
        PlayerPrefs.SetString("rectElegible", "no");
        PlayerPrefs.SetString("circElegible", "no");
        Time.timeScale = 1f;
        StartCoroutine(loadasynchronously());
    }
    IEnumerator loadasynchronously()
    {
        SoundManager.PlaySFX("ButtonClick");
        b1.gameObject.SetActive(false);
        b2.gameObject.SetActive(false);
        b3.gameObject.SetActive(false);
        t.gameObject.SetActive(false);
        panel.gameObject.SetActive(false);
        loadingscreen.SetActive(true);
        // WaitForSeconds follows Time.timeScale, which Start sets to 1 beforehand; at a scale of 0
        // this wait would not finish.
        yield return new WaitForSeconds(2f);
        SceneManager.LoadSceneAsync(2);
    }
}
