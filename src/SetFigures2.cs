/*
 * Shows the player's chosen figure. On Start it reads five item states from PlayerPrefs, which the
 * store screen also writes. It then gives the SpriteRenderer the sprite of the first key, checked
 * in a fixed order, whose value is 2.
 */
using UnityEngine;

public class SetFigures2 : MonoBehaviour
{
    public Sprite Standard;
    public Sprite Fade;
    public Sprite Stripes;
    public Sprite Sea;
    public Sprite Circle;

    private int standard;
    private int fade;
    private int stripes;
    private int sea;
    private int circle;

    void Start()
    {
        GetPlayerSprite();
    }

    void GetPlayerSprite()
    {
        GetPlayerStatus();

        if (standard == 2)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Standard;
        }
        else if (fade == 2)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Fade;
        }
        else if (stripes == 2)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Stripes;
        }
        else if (sea == 2)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Sea;
        }
        else if (circle == 2)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Circle;

        }
    }

    private void GetPlayerStatus()
    {
        // "standard" defaults to 2 when never saved, so a fresh install shows Standard; if no key
        // holds 2, the sprite already on the renderer stays.
        standard = PlayerPrefs.GetInt("standard", 2);
        fade = PlayerPrefs.GetInt("fade", 0);
        stripes = PlayerPrefs.GetInt("stripes", 0);
        sea = PlayerPrefs.GetInt("sea", 0);
        circle = PlayerPrefs.GetInt("circle", 0);
    }
}
