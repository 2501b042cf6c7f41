// Stand-in for Android's views, widgets and media player: what a person would see or hear is one
// line on standard output.
using System;
using System.Linq;

using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4
    }

    public class View
    {
        internal string Name;

        public event EventHandler Click;

        public ViewStates Visibility
        {
            set => Console.WriteLine($"{Name}: {value}");
        }

        public void SetBackgroundResource(int resid) => Console.WriteLine($"{Name}: background {Res.Name(resid)}");

        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }
}

namespace Android.Views.Animations
{
    internal class Empty
    {
    }
}

namespace Android.Widget
{
    public class Button : View
    {
        public string Text
        {
            set => Console.WriteLine($"{Name}: text {value}");
        }
    }

    public class ImageButton : View
    {
    }

    public class VideoView : View
    {
        string song;

        /// <summary>
        /// Empty here; Android's VideoView attaches the controller to itself.
        /// </summary>
        public void SetMediaController(MediaController controller)
        {
        }

        public void SetVideoURI(Android.Net.Uri uri) => song = Res.Name(int.Parse(uri.ToString().Split('/').Last()));

        public void Start() => Console.WriteLine($"{Name}: playing {song}");

        public void Pause() => Console.WriteLine($"{Name}: paused");
    }

    public class MediaController
    {
        bool shown;

        public MediaController(Context context, bool useFastForward)
        {
        }

        /// <summary>
        /// Prints only on the first call and never hides, while Android's controller shows for a
        /// few seconds on each call.
        /// </summary>
        public void Show()
        {
            if (!shown)
            {
                shown = true;
                Console.WriteLine("media controls shown");
            }
        }
    }

    public enum ToastLength
    {
        Short
    }

    public class Toast
    {
        string text;

        /// <summary>
        /// The duration is ignored here.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };

        public void Show() => Console.WriteLine($"toast: {text}");
    }
}

namespace Android.Media
{
    public class MediaPlayer
    {
        string song;

        public static MediaPlayer Create(Context context, int resid) => Res.File(resid) == null ? null : new MediaPlayer { song = Res.Name(resid) };

        public void Start() => Console.WriteLine($"audio: playing {song}");

        public void Pause() => Console.WriteLine($"audio: paused {song}");

        public void Release() => Console.WriteLine("audio: released");
    }
}

namespace Android.Graphics
{
    internal class Empty
    {
    }
}

namespace Android.Preferences
{
    internal class Empty
    {
    }
}

namespace Android.Renderscripts
{
    internal class Empty
    {
    }
}
