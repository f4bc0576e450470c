/*
 * Tests the services Form1 starts, each on its own without the window: the move poller, the
 * heartbeat and the image upload, run against Listener, which records each request's URL, body and
 * content type and returns a fixed reply. It then checks how IPCamType builds and parses camera
 * monikers and URLs, and how the Orbit wrapper behaves with no ActiveX host. The service tests
 * follow one pattern: subscribe to the result event, start, wait on the listener count or the
 * handler, then stop or dispose and check the recorded requests. The failure test shows that each
 * service reports a failed request through that same event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxORBITCONTROLLib;
using Xunit;

namespace JalviVik.Tests
{
    /// <summary>
    /// Jobs 17 to 19 and the parts Form1 starts: MoveCheck, Heartbeat, ImageUpload, IPCamType and
    /// the Orbit control's wrapper.
    /// </summary>
    public class PartsTests
    {
        [Fact]
        public void MoveCheckPollsTheReflectorUntilStopped()
        {
            // Reply is returned for every request; here it holds two moves separated by a newline.
            using (Listener reflector = new Listener { Reply = "pan_left\ntilt_up" })
            {
                List<string> moves = new List<string>();
                // Host, port, path and query are passed separately, and the request URL below is
                // the path followed by the query.
                MoveCheck.MoveCheckService poll = new MoveCheck.MoveCheckService("127.0.0.1", reflector.Port.ToString(), "/webcams/MoveRouterProxy", "?id=u1");
                // Events can arrive off the test thread, so the list is locked when written.
                poll.NewMoveRespose += (sender, e) => { lock (moves) moves.Add(e.move); };
                poll.Start(100);
                Assert.True(Ui.Wait(() => reflector.Count >= 2));
                poll.Stop();
                Assert.Equal("/webcams/MoveRouterProxy?id=u1", reflector.Urls[0]);
                // The whole reply, newline included, arrives as one move string.
                Assert.Equal("pan_left\ntilt_up", moves[0]);
                // No poll may follow Stop: the count taken right after must be unchanged half a
                // second later, which spans five 100 ms intervals.
                int polls = reflector.Count;
                System.Threading.Thread.Sleep(500);
                Assert.Equal(polls, reflector.Count);

                // Started again, and once more while it runs: still one loop, one poll a second.
                poll.Start(1000);
                // If this second Start added a loop, the count after the wait plus 500 ms would
                // reach polls + 2 rather than polls + 1.
                poll.Start(1000);
                Assert.True(Ui.Wait(() => reflector.Count > polls));
                System.Threading.Thread.Sleep(500);
                poll.Stop();
                Assert.Equal(polls + 1, reflector.Count);
            }
        }

        [Fact]
        public void HeartbeatSendsTheCurrentQueryAndReportsTheReply()
        {
            using (Listener portal = new Listener { Reply = "OK" })
            {
                List<string> replies = new List<string>();
                // Heartbeat takes host and port as one string, while the other two services take
                // them separately.
                Heartbeat.HeartbeatService heartbeat = new Heartbeat.HeartbeatService("127.0.0.1:" + portal.Port, "/heartbeat.php", "?lic=u1&n=1");
                heartbeat.NewBeatResponse += (sender, e) =>
                {
                    lock (replies) replies.Add(e.response);
                    // Changing Query inside the handler shows that each beat reads the current
                    // Query, so the second request carries n=2.
                    heartbeat.Query = "?lic=u1&n=2";
                };
                heartbeat.Start(100);
                Assert.True(Ui.Wait(() => portal.Count >= 2));
                heartbeat.Dispose();
                // GetRange checks only the first two requests, since a third beat can land before
                // Dispose.
                Assert.Equal(new[] { "/heartbeat.php?lic=u1&n=1", "/heartbeat.php?lic=u1&n=2" }, portal.Urls.GetRange(0, 2));
                Assert.Equal("OK", replies[0]);
            }
        }

        [Fact]
        public void HTTPPostSendsTheImageWithIdAndPath()
        {
            using (Listener reflector = new Listener { Reply = "Reflector:true" })
            {
                string result = null;
                // The id and folder are sent as the id and path values of the query string.
                ImageUpload.HTTPPost post = new ImageUpload.HTTPPost("127.0.0.1", reflector.Port.ToString(), "/webcams/Reflector", "u1", "webcams");
                post.NewUploadResponse += (sender, e) => result = e.result;
                // Start posts the given bytes once; the handler then receives the reflector's
                // reply text.
                post.Start(new byte[] { 0xFF, 0xD8, 1, 2, 3 });
                Assert.True(Ui.Wait(() => result != null));
                Assert.Equal("Reflector:true", result);
                Assert.Equal("/webcams/Reflector?id=u1&path=webcams", reflector.Urls[0]);
                // The body is the bytes unchanged, sent as image/jpeg.
                Assert.Equal(new byte[] { 0xFF, 0xD8, 1, 2, 3 }, reflector.Body);
                Assert.Equal("image/jpeg", reflector.ContentType);
            }
        }

        [Fact]
        public void AnUnreachableServerStillRaisesEachEventWithItsFailureText()
        {
            // A free port has no listener, so connections to it are refused.
            string closed = Portal.FreePort().ToString();
            string move = null, beat = null, upload = null;
            MoveCheck.MoveCheckService poll = new MoveCheck.MoveCheckService("127.0.0.1", closed, "/webcams/MoveRouterProxy", "?id=u1");
            poll.NewMoveRespose += (sender, e) => move = e.move;
            Heartbeat.HeartbeatService heartbeat = new Heartbeat.HeartbeatService("127.0.0.1:" + closed, "/heartbeat.php", "?lic=u1");
            heartbeat.NewBeatResponse += (sender, e) => beat = e.response;
            ImageUpload.HTTPPost post = new ImageUpload.HTTPPost("127.0.0.1", closed, "/webcams/Reflector", "u1", "webcams");
            post.NewUploadResponse += (sender, e) => upload = e.result;
            // A port that is no number makes no URL: a failure too, not an end to the process.
            string badMove = null, badBeat = null;
            MoveCheck.MoveCheckService badPoll = new MoveCheck.MoveCheckService("127.0.0.1", "x", "/webcams/MoveRouterProxy", "?id=u1");
            badPoll.NewMoveRespose += (sender, e) => badMove = e.move;
            Heartbeat.HeartbeatService badHeartbeat = new Heartbeat.HeartbeatService("127.0.0.1:x", "/heartbeat.php", "?lic=u1");
            badHeartbeat.NewBeatResponse += (sender, e) => badBeat = e.response;
            poll.Start(1000);
            heartbeat.Start(1000);
            post.Start(new byte[] { 1 });
            badPoll.Start(1000);
            badHeartbeat.Start(1000);
            // This waits for all five handlers; a service that threw instead of reporting would
            // leave its value null.
            Assert.True(Ui.Wait(() => move != null && beat != null && upload != null && badMove != null && badBeat != null));
            poll.Dispose();
            heartbeat.Dispose();
            badPoll.Dispose();
            badHeartbeat.Dispose();
            // A refused connection and a URL that cannot be built give the same text, so the event
            // alone cannot tell them apart.
            Assert.Equal(new[] { "No Movements", "No Movements" }, new[] { move, badMove });
            Assert.Equal(new[] { "No Heartbeat", "No Heartbeat" }, new[] { beat, badBeat });
            // Only the fixed prefix is checked; the text after it is not.
            Assert.StartsWith("Upload failed: ", upload);
        }

        [Fact]
        public void IPCamTypeBuildsCustomAndBrandUrlsAndParsesThemBack()
        {
            // Type 0 is a custom URL, and ProcessCam builds the moniker as URL;user;password;type.
            IPCamType custom = new IPCamType { CamType = 0, CamURL = "http://10.0.0.5:8080/video.mjpg", CamUser = "bob", CamPass = "pw" };
            custom.ProcessCam();
            Assert.Equal("http://10.0.0.5:8080/video.mjpg;bob;pw;0", custom.CamMoniker);

            // A custom camera keeps its whole URL, path and all.
            IPCamType customParsed = new IPCamType { CamType = 0, CamMoniker = custom.CamMoniker };
            customParsed.ParseMoniker();
            Assert.Equal("http://10.0.0.5:8080/video.mjpg", customParsed.BuildURL());

            // The same moniker parsed as type 6 keeps only scheme, host and port in CamURL, splits
            // out the host and ":port", and drops the path.
            IPCamType parsed = new IPCamType { CamType = 6, CamMoniker = custom.CamMoniker };
            parsed.ParseMoniker();
            Assert.Equal(new[] { "http://10.0.0.5:8080", "10.0.0.5", ":8080", "bob", "pw" },
                new[] { parsed.CamURL, parsed.CamAddress, parsed.CamPort, parsed.CamUser, parsed.CamPass });
            Assert.Equal(4, parsed.GetMaxNumURLS()); // JPEG: the last index of DLINK's five JPEG URLs

            // Type 1 puts its own path, with fps=5 and the camera number, after the host.
            IPCamType axis = new IPCamType { CamType = 1, CamURL = "https://cam.example", CamNumber = "2", CamUser = "u", CamPass = "p" };
            axis.ProcessCam();
            // Without a port, https takes 443 and http 80; a colon after the host is no port.
            Assert.Equal("https://cam.example:443/axis-cgi/mjpg/video.cgi?fps=5&camera=2;u;p;1", axis.CamMoniker);
            // A last index of 0 means type 1 has a single URL.
            Assert.Equal(0, axis.GetMaxNumURLS());
            IPCamType timed = new IPCamType { CamType = 12, CamURL = "http://cam.example/snap?at=12:00" };
            // BuildURL works without ProcessCam first: type 12 drops the given path and query and
            // puts its own path after host and port.
            Assert.Equal("http://cam.example:80/videostream.cgi", timed.BuildURL());

            // The port 81 given in CamURL is kept, and CamURIIndex selects among the brand's URLs.
            IPCamType vivo = new IPCamType { CamType = 5, CamURL = "http://10.0.0.9:81", CamURIIndex = 1 };
            Assert.Equal("http://10.0.0.9:81/cgi-bin/video.jpg?cam=1&quality=4&size=2", vivo.BuildURL());
        }

        [Fact]
        public void OrbitControlIsShownWithoutAnActiveXHostAndRefusesItsMembers()
        {
            // The form is built by the Ui helper, and its controls are then touched only through
            // Call and Do.
            using (Ui ui = new Ui(() => new Form { Controls = { new AxOrbitControl() } }))
            {
                AxOrbitControl orbit = ui.Call(() => (AxOrbitControl)ui.Form.Controls[0]);
                Assert.True(ui.Call(() => ui.Form.Visible));
                // With no ActiveX host the call throws InvalidActiveXStateException, and its text
                // names the member that was refused.
                AxHost.InvalidActiveXStateException refused = Assert.Throws<AxHost.InvalidActiveXStateException>(() => ui.Call(() => orbit.MoveCam(0, 640)));
                Assert.Contains("MoveCam", refused.ToString());
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => ui.Call(() => orbit.Zoom));
                // Dispose still runs on the refused control, on the window's thread.
                ui.Do(orbit.Dispose);
                Assert.True(orbit.IsDisposed);
            }
        }
    }
}
