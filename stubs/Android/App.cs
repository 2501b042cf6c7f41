// Stand-in for the Android host (Mono.Android with AppCompat): the activity, resources, intents
// and URIs. Nothing is drawn: what a person would see is one line on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Runtime
{
    public class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) => FullName = fullName;

        public string FullName { get; }

        public bool IsApplication { get; set; }
    }

    // The app's resources: ids as "kind/name" from the class that ResourceDesigner names, and
    // files from beside the app.
    internal static class Res
    {
        static readonly Assembly app = AppDomain.CurrentDomain.GetAssemblies().First(a => a.IsDefined(typeof(ResourceDesignerAttribute)));
        internal static readonly Dictionary<string, int> Ids = app.GetType(app.GetCustomAttribute<ResourceDesignerAttribute>().FullName).GetNestedTypes()
            .SelectMany(kind => kind.GetFields().Select(field => (kind.Name.ToLowerInvariant() + "/" + field.Name, (int)field.GetValue(null))))
            .ToDictionary(pair => pair.Item1, pair => pair.Item2);
        static readonly Dictionary<int, string> paths = Ids.ToDictionary(pair => pair.Value, pair => pair.Key);
        static readonly string dir = Path.GetDirectoryName(app.Location);

        internal static string Name(int id) => Path.GetFileName(paths[id]);

        internal static string File(int id) => Directory.GetFiles(Path.Combine(dir, "Resources", Path.GetDirectoryName(paths[id])), Name(id) + ".*").FirstOrDefault();

        internal static XElement Xml(string path) => XDocument.Load(Path.Combine(dir, path)).Root;
    }
}

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label;
        public string Theme;
        public bool MainLauncher;
        public ScreenOrientation ScreenOrientation;
    }

    public class Application : Context
    {
        public string PackageName { get; } = Res.Xml("Properties/AndroidManifest.xml").Attribute("package").Value;
    }

    public class Activity : Context
    {
        // The UI thread's lock, which the device holds too.
        internal static readonly object Ui = new object();
        readonly Dictionary<int, View> views = new Dictionary<int, View>();

        public Application Application { get; } = new Application();

        public Context ApplicationContext => Application;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        internal void Create() => OnCreate(null);

        /// <summary>
        /// Builds only the elements that carry an android:id, as bare views with no other
        /// attributes and no nesting, unlike Android's inflater, which builds the whole view tree.
        /// </summary>
        public void SetContentView(int layoutResID)
        {
            Console.WriteLine($"layout {Res.Name(layoutResID)} shown");
            XNamespace android = "http://schemas.android.com/apk/res/android";
            foreach (var element in XDocument.Load(Res.File(layoutResID)).Descendants().Where(e => e.Attribute(android + "id") != null))
            {
                var type = typeof(View).Assembly.GetTypes().First(t => t.Name == element.Name.LocalName.Split('.').Last());
                var view = (View)Activator.CreateInstance(type);
                view.Name = element.Attribute(android + "id").Value.Split('/')[1];
                views[Res.Ids["id/" + view.Name]] = view;
            }
        }

        public T FindViewById<T>(int id) where T : View => views.GetValueOrDefault(id) as T;

        public string GetString(int resId) => Res.Xml("Resources/values/strings.xml").Elements("string").First(e => (string)e.Attribute("name") == Res.Name(resId)).Value;

        /// <summary>
        /// Only prints the intent; Android would launch a matching activity and throw when none
        /// matches.
        /// </summary>
        public void StartActivity(Intent intent) => Console.WriteLine($"activity started: {intent}");

        /// <summary>
        /// Runs the action at once on the calling thread under the Ui lock; Android instead posts
        /// it to the main thread's queue when called from another thread.
        /// </summary>
        public void RunOnUiThread(Action action)
        {
            lock (Ui)
            {
                action();
            }
        }

        /// <summary>
        /// Only prints; Android's default finishes the activity.
        /// </summary>
        public virtual void OnBackPressed() => Console.WriteLine("activity finished");

        protected virtual void OnUserLeaveHint()
        {
        }

        internal void LeaveHint() => OnUserLeaveHint();
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.App.Activity
    {
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Landscape
    }
}

namespace Android.Content
{
    public class Context
    {
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraText = "android.intent.extra.TEXT";
        readonly string action;
        readonly Android.Net.Uri data;
        string type;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(string action, Android.Net.Uri uri = null)
        {
            this.action = action;
            data = uri;
        }

        public void SetType(string type) => this.type = type;

        public void PutExtra(string name, string value) => extras[name] = value;

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent("android.intent.action.CHOOSER");
            chooser.extras["android.intent.extra.INTENT"] = target;
            chooser.extras["android.intent.extra.TITLE"] = title;
            return chooser;
        }

        public override string ToString() => "(" + string.Join(" ", new object[] { action, data, type }.Concat(extras.Select(e => $"{e.Key}={e.Value}")).Where(part => part != null)) + ")";
    }
}

namespace Android.Net
{
    public class Uri
    {
        string text;

        public static Uri Parse(string uriString) => new Uri { text = uriString };

        public override string ToString() => text;
    }
}
