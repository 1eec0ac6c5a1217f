/// <summary>
/// Store address and ad unit ids of this game. Placeholders until the game is published.
/// </summary>
public static class AdsIds {

    public static string appId = "https://store.example/app-page";
    public static string rewardedVideoId = "rewarded-video-unit";
}
