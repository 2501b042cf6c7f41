// Stand-in for the phone: it launches the app's main activity, then reads standard input a line
// at a time: a view id taps that view, "back" presses the back key, "home" leaves the app.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Android.App;
using Android.Runtime;
using Android.Views;

public static class Program
{
    public static void Main()
    {
        var main = Assembly.Load("dallevo").GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        var activity = (Activity)Activator.CreateInstance(main);
        lock (Activity.Ui)
        {
            activity.Create();
        }
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            lock (Activity.Ui)
            {
                if (line == "back")
                {
                    activity.OnBackPressed();
                }
                else if (line == "home")
                {
                    activity.LeaveHint();
                }
                else if (activity.FindViewById<View>(Res.Ids.GetValueOrDefault("id/" + line)) is View view)
                {
                    view.PerformClick();
                }
                else
                {
                    Console.WriteLine($"no view {line} on this screen");
                }
            }
        }
    }
}
