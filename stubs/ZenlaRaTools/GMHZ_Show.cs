// Stand-in for the interstitial ad service: prints that an ad is shown. No ad network is reached.
using System;

namespace ZenlaRaTools
{
    public class GMHZ_Show
    {
        public static readonly GMHZ_Show Instance = new GMHZ_Show();

        public void ShowNow()
        {
            Console.WriteLine("Interstitial ad shown");
        }
    }
}
