/*
 * Loads MainMenu once time_to_change seconds of scaled time have passed in Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoIntro : MonoBehaviour {

    float timer;
    public float time_to_change = 13;

    void Start ()
    {
		
	}
	
	void Update ()
    {
        timer += Time.deltaTime;

        if (timer >= time_to_change)
        {
            SceneManager.LoadScene("MainMenu");
        }
    }
}
