/*
 * Shows a rewarded ad as a bool promise and reports whether an ad is ready or playing.
 */
using strange.extensions.promise.api;



namespace TabTale.Publishing
{
   
    public interface IRewardedAds
    {
       
        IPromise<bool> ShowAd();
        bool IsAdReady();
        bool IsAdPlaying();
    }
    
}
