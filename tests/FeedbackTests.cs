/*
 * Checks the feedback form of the settings scene: it opens only online and hides the banners while
 * open, submit is enabled only once the text has a non-space character, and sending it posts the
 * form and closes the panel. Submit points HttpClient.DefaultProxy at a local TcpListener, so the
 * form's request reaches Receive, which reads the request line, headers and body and answers 200
 * with an empty body.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Prime31;
using UnityEngine;
using Xunit;

public class FeedbackTests : GameTest
{
    static FeedbackScript Form { get { return SettingsAndLanguageTests.Feedback; } }

    public FeedbackTests() { Scenes.Builders["SettingsScene"] = SettingsAndLanguageTests.BuildSettings; }

    /// <summary>Submits with the default HTTP proxy at a local port; returns the request that reached it.</summary>
    static string Submit()
    {
        // Port 0 lets the system choose a free port, read back from LocalEndpoint for the proxy
        // address.
        var server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        // The previous proxy is restored in finally, so later tests in the process do not send
        // through this listener.
        var proxy = HttpClient.DefaultProxy;
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
        try
        {
            // Accepting runs on another thread, because this thread must keep running frames for
            // the form to send.
            var received = Task.Run(() => Receive(server));
            Form.feedback();
            // Up to 250 frames 20 ms apart, about 5 s, stopping early once the form clears its
            // text.
            for (int i = 0; i < 250 && Form.feedbackText.text != ""; i++) { Host.Frame(); Thread.Sleep(20); }
            // A timeout returns a message instead of throwing, so the failing assertion shows it
            // as the received value.
            return received.Wait(5000) ? received.Result : "nothing within 5 s";
        }
        finally { HttpClient.DefaultProxy = proxy; server.Stop(); }
    }

    static string Receive(TcpListener server)
    {
        using var client = server.AcceptTcpClient();
        client.ReceiveTimeout = 5000;
        var reader = new StreamReader(client.GetStream());
        // Through a proxy the request line carries the absolute URI, which the expected string in
        // the first test matches.
        string request = reader.ReadLine(), line;
        int length = 0;
        while ((line = reader.ReadLine()) != "") if (line.StartsWith("Content-Length: ")) length = int.Parse(line.Substring(16));
        var body = new char[length];
        // The form-encoded body is ASCII, so its byte length from the header equals the number of
        // chars read.
        reader.ReadBlock(body, 0, length);
        // The reply lets the client's request complete so the form can finish its success step.
        client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\n\r\n"));
        return request + "\n" + new string(body);
    }

    [Fact]
    public void Feedback_FromSettings_PostsTheFormAndClosesThePanel()
    {
        SettingsAndLanguageTests.OpenFromTheCareerList();
        Form.openFeebackPanel();
        Form.feedbackText.text = "Great game";
        Form.age.value = 3;
        // Age index 3 and gender index 2 are expected to be sent as age_group=17-20 and gender=M.
        Form.gender.value = 2;
        SystemInfo.deviceModel = "Pixel 7";
        Host.Frame();
        // While the panel is open the phone banner is hidden.
        Assert.Equal((true, true, false), (Form.feedbackPanel.activeSelf, Form.submitButton.interactable, MoPub.BannerShown[AdConstants.BANNER_PHONE_ID]));

        Assert.Equal("POST http://s01.feedback.example/feedback/submit HTTP/1.1\n"
            + "game_id=interview_academy_android&feedback=Great+game&age_group=17-20&gender=M&v=1.1&device=Pixel+7", Submit());
        Assert.Equal((false, "", true), (Form.feedbackPanel.activeSelf, Form.feedbackText.text, MoPub.BannerShown[AdConstants.BANNER_PHONE_ID]));
        Assert.Equal(("Success", "Thank you for your feedback!"), Assert.Single(EtceteraAndroid.Alerts));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Panel_OpensAndHidesTheBannersOnlyOnline(bool online)
    {
        StoreTests.OpenAdditive("SettingsScene");
        if (!online) Application.internetReachability = NetworkReachability.NotReachable;
        Form.openFeebackPanel();
        Assert.Equal(online, Form.feedbackPanel.activeSelf);
        // Online, both banners are hidden; offline none is shown or hidden and one alert appears
        // instead.
        Assert.Equal(online ? new[] { false, false } : new bool[0], MoPub.BannerShown.Values);
        Assert.Equal(online ? 0 : 1, EtceteraAndroid.Alerts.Count);
    }

    [Theory]
    [InlineData("   ", false)]
    [InlineData(" a", true)]
    [InlineData("", false)]
    public void Submit_IsEnabledOnlyWithANonSpaceCharacter(string text, bool enabled)
    {
        StoreTests.OpenAdditive("SettingsScene");
        // The text is first set to the opposite case, so the button starts in the other state and
        // the assertion sees a real change.
        Form.feedbackText.text = enabled ? "" : "x";
        Host.Frame();
        Form.feedbackText.text = text;
        Host.Frame();
        Assert.Equal(enabled, Form.submitButton.interactable);
    }
}
