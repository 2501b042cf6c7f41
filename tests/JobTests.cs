/*
 * Drives the device loop in-process: each test feeds taps as standard input, captures standard
 * output and compares the printed lines with the expected ones. Run replaces the console streams,
 * so every later write, including one from a timer, lands in the same buffer. Play builds the two
 * lines that a song tap prints.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;

using Xunit;

namespace dallevo.Tests
{
    // Each test runs one job on the device; one that does not wait for the timer ends with home.
    public class JobTests
    {
        const string Ad = "full-page ad shown: ca-app-pub-0000000000000000/0000000000";
        const string Banner = "adView: banner loaded";
        static readonly string[] Opening = { "layout activity_main shown", "ads initialised: ca-app-pub-0000000000000000~0000000000", Banner, "videoView1: background a1", "videoView1: Visible" };

        static string[] Run(string input, int wait = 0)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(input));
            Program.Main();
            // Main returns once input runs out; the sleep gives timer callbacks time to write into
            // the captured output before it is read.
            Thread.Sleep(wait);
            return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// A name starting with n becomes the release and play lines of that song, and anything
        /// else passes through unchanged: Play("n2", Banner) gives "audio: released", "videoView1:
        /// playing n2", Banner.
        /// </summary>
        static string[] Play(params string[] songs) => songs.SelectMany(song => song.StartsWith("n") ? new[] { "audio: released", "videoView1: playing " + song } : new[] { song }).ToArray();

        [Fact]
        public void OpeningShowsTheScreenAndTheTimerShowsTheControls()
        {
            Assert.Equal(Opening.Append("media controls shown"), Run("", 700));
        }

        [Fact]
        public void SongButtonsPlayTheirSongs()
        {
            // Dropping the full-page ad lines leaves only the order of songs and banners to check.
            var lines = Run("button1\nbutton2\nbutton3\nbutton4\nbutton5\nbutton6\nbutton7\nhome\n").Skip(Opening.Length).Where(line => line != Ad);
            Assert.Equal(Play("n1", "n1", Banner, "n2", "n3", "n4", Banner, "n5", "n6", "media controls shown"), lines);
        }

        [Fact]
        public void EveryEvenSongTapButOnButton5ShowsAFullPageAd()
        {
            // The ad line follows only the second tap, not the first (button5) or the third.
            Assert.Equal(Play("n4", Banner, "n1", Ad, "n2"), Run("button5\nbutton1\nbutton3\nhome\n").Skip(Opening.Length));
        }

        [Fact]
        public void BackgroundButtonSwitchesToAudioOfTheLastSongAndBack()
        {
            string[] audio(string song) => new[] { "videoView1: paused", "audio: playing " + song, "toast: يمكنك الخروج الان والاستماع", "bkg: text اضغط هنا للايقاف", "videoView1: Invisible", "audio: paused " + song, "bkg: text الاستماع في الخلفيه", "videoView1: Visible" };
            var expected = Play("n2").Concat(audio("n2")).Concat(Play("n3", Ad)).Concat(audio("n3")).Concat(Play("n4", Banner));
            Assert.Equal(expected, Run("button3\nbkg\nbkg\nbutton4\nbkg\nbutton5\nhome\n").Skip(Opening.Length));
        }

        [Fact]
        public void ShareStartsAChooserAroundTheShareText()
        {
            Assert.Matches(@"^activity started: \(android\.intent\.action\.CHOOSER android\.intent\.extra\.INTENT=\(android\.intent\.action\.SEND text/plain android\.intent\.extra\.TEXT= .+ https://play\.google\.com/store/apps/details\?id=dallevo\.dallevo \) android\.intent\.extra\.TITLE=Shearing Option\)$", Run("sher\nhome\n").Last());
        }

        [Fact]
        public void MoreAppsOpensTheStorePage()
        {
            Assert.Equal("activity started: (android.intent.action.VIEW https://play.google.com/store/apps/developer?id=Sample-Studio)", Run("apps\nhome\n").Last());
        }

        [Fact]
        public void BackDoesNothingAndLeavingStopsTheTimer()
        {
            // Nothing beyond the opening is expected even after 700 ms, so back prints nothing and
            // home keeps the controls line from appearing.
            Assert.Equal(Opening, Run("back\nhome\n", 700));
        }
    }
}
