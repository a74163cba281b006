/*
 * Gives readable names to screens and user actions and maps each name to a fixed six-character
 * token string, with one static read-only property per name. The tokens, not the property names,
 * are the strings to pass as the EventName argument of IAdjustService.TrackAppEvent in the same
 * namespace. Nothing is stored, and each getter returns the same literal on every call.
 */
namespace Ixrolia.DependencyServices
{
    /// <summary>
    /// It holds only static members, so no instance is needed, and a new event takes one more
    /// getter that returns its token.
    /// </summary>
    public struct AdjustEventTypes
    {
        public static string Campaign_Info_click
        {
            get
            {
                // Renaming a property keeps this literal, so only the returned text changes the
                // value that is handed on.
                return "44ulf2";
            }
        }

        public static string CampaignJoined
        {
            get
            {
                return "gn818h";
            }
        }

        public static string MakePayment_click
        {
            get
            {
                return "cqpdmg";
            }
        }

        public static string Komsumvar_yardimiste
        {
            get
            {
                return "h7kxjh";
            }
        }

        public static string Login_Page
        {
            get
            {
                return "qm73rk";
            }
        }

        public static string Logged_In
        {
            get
            {
                return "z7liud";
            }
        }




        public static string Register_Page
        {
            get
            {
                return "3cx5yr";
            }
        }

        public static string Registered
        {
            get
            {
                return "ovs8wh";
            }
        }

        
        public static string Onboarding_Page
        {
            get
            {
                return "gk8cuu";
            }
        }

        public static string Onboarding2_Page
        {
            get
            {
                return "klshf2";
            }
        }

        public static string GetOffer_Page
        {
            get
            {
                return "lmk83y";
            }
        }

        public static string GetOffer_Success
        {
            get
            {
                return "9tgrzt";
            }
        }

        public static string SuggestWin_Page
        {
            get
            {
                return "hkv6p5";
            }
        }

        public static string SuggestWin_Success
        {
            get
            {
                return "i7ck1t";
            }
        }
    }
}
