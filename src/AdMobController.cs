/*
 * Shows an Android banner ad only when the screen is wider than 5 inches and the shared device
 * config allows ads, and hides it when that config's ads-disabled event fires. Show and Hide do
 * nothing until Load has made the native object.
 */
using UnityEngine;

public class AdMobController : MonoBehaviour
{
    private AndroidJavaObject _jo;

    private float _widthInCm;
    private float _widthInInches;

    private void Awake()
    {
        // Inches are pixels over dots per inch, e.g. 1080 px at 432 dpi gives 2.5 in, or 6.35 cm.
        _widthInInches = Screen.width/Screen.dpi;
        _widthInCm = _widthInInches*2.54f;
    }

    private void Start()
    {
        NetworkDeviceConfig.GetInstance().OnAdsWereDisabled += Hide;
        if (NetworkDeviceConfig.GetInstance().DisplayAds && CanShowBanner())
        {
            Load(AdMobBannerType.SmartBanner);
            Show();
        }
    }

    public void Load(AdMobBannerType _type)
    {
        Debug.Log("_widthInCm - " + _widthInCm + ", _widthInInches - " + _widthInInches);

        // Off Android no native object is made, so _jo stays null.
        if (Application.platform != RuntimePlatform.Android)
            return;

        _jo = new AndroidJavaObject("cz.lorvavik.zachransneka.admob", (int) _type);

        Debug.Log("Adding banner - " + _type);
    }

    public void Show()
    {
        if (_jo == null)
            return;

        Debug.Log("Show banner");
        _jo.Call("show");
    }

    public void Hide()
    {
        if (_jo == null)
            return;

        Debug.Log("Hide banner");
        _jo.Call("hide");
    }

    public float GetScreenWidthInInches()
    {
        return _widthInInches;
    }

    public bool CanShowBanner()
    {
        return GetScreenWidthInInches() > 5;
    }
}
