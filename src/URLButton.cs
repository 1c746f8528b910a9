using UnityEngine;

public class URLButton : MonoBehaviour
{
    private string bundle, companyName;
    private void Awake()
    {
        bundle = Application.bundleIdentifier;
    }
    private void SetCompanyName()
    {
        // The bundle identifier's "com.<name>" part selects the publisher name. Substring throws
        // if the identifier has no dot after it. Without a match, companyName keeps its previous value.
        switch (bundle.Substring(0, bundle.IndexOf('.', 4)))
        {
            case "com.evrotro":
                companyName = "Northwind+Apps";
                break;
            case "com.sellatia":
                companyName = "Contoso+Interactive";
                break;
            case "com.zalteza":
                companyName = "Fabrikam+Play";
                break;
            case "com.renvezo":
                companyName = "Tailspin+Labs";
                break;
            case "com.bridavan":
                companyName = "Litware+Works";
                break;
        }
    }
    public void FreeGamesBtn()
    {
        EventsManager.OnTap.Invoke();
        SetCompanyName();
        if (Debug.isDebugBuild) Debug.Log(companyName);
        // The market scheme opens the store app's search by publisher name.
        Application.OpenURL("market://search?q=pub:" + companyName);
    }
    public void RateUs()
    {
        if (Debug.isDebugBuild) Debug.Log(bundle);
        // This opens the store page for this app's own bundle identifier.
        Application.OpenURL("market://details?id=" + bundle);
    }
}
