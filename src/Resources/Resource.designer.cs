[assembly: global::Android.Runtime.ResourceDesigner("dallevo.Resource", IsApplication = true)]

namespace dallevo
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int a1 = 2130837504;
        }

        public partial class Layout
        {
            public const int activity_main = 2130903040;
        }

        public partial class Raw
        {
            public const int n1 = 2130968576;
            public const int n2 = 2130968577;
            public const int n3 = 2130968578;
            public const int n4 = 2130968579;
            public const int n5 = 2130968580;
            public const int n6 = 2130968581;
        }

        public partial class String
        {
            public const int app_name = 2131034112;
            public const int interstitial_id = 2131034113;
        }

        public partial class Id
        {
            public const int adView = 2131165184;
            public const int videoView1 = 2131165185;
            public const int button1 = 2131165186;
            public const int button2 = 2131165187;
            public const int button3 = 2131165188;
            public const int button4 = 2131165189;
            public const int button5 = 2131165190;
            public const int button6 = 2131165191;
            public const int button7 = 2131165192;
            public const int bkg = 2131165193;
            public const int sher = 2131165194;
            public const int apps = 2131165195;
        }
    }
}
