using UnityEngine;

/// <summary>
/// Holds store, legal, help and notice page addresses for each platform, plus an ad tracking link.
/// Each getter returns the Android constant, so callers such as the version up dialog open the
/// Android pages.
/// </summary>
public class URLData {

    public const string APPTIZER_URL = "http://trdeu.apptizer.jp/ad/p/r?_site=SITE_ID&_article=ARTICLE_ID&_link=LINK_ID&_image=IMAGE_ID";
    //iOS
    public const string APP_IOS_URL = "https://itunes.apple.com/jp/app/APP_NAME/idAPP_ID?mt=8";
    public const string APP_ANDROID_URL = "https://play.google.com/store/apps/details?id=APP_PACKAGE_ID&hl=ja";
    public const string LEGAL_IOS_URL = "https://publisher.example/privacy/rights_aokanaflying_ios/";
    public const string LEGAL_ANDROID_URL = "https://publisher.example/privacy/rights_aokanaflying_and/";
    public const string HELP_IOS_URL = "https://game-site.example/help/help_sp.html";
    public const string HELP_ANDROID_URL = "https://game-site.example/help/help_sp.html";
    public const string NOTICE_IOS_URL = "https://game-site.example/info/infomation.html";
    public const string NOTICE_ANDROID_URL = "https://game-site.example/info/infomation.html";

    /// <summary>
    /// Used by VersionUpInductionDialog.OpenVersionUpPage to send the player to the store page.
    /// </summary>
    public static string GetAppURL()
    {
        return APP_ANDROID_URL;
    }
    public static string GetLegalURL()
    {
        return LEGAL_ANDROID_URL;
    }
    /// <summary>
    /// Help and notice addresses are the same for both platforms, so only the store and legal
    /// getters depend on which constant is picked.
    /// </summary>
    public static string GetHelpURL()
    {
        return HELP_ANDROID_URL;
    }
    public static string GetNoticeURL()
    {
        return NOTICE_ANDROID_URL;
    }
}
