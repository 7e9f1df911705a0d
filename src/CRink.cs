/*
 * Button handlers that each open a fixed store page through Application.OpenURL, which passes the
 * address to the device's browser or store app.
 */
using UnityEngine;

public class CRink : MonoBehaviour
{   
    // リンク
    public void BtnRink()
    {
        // Opens a page of store search results instead of a single app's page.
        Application.OpenURL("https://play.google.com/store/search?q=mitero&c=apps");
    }

    public void BtnRinkSanta()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.MITERO.FlappySantaAndChristmasClock");
    }

    public void BtnRinkStar()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.MITERO.StarWarships");
    }

    public void BtnRinkFire()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.MITERO.FireFestivalMo");
    }

    public void BtnRinkPuppy()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.MITERO.PuppyaremyDestiny");
    }
}
