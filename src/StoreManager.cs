/*
 * Runs a shop of five items whose states live in PlayerPrefs, next to a "Balance" integer. Each
 * item key holds 0 (not bought), 1 (bought) or 2 (the one in use). A button calls buyItem with an
 * index, and CheckItem either buys the item by taking off its price or puts it in use. It then
 * saves and redraws the balance label and every button. Redrawing edits copies of each button's
 * ColorBlock by state and writes all five back.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreManager : MonoBehaviour
{
    /// <summary>
    /// Working copy of the saved "Balance"; CheckItem reloads it before deciding and saves it
    /// afterwards.
    /// </summary>
    private int balance;
    public Text balanceText;

    private int standard;
    private int fade;
    private int stripes;
    private int sea;
    private int circle;

    public Button Standard, Fade, Stripes, Sea,  Circle;
    public Text heText, trText, ciText, sqText, stText;

    /// <summary>
    /// ColorBlock is a struct, so these slots are copies; edits reach the buttons only when
    /// Setcolors assigns them back. Awake fills slots 0 to 4 in button order.
    /// </summary>
    private ColorBlock[] colors = new ColorBlock[6];

    void Awake()
    {
        colors[0] = Standard.GetComponent<Button>().colors;
        colors[1] = Fade.GetComponent<Button>().colors;
        colors[2] = Stripes.GetComponent<Button>().colors;
        colors[3] = Sea.GetComponent<Button>().colors;
        colors[4] = Circle.GetComponent<Button>().colors;

    }

    /// <summary>
    /// ReloadBackgrounds calls this last, after every slot has been edited.
    /// </summary>
    void Setcolors()
    {
        Standard.colors = colors[0];
        Fade.colors = colors[1];
        Stripes.colors = colors[2];
        Sea.colors = colors[3];
        Circle.colors = colors[4];
    }

    /// <summary>
    /// "standard" defaults to 2 and the rest to 0, so with nothing saved Standard counts as the
    /// item in use.
    /// </summary>
    private void GetStatus()
    {
        standard = PlayerPrefs.GetInt("standard", 2);
        fade = PlayerPrefs.GetInt("fade", 0);
        stripes = PlayerPrefs.GetInt("stripes", 0);
        sea = PlayerPrefs.GetInt("sea", 0);
        circle = PlayerPrefs.GetInt("circle", 0);
    }

    void Start()
    {
        balance = PlayerPrefs.GetInt("Balance", 0);
        balanceText.text = "Balance:  " + balance + " Hex";

        GetStatus();

        ReloadBackgrounds();
    }

    /// <summary>
    /// Gives state 2 a translucent green and states 0 and 1 a translucent dark tint. For items 1 to
    /// 4 the label shows the price while the state is 0 and the item's name from 1 on. A state
    /// outside 0 to 2 matches no case, so that slot keeps the colors it already had.
    /// </summary>
    private void ReloadBackgrounds()
    {
        GetStatus();

        // Pass i handles button i; the outer switch picks the state field and label that belong to
        // it.
        for (int i = 0; i < 5; i++)
        {
            switch (i)
            {
                case 0:
                    switch (standard)
                    {
                        case 0:
                            colors[0].normalColor = new Color(0f, 0f, 0f, 0.3f);
                            colors[0].highlightedColor = new Color(0f, 0f, 0f, 0.3f);

                            break;
                        case 1:
                            colors[0].normalColor = new Color(0f, 0f, 0f, 0.3f);
                            colors[0].highlightedColor = new Color(0f, 0f, 0f, 0.3f);

                            break;
                        case 2:
                            colors[0].normalColor = new Color(0f, 0.44f, 0f, 0.27f);
                            colors[0].highlightedColor = new Color(0f, 0.44f, 0f, 0.27f);

                            break;
                    }

                    break;

                case 1:
                    switch (fade)
                    {
                        case 0:
                            colors[1].normalColor = new Color(0f, 0f, 0f, 0.3f);
                            colors[1].highlightedColor = new Color(0f, 0f, 0f, 0.3f);
                            // Each price label here must stay in step with the amount CheckItem
                            // takes off for the same item.
                            trText.text = "▲ 10 Hex";
                            break;
                        case 1:
                            colors[1].normalColor = new Color(0f, 0f, 0f, 0.3f);
                            colors[1].highlightedColor = new Color(0f, 0f, 0f, 0.3f);
                            trText.text = "Red";
                            break;
                        case 2:
                            colors[1].normalColor = new Color(0f, 0.44f, 0f, 0.27f);
                            colors[1].highlightedColor = new Color(0f, 0.44f, 0f, 0.27f);
                            trText.text = "Red";

                            break;
                    }

                    break;

                case 2:
                    switch (stripes)
                    {
                        case 0:
                            colors[2].normalColor = new Color(0f, 0f, 0f, 0.3f);
                            colors[2].highlightedColor = new Color(0f, 0f, 0f, 0.3f);
                            ciText.text = "▲ 20 Hex";

                            break;
                        case 1:
                            colors[2].normalColor = new Color(0f, 0f, 0f, 0.3f);
                            colors[2].highlightedColor = new Color(0f, 0f, 0f, 0.3f);
                            ciText.text = "Blue";

                            break;
                        case 2:
                            colors[2].normalColor = new Color(0f, 0.44f, 0f, 0.27f);
                            colors[2].highlightedColor = new Color(0f, 0.44f, 0f, 0.27f);
                            ciText.text = "Blue";

                            break;
                    }

                    break;

                case 3:
                    switch (sea)
                    {
                        case 0:
                            colors[3].normalColor = new Color(0f, 0f, 0f, 0.3f);
                            colors[3].highlightedColor = new Color(0f, 0f, 0f, 0.3f);
                            sqText.text = "▲ 50 Hex";

                            break;
                        case 1:
                            colors[3].normalColor = new Color(0f, 0f, 0f, 0.3f);
                            colors[3].highlightedColor = new Color(0f, 0f, 0f, 0.3f);
                            sqText.text = "Stripes";
                            
                            break;
                        case 2:
                            colors[3].normalColor = new Color(0f, 0.44f, 0f, 0.27f);
                            colors[3].highlightedColor = new Color(0f, 0.44f, 0f, 0.27f);
                            sqText.text = "Stripes";

                            break;
                    }

                    break;

                case 4:
                    switch (circle)
                    {
                        case 0:
                            colors[4].normalColor = new Color(0f, 0f, 0f, 0.3f);
                            colors[4].highlightedColor = new Color(0f, 0f, 0f, 0.3f);
                            stText.text = "▲ 100 Hex";

                            break;
                        case 1:
                            colors[4].normalColor = new Color(0f, 0f, 0f, 0.3f);
                            colors[4].highlightedColor = new Color(0f, 0f, 0f, 0.3f);
                            stText.text = "Circle";

                            break;
                        case 2:
                            colors[4].normalColor = new Color(0f, 0.44f, 0f, 0.27f);
                            colors[4].highlightedColor = new Color(0f, 0.44f, 0f, 0.27f);
                            stText.text = "Circle";

                            break;
                    }

                    break;
            }
        }

        Setcolors();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Returns the key of the first item whose state is 2, in the order standard, fade, stripes,
    /// sea, circle. It rereads PlayerPrefs, so it sees writes made earlier in the same call.
    /// </summary>
    private string CheckTwo()
    {
        GetStatus();

        string st = string.Empty;

        if (standard == 2)
        {
            st = "standard";
        }
        else if (fade == 2)
        {
            st = "fade";
        }
        else if (stripes == 2)
        {
            st = "stripes";
        }
        else if (sea == 2)
        {
            st = "sea";
        }
        else if (circle == 2)
        {
            st = "circle";

        }

        return st;
    }

    /// <summary>
    /// Public so other code can refresh the label after changing "Balance".
    /// </summary>
    public void reloadBalance()
    {
        balance = PlayerPrefs.GetInt("Balance", 0);
        balanceText.text = "Balance:  " + balance + " Hex";
    }

    /// <summary>
    /// State 0 with enough balance buys the item. State 1 puts it in use. Example: balance 25, i =
    /// 2, stripes 0 gives stripes 1, and 5 is saved; with balance 15 nothing changes. State 2, or
    /// an index outside 0 to 4, changes nothing but still re-saves and redraws.
    /// </summary>
    private void CheckItem(int i)
    {
        reloadBalance();
        GetStatus();

        switch (i)
        {
            case 0:

                // Standard has no purchase branch; it can only be moved back into use from state
                // 1.
                if (standard == 1)
                {
                    PlayerPrefs.SetInt(CheckTwo(), 1);
                    PlayerPrefs.SetInt("standard", 2);
                }

                break;

            case 1:

                if (fade == 0 && balance >= 10)
                {
                    PlayerPrefs.SetInt("fade", 1);
                    balance -= 10;
                }
                else if (fade == 1)
                {
                    // CheckTwo must run before the new key is set to 2. Suppose sea were in use
                    // and fade were set to 2 first: CheckTwo would find fade earlier in its order
                    // and demote the new choice instead of sea.
                    PlayerPrefs.SetInt(CheckTwo(), 1);
                    PlayerPrefs.SetInt("fade", 2);
                }

                break;

            case 2:

                if (stripes == 0 && balance >= 20)
                {
                    PlayerPrefs.SetInt("stripes", 1);
                    balance -= 20;
                }
                else if (stripes == 1)
                {
                    PlayerPrefs.SetInt(CheckTwo(), 1);
                    PlayerPrefs.SetInt("stripes", 2);
                }

                break;

            case 3:

                if (sea == 0 && balance >= 50)
                {
                    PlayerPrefs.SetInt("sea", 1);
                    balance -= 50;
                }
                else if (sea == 1)
                {
                    PlayerPrefs.SetInt(CheckTwo(), 1);
                    PlayerPrefs.SetInt("sea", 2);
                }

                break;

            case 4:

                if (circle == 0 && balance >= 100)
                {
                    PlayerPrefs.SetInt("circle", 1);
                    balance -= 100;
                }
                else if (circle == 1)
                {
                    PlayerPrefs.SetInt(CheckTwo(), 1);
                    PlayerPrefs.SetInt("circle", 2);
                }

                break;

        }

        // Written on every call, even when nothing was bought.
        PlayerPrefs.SetInt("Balance", balance);
        reloadBalance();
        ReloadBackgrounds();
    }

    /// <summary>
    /// Button entry point: 0 Standard, 1 Fade, 2 Stripes, 3 Sea, 4 Circle.
    /// </summary>
    public void buyItem(int item)
    {
        CheckItem(item);
    }
}
