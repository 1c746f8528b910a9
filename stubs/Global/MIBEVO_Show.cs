// Stand-in for the rewarded ad service: an ad is always available, and showing one prints it and then
// raises IncentivizedComplited, as a finished ad does. No ad network is reached.
using System;

public class MIBEVO_Show
{
    public static readonly MIBEVO_Show Instance = new MIBEVO_Show();
    public static Action IncentivizedComplited;

    public static bool IncentivizedAvailable
    {
        get { return true; }
    }

    public void ShowIncentivized()
    {
        Console.WriteLine("Rewarded ad shown");
        if (IncentivizedComplited != null)
            IncentivizedComplited();
    }
}
