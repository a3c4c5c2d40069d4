// The start: does the engine's part for one screen a launch. It builds the screen's objects,
// feeds the input named on the command line, calls Awake, Start and Update, and prints the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        // With no arguments FirstOrDefault gives null, which matches no case and falls to the
        // usage line with exit code 1.
        switch (args.FirstOrDefault())
        {
            case "splash":
                Timer timer = OpenSplash();
                Console.WriteLine("tutorial shown: " + timer.tutorial.activeSelf);
                Console.WriteLine("splash sprite: " + Name(timer.GetComponent<SpriteRenderer>().sprite));
                Console.WriteLine("scene loaded: " + (SceneManager.loadedScene?.ToString() ?? "(none)"));
                if (args.Contains("close"))
                {
                    timer.button();
                    Console.WriteLine("tutorial closed, scene loaded: " + SceneManager.loadedScene);
                    Console.WriteLine("ad banner shown: " + AdManager.Instance.BannerShown);
                }
                return 0;
            case "shop":
                StoreManager shop = OpenShop();
                PrintShop(shop);
                // Each further argument is an item index, pressed in order with the shop printed
                // after each press; int.Parse throws on anything that is not an integer.
                foreach (string item in args.Skip(1))
                {
                    Console.WriteLine("press " + item);
                    shop.buyItem(int.Parse(item));
                    PrintShop(shop);
                }
                return 0;
            case "player":
                Console.WriteLine("player sprite: " + Name(OpenPlayer().sprite));
                return 0;
            // Fewer than five arguments fall through to usage; float.Parse reads the four
            // coordinates in the current culture, and a later "touch" argument switches to touch
            // input.
            case "swipe" when args.Length >= 5:
                float[] at = args.Skip(1).Take(4).Select(float.Parse).ToArray();
                Swipe swipe = Drag(at[0], at[1], at[2], at[3], args.Contains("touch"));
                Console.WriteLine($"SwipeLeft {swipe.SwipeLeft}, SwipeRight {swipe.SwipeRight}, SwipeUp {swipe.SwipeUp}, SwipeDown {swipe.SwipeDown}, SwipeDelta {swipe.SwipeDelta}");
                return 0;
            default:
                Console.WriteLine("usage: splash [close] | shop [item...] | player | swipe x0 y0 x1 y1 [touch]");
                return 1;
        }
    }

    /// <summary>
    /// The first scene, run for a little over 2 s of frames.
    /// </summary>
    public static Timer OpenSplash()
    {
        // Cleared first so a second OpenSplash in the same process, as in the tests, reports only
        // the scene this run asks for.
        SceneManager.loadedScene = null;
        GameObject tutorial = new GameObject("Tutorial");
        // Starts hidden, so seeing it active after the frames means the Timer switched it on.
        tutorial.SetActive(false);
        GameObject splash = new GameObject("Splash");
        splash.AddComponent<SpriteRenderer>().sprite = Placeholder("Splash");
        // The renderer is added before the Timer, and the tutorial is assigned before Launch, so
        // Awake and Start can already find both.
        splash.AddComponent<Timer>().tutorial = tutorial;
        Launch(splash);
        Time.deltaTime = 0.125f;
        // 0.125 is exact in binary, so time reaches exactly 2 and the loop runs 17 frames, 0
        // through 2 inclusive, which is 2.125 s of deltaTime.
        for (float time = 0; time <= 2; time += Time.deltaTime)
        {
            splash.SendMessage("Update");
        }
        return splash.GetComponent<Timer>();
    }

    public static StoreManager OpenShop()
    {
        StoreManager shop = new GameObject("Shop").AddComponent<StoreManager>();
        shop.balanceText = new GameObject("Balance").AddComponent<Text>();
        // Each label is the Text on its button's own object, which PrintShop finds again with
        // GetComponent; all fields are set before Launch so Awake and Start see them.
        shop.Standard = ShopButton("Standard", out shop.heText);
        shop.Fade = ShopButton("Fade", out shop.trText);
        shop.Stripes = ShopButton("Stripes", out shop.ciText);
        shop.Sea = ShopButton("Sea", out shop.sqText);
        shop.Circle = ShopButton("Circle", out shop.stText);
        Launch(shop.gameObject);
        return shop;
    }

    public static SpriteRenderer OpenPlayer()
    {
        GameObject player = new GameObject("Player");
        SpriteRenderer renderer = player.AddComponent<SpriteRenderer>();
        SetFigures2 figures = player.AddComponent<SetFigures2>();
        figures.Standard = Placeholder("Standard");
        figures.Fade = Placeholder("Fade");
        figures.Stripes = Placeholder("Stripes");
        figures.Sea = Placeholder("Sea");
        figures.Circle = Placeholder("Circle");
        // The sprites are assigned before Launch, and the returned renderer shows which one the
        // player's startup picked.
        Launch(player);
        return renderer;
    }

    /// <summary>
    /// The mouse (or the first touch) goes down at (x0, y0) in one frame and is at (x1, y1) in the next.
    /// </summary>
    public static Swipe Drag(float x0, float y0, float x1, float y1, bool touch)
    {
        Swipe swipe = new GameObject("Swipe").AddComponent<Swipe>();
        // Primes a frame with the mouse up, so the next mouse frame counts as a press even if an
        // earlier drag left the button held in the static Input.
        Input.SetFrame(false, new Vector3(x0, y0, 0));
        Frame(swipe, new Vector3(x0, y0, 0), TouchPhase.Began, touch);
        Frame(swipe, new Vector3(x1, y1, 0), TouchPhase.Moved, touch);
        return swipe;
    }

    private static void Frame(Swipe swipe, Vector3 at, TouchPhase phase, bool touch)
    {
        if (touch)
        {
            // In touch mode the mouse stays up and the first touch carries the phase, though the
            // mouse position still follows the point.
            Input.SetFrame(false, at, new Touch { phase = phase, position = at });
        }
        else
        {
            Input.SetFrame(true, at);
        }
        // Input is set before Update so the script compares this frame's state with the previous
        // one.
        swipe.gameObject.SendMessage("Update");
    }

    private static void Launch(GameObject screen)
    {
        // Every component gets Awake before any gets Start; SendMessage skips components that lack
        // the method.
        screen.SendMessage("Awake");
        screen.SendMessage("Start");
    }

    private static Button ShopButton(string name, out Text label)
    {
        GameObject button = new GameObject(name);
        label = button.AddComponent<Text>();
        label.text = name;
        // The label starts as the name, and the shop's startup may replace it with a price.
        return button.AddComponent<Button>();
    }

    private static void PrintShop(StoreManager shop)
    {
        Console.WriteLine(shop.balanceText.text);
        foreach (Button button in new[] { shop.Standard, shop.Fade, shop.Stripes, shop.Sea, shop.Circle })
        {
            Console.WriteLine($"  {button.gameObject.name}: {button.GetComponent<Text>().text}, {button.colors.normalColor}");
        }
    }

    private static Sprite Placeholder(string name)
    {
        return new Sprite { name = name };
    }

    private static string Name(Sprite sprite)
    {
        // A missing sprite prints as "(none)" rather than throwing.
        return sprite?.name ?? "(none)";
    }
}
