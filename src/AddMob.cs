using UnityEngine;

//Показ рекламы, введен флаг для показа рекламы.

public class AddMob : MonoBehaviour
{
    const string ID_Set = "YOUR_ADMOB_BANNER_ID";                           //ID настроек
    const string ID_Full = "YOUR_ADMOB_INTERSTITIAL_ID";                    //ID полного размера
    public bool Show;                                                       //Показывать ли рекламу?
    AdMobPlugin admob;

    //Проверяем: если не показывать, уничтожаем админмоб
    void Awake()
    {
        // When Show is off, both this script and the plugin component are removed in Awake, so
        // Start never runs and no ad is created.
        if (!Show)
        {
            Destroy(this);
            Destroy(GetComponent<AdMobPlugin>());
        }
    }

    //Конструктор
    void Start()
    {
        admob = GetComponent<AdMobPlugin>();
        // The banner is created with the interstitial ID as well, so later interstitial requests
        // reuse this setup.
        admob.CreateBanner(ID_Set, AdMobPlugin.AdSize.SMART_BANNER, false, ID_Full, false);
        admob.RequestAd();      
        // The banner is requested and then hidden at once; only full-screen ads are shown to the
        // player.
        admob.HideBanner();
    }
    public void Show_Full()
    {
        // This only requests the ad; it is shown later from LoadInterstial when the plugin raises
        // InterstitialLoaded.
        admob.RequestInterstitial();   //Показ большого размера
    }

    //Обработка событий
    void OnEnable()
    {
        // The handler is static, so it must be removed in OnDisable, or a destroyed instance would
        // still be called.
        AdMobPlugin.InterstitialLoaded += LoadInterstial;
    }
    void OnDisable()
    {
        AdMobPlugin.InterstitialLoaded -= LoadInterstial;

    }
    void LoadInterstial()
    {
         admob.ShowInterstitial();
    } 
}
