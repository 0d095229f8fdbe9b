/*
 * Checks that the cross-promotion banner fetches its feed from a small HTTP server on this
 * machine, picks an entry, keeps the pick and its image in PlayerPrefs and opens that entry's
 * store link when pressed. The feed host is mapped to the local server before the game launches,
 * and a second launch checks that the kept banner comes back without the feed.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// The promotion banner against a feed served on this machine.
/// </summary>
public class PromotionTests
{
    /// <summary>
    /// Four entries. The highest priority one carries the same id that the expected link later
    /// passes as its campaign, so the test expects game.high (priority 5) to win over priorities 3
    /// and 2.
    /// </summary>
    const string Feed = "[" +
        "{\"id\":\"com.amelosinteractive.ion\",\"priority\":9,\"text\":\"This game\",\"link\":\"l0\",\"image\":\"own.png\"}," +
        "{\"id\":\"game.low\",\"priority\":2,\"text\":\"Low\",\"link\":\"l1\",\"image\":\"low.png\"}," +
        "{\"id\":\"game.high\",\"priority\":5,\"text\":\"High\",\"link\":\"l2\",\"image\":\"high.png\"}," +
        "{\"id\":\"game.mid\",\"priority\":3,\"text\":\"Mid\",\"link\":\"l3\",\"image\":\"mid.png\"}]";

    /// <summary>
    /// Serves the feed and a 40x30 PNG for every image, on a free port of 127.0.0.1.
    /// </summary>
    static HttpListener Serve(out int port)
    {
        // Binding port 0 lets the OS pick a free port, which is read back and released so the
        // HttpListener can take it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        byte[] image = new Texture2D(40, 30).EncodeToPNG();
        // Serves requests in the background until the listener stops; any path other than the feed
        // or an image gets a 404 with no body.
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = await listener.GetContextAsync();
                string path = context.Request.Url.AbsolutePath;
                byte[] body = path == "/xpromo/android.json" ? Encoding.UTF8.GetBytes(Feed) : path.StartsWith("/xpromo/images/") ? image : null;
                context.Response.StatusCode = body == null ? 404 : 200;
                if (body != null)
                    await context.Response.OutputStream.WriteAsync(body);
                context.Response.Close();
            }
        });
        return listener;
    }

    [Fact]
    public void TheBannerShowsTheHighestPriorityOtherGameKeepsItAndOpensItsStoreLink()
    {
        HttpListener server = Serve(out int port);
        using var play = new Play(() =>
        {
            // Set inside the callback so reachability and the host mapping are already in place
            // when Play launches the game.
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            WWW.hostMap = "www.xpromo-feed.example=http://127.0.0.1:" + port;
        });
        brivatraXpromo promo = play.scene.promo;
        // Frames wait on the clock only while a request is on its way.
        play.Type("wait 2");
        // Stopping the server here ensures that nothing after this point can be served from the
        // feed.
        server.Stop();

        Assert.True(promo.promoObject.activeSelf);
        Assert.Equal("High", promo.promoText.text);
        Assert.Equal("game.high", PlayerPrefs.GetString("xpromoCurrentID"));
        // The kept width and height match the 40x30 PNG the server sends for every image.
        Assert.Equal(40, PlayerPrefs.GetInt("xpromoDTW"));
        Assert.Equal(30, PlayerPrefs.GetInt("xpromoDTH"));
        Assert.Equal(30, promo.promoImage.sprite.texture.height);

        play.Type("promo");
        Assert.Contains("[phone] open market://details?id=game.high&referrer=utm_source%3DBrivatraXpromo%26utm_campaign%3Dcom.amelosinteractive.ion%26utm_content%3Dmenu", play.Output);
        Assert.Contains("[analytics] xPromoButtonPress", play.Output);

        // The next start the same day shows the kept banner without the feed.
        play.Launch();
        play.Frames(1);
        Assert.Equal("High", play.scene.promo.promoText.text);
        Assert.Equal(40, play.scene.promo.promoImage.sprite.texture.width);
    }
}
