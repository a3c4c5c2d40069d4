// Stand-in for the game's ad service, which is not rebuilt here: it shows no ads and only keeps
// whether the banner is still shown.
public class AdManager
{
    public static AdManager Instance { get; } = new AdManager();

    public bool BannerShown { get; private set; } = true;

    public void DestroyBanner()
    {
        BannerShown = false;
    }
}
