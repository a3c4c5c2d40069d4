/*
 * Waits 2 seconds, then loads scene 1 if "first" is 1; otherwise it clears its sprite and shows
 * the tutorial object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
    float timer = 0f;
    int first;

    public GameObject tutorial;

    void Start()
    {
        first = PlayerPrefs.GetInt("first", 0);

    }

    void Update()
    {
        timer += Time.deltaTime;


        if (first == 1)
        {
            if (timer > 2)
            {
                SceneManager.LoadScene(1);
            }
        }
        else
        {
            if (timer > 2)
            {
                this.gameObject.GetComponent<SpriteRenderer>().sprite = null;
                tutorial.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Saving "first" as 1 makes later runs take the jump to scene 1.
    /// </summary>
    public void button()
    {
        AdManager.Instance.DestroyBanner();
        PlayerPrefs.SetInt("first", 1);
        SceneManager.LoadScene(2);
    }
}
