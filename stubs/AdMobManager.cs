// Stand-in for the AdMob banner plugin's manager, not the ad service: no ad is fetched. It keeps whether
// the banner is shown and how often it was refreshed.
public class AdMobManager
{
    public static readonly AdMobManager instance = new AdMobManager();
    public bool shown;
    public int refreshCount;

    public void show() => shown = true;
    public void hide() => shown = false;
    public void refresh() => refreshCount++;
}
