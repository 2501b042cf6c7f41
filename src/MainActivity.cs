/*
 * Plays one of several bundled raw media tracks in a landscape VideoView, with a switch to
 * audio-only playback through a separate MediaPlayer so listening can go on after the user leaves
 * the screen. OnCreate looks up the views, starts the controller timer and loads a banner ad. It
 * also wires each song button to release the old player, create a new one for its resource and
 * start that resource as video. The mode field, the player and the timer are shared by the button
 * handlers, ToggleAudioMode and StopAudio, and a click counter requests an interstitial on every
 * second counted click.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Net;
using Android.Media;
using Android.Preferences;
using Android.Renderscripts;
using Android.Views.Animations;
using System.Timers;
using Android.Gms.Ads;
using Android.Gms.Ads.Reward;
using Android.Gms.Common;
using Android.Gms;
using System.IO;


namespace dallevo
{
    /// <summary>
    /// Fixes the screen to landscape and marks this as the launcher activity, the entry point the
    /// launcher starts.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", MainLauncher = true, ScreenOrientation = ScreenOrientation.Landscape)]
    public class MainActivity : Android.Support.V7.App.AppCompatActivity
    {
        protected AdView adView;
        Button b1, b2, b3, b4, b5, b6, b7, bbkg;
        ImageButton apps, share;
        MediaController control;
        VideoView video;
        Timer t = null;
        /// <summary>
        /// Separate audio player for the current track; ToggleAudioMode is the only thing that
        /// starts it, so its position is independent of the video's.
        /// </summary>
        MediaPlayer player;
        /// <summary>
        /// Playback mode flag: 0 means the video is shown, 1 means audio plays from player with
        /// the video hidden.
        /// </summary>
        int mode;


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_main);

            adView =  FindViewById<AdView>(Resource.Id.adView);
            b1 = FindViewById<Button>(Resource.Id.button1);
            b2 = FindViewById<Button>(Resource.Id.button2);
            b3 = FindViewById<Button>(Resource.Id.button3);
            b4 = FindViewById<Button>(Resource.Id.button4);
            b5 = FindViewById<Button>(Resource.Id.button5);
            b6 = FindViewById<Button>(Resource.Id.button6);
            b7 = FindViewById<Button>(Resource.Id.button7);
            bbkg = FindViewById<Button>(Resource.Id.bkg);
            share = FindViewById<ImageButton>(Resource.Id.sher);
            apps = FindViewById<ImageButton>(Resource.Id.apps);

            // The timer fires every 300 ms to keep the media controls on screen. It is stopped in
            // audio mode and when the user leaves, and leaving audio mode restarts it.
            t = new Timer();
            t.Interval = 300;
            t.Elapsed += t_Elapsed;
            t.Start();

            mode = 0;

            video = FindViewById<VideoView>(Resource.Id.videoView1);
            // Built here only for the handlers to reassign; OnCreate never sets it on the video,
            // so nothing plays until a song button is pressed.
            Android.Net.Uri uri = Android.Net.Uri.Parse("android.resource://" + Application.PackageName + "/" + Resource.Raw.n1);

            // Click counter captured by every song handler, so one count runs across all of them
            // for the activity's lifetime; onClickInter reads its parity.
            int i = 0;

            // The ads SDK is initialized with the app id before the first banner request is
            // loaded.
            MobileAds.Initialize(this.ApplicationContext, "ca-app-pub-0000000000000000~0000000000");
            var adRequest = new AdRequest.Builder().Build();
            adView.LoadAd(adRequest);

            // The second argument enables the fast-forward and rewind buttons; the timer keeps
            // this controller visible.
            control = new MediaController(this, true);
            video.SetMediaController(control);

            // Created but not started, so toggling to audio mode before any song button is pressed
            // plays track n1.
            player = MediaPlayer.Create(this, Resource.Raw.n1);
            video.SetBackgroundResource(Resource.Drawable.a1);
            video.Visibility = ViewStates.Visible;

            b1.Click += delegate{

                // Must run before player is reassigned. Only the current player can be paused,
                // and once it is replaced the old one can no longer be reached here.
                StopAudio();

                // The new player and the video URI always name the same raw resource, so audio
                // mode plays the song last picked.
                player = MediaPlayer.Create(this, Resource.Raw.n1);
                uri = Android.Net.Uri.Parse("android.resource://" + Application.PackageName + "/" + Resource.Raw.n1);
                video.SetVideoURI(uri);
                video.Start();
                // Example: the first counted click makes i 1 and shows nothing, the second makes
                // it 2 and requests an interstitial.
                i++;
                onClickInter(i);
            };

            b2.Click += delegate {

                StopAudio();

                player = MediaPlayer.Create(this, Resource.Raw.n1);
                uri = Android.Net.Uri.Parse("android.resource://" + Application.PackageName + "/" + Resource.Raw.n1);
                video.SetVideoURI(uri);
                video.Start();
                i++;
                onClickInter(i);
                // This button also reloads the banner with the same request after the interstitial
                // check.
                adView.LoadAd(adRequest);
            };

            b3.Click += delegate {

                StopAudio();

                player = MediaPlayer.Create(this, Resource.Raw.n2);
                uri = Android.Net.Uri.Parse("android.resource://" + Application.PackageName + "/" + Resource.Raw.n2);
                video.SetVideoURI(uri);
                video.Start();
                i++;
                onClickInter(i);
            };

            b4.Click += delegate {

                StopAudio();

                player = MediaPlayer.Create(this, Resource.Raw.n3);
                uri = Android.Net.Uri.Parse("android.resource://" + Application.PackageName + "/" + Resource.Raw.n3);
                video.SetVideoURI(uri);
                video.Start();
                i++;
                onClickInter(i);
            };

            b5.Click += delegate {

                StopAudio();

                player = MediaPlayer.Create(this, Resource.Raw.n4);

                uri = Android.Net.Uri.Parse("android.resource://" + Application.PackageName + "/" + Resource.Raw.n4);
                video.SetVideoURI(uri);
                video.Start();

                // Counts the click without calling onClickInter. Example: after one click on b1 (i
                // is 1), a click here makes i 2 with no interstitial, and the next song click
                // makes it 3, so it shows none either.
                i++;
                adView.LoadAd(adRequest);

            };

            b6.Click += delegate {

                StopAudio();

                player = MediaPlayer.Create(this, Resource.Raw.n5);
                uri = Android.Net.Uri.Parse("android.resource://" + Application.PackageName + "/" + Resource.Raw.n5);
                video.SetVideoURI(uri);
                video.Start();
                i++;
                onClickInter(i);
            };

            b7.Click += delegate {

                StopAudio();

                player = MediaPlayer.Create(this, Resource.Raw.n6);
                uri = Android.Net.Uri.Parse("android.resource://" + Application.PackageName + "/" + Resource.Raw.n6);
                video.SetVideoURI(uri);
                video.Start();

                // Shows the controller at once rather than leaving it to the next timer tick.
                control.Show();
                i++;
                onClickInter(i);
            };

            bbkg.Click += delegate {
                ToggleAudioMode();
            };

            apps.Click += delegate {
                var uri2 = Android.Net.Uri.Parse("https://play.google.com/store/apps/developer?id=Sample-Studio");
                this.StartActivity(new Intent(Intent.ActionView, uri2));
            };

            share.Click += delegate {

                ShareApp();
            };


        }

        void ShareApp()
        {
            // A plain-text send intent, wrapped in a chooser so the user picks the target app each
            // time.
            Intent intent = new Intent(Intent.ActionSend);
            intent.SetType("text/plain");

            string text = " اجمل الاغاني الوطنيه اليمنيه   - بدون نت والاستماع في الخلفيه - حمله الان https://play.google.com/store/apps/details?id=dallevo.dallevo ";
            intent.PutExtra(Intent.ExtraText, text);

            this.StartActivity(Intent.CreateChooser(intent, "Shearing Option"));
        }

        /// <summary>
        /// Empty body with no call to the base, so the back key does not finish this activity.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        void ShowInterstitial()
        {
            // A new full-page ad object is built on every call, and the handler below shows it
            // only once it reports as loaded.
            var FinalInterstitialAd = AdMob.AdWrapper.ConstructFullPageAd(this, GetString(Resource.String.interstitial_id));
            var listener = new AdMob.adlistener();
            listener.AdLoaded += () =>
            {
                if (FinalInterstitialAd.IsLoaded)
                {
                    FinalInterstitialAd.Show();
                }
            };
            FinalInterstitialAd.AdListener = listener;
            AdMob.AdWrapper.CustomBuild(FinalInterstitialAd);
        }

        protected override void OnUserLeaveHint()
        {
            // Neither the video nor player is paused here, so audio mode keeps playing in the
            // background; returning to the activity does not restart the timer from this method.
            t.Stop();
        }

        protected void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, and views may only be
            // touched on the UI thread, hence the RunOnUiThread hop.
            RunOnUiThread(() => { control.Show(); });
        }


        /// <summary>
        /// Toggles between video and audio-only modes. Entering audio mode starts player from its
        /// current position and hides the video, which lets the user leave the app and keep
        /// listening.
        /// </summary>
        void ToggleAudioMode()
        {


            if (mode == 0)
            {
                // The video is only paused; the else branch never resumes it, so it stays paused
                // after switching back.
                video.Pause();
                player.Start();
                mode = 1;
                Toast.MakeText(this, "يمكنك الخروج الان والاستماع", ToastLength.Short).Show();
                bbkg.Text = "اضغط هنا للايقاف";
                // Invisible rather than Gone keeps the view's layout space, so the surrounding
                // layout does not shift.
                video.Visibility = ViewStates.Invisible;
                // Stopping the timer keeps the controller from reappearing over the hidden video.
                t.Stop();
            }
            else
            {
                // Pauses rather than releases, so the next switch to audio mode continues from the
                // same position.
                player.Pause();
                mode = 0;
                bbkg.Text = "الاستماع في الخلفيه";
                video.Visibility = ViewStates.Visible;
                t.Start();
            }

        }

        /// <summary>
        /// Leaves audio mode before a new song starts, so two sources never play at once. It does
        /// not pause in video mode. Either way it then releases the old player.
        /// </summary>
        void StopAudio()
        {

            if (mode == 1)
            {
                player.Pause();
                mode = 0;
                bbkg.Text = "الاستماع في الخلفيه";
                video.Visibility = ViewStates.Visible;
                t.Start();
            }
            // Released in both modes because every caller reassigns player right after; a released
            // MediaPlayer throws on further use, so this must always be followed by a new
            // MediaPlayer.Create.
            player.Release();
        }

        void onClickInter(int i)
        {
            // Only even counts request an interstitial: clicks 2, 4, 6 and so on, while odd counts
            // do nothing.
            if (i % 2 == 0)
            {
                ShowInterstitial();
            }

        }


    }
}
