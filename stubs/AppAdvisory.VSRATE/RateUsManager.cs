// Stand-in for the rate-us plug-in: prints that the rate prompt is shown.
using System;

namespace AppAdvisory.VSRATE
{
    public static class RateUsManager
    {
        public static void ShowRateUs(bool show)
        {
            Console.WriteLine("Rate us prompt shown");
        }
    }
}
