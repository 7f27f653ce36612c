/*
 * Lazily created singleton that wraps two ad networks: a StartApp banner at the bottom and an
 * AdMob smart banner at the top, both requested when the instance is first built, plus an AdMob
 * interstitial that must be requested before it can be shown. Every AdMob call sits in a try
 * block, so a failure is only written to the log.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using System;
using StartApp;


public class AdsHandler {

    private static AdsHandler _instance;

    /// <summary>
    /// The first read of Instance runs the constructor, so both banners are requested the first
    /// time any caller touches it.
    /// </summary>
    public static AdsHandler Instance {
        get {
            if (_instance == null) {
                _instance = new AdsHandler ();       
            }

            return _instance;
        }
    }

    /// <summary>
    /// Private, so Instance is the only way to get an object. If a step throws, the later fields
    /// stay null, and the AdMob show and hide calls then only log the exception.
    /// </summary>
    private AdsHandler(){
        try{
            StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.BOTTOM);
            bannerView = new BannerView(banner_ID, AdSize.SmartBanner, AdPosition.Top);
            request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }catch(Exception e){
            Debug.Log (e.ToString ());
        }
    }

    BannerView bannerView;
    InterstitialAd interstitial;
    AdRequest request;
    
    private string banner_ID = string.Empty;
    private string interstitial_ID = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";


    public int countToShowInterstitial;

    public void HideStartappBanner() {
        StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.BOTTOM);
    }

    public void ShowStartappBanner(){
        StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.BOTTOM);
    }

    public void ShowAdmobBanner(){

        try{
            bannerView.Show();
        }catch(Exception e){
            Debug.Log (e.ToString ());
        }
    }

    public void HideAdmobBanner(){

        try{
            bannerView.Hide();
        }catch(Exception e){
            Debug.Log (e.ToString ());
        }
    }

    public void RequestAdmobInterstitial(){

        try{
            // Each call replaces the previous interstitial with a new one and starts loading it,
            // so IsLoaded may still be false right after this returns.
            interstitial = new InterstitialAd(interstitial_ID);
            AdRequest req = new AdRequest.Builder().Build();
            interstitial.LoadAd(req);
        }catch(Exception e){
            Debug.Log (e.ToString ());
        }
    }

    public void ShowAdmobInterstitial(){
        try{
            // Does nothing until the ad reports loaded. If RequestAdmobInterstitial was never
            // called, the field is null and the exception is just logged.
            if(interstitial.IsLoaded()){
                interstitial.Show();
            }
        }catch(Exception e){
            Debug.Log (e.ToString ());
        }
    }
} // end class AdsHandler
