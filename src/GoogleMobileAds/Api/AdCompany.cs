/*
 * Ad networks numbered from one: Admob is 1, and each later member counts up by one, ending with
 * HeyzapReward at 7.
 */
namespace GoogleMobileAds.Api
{
    public enum AdCompany {   Admob=1,
							   HeyzapInter,
                               Chartboost,
							   HeyzapVid,
							   UnityVid,
							   ChartboostReward,
							   HeyzapReward,
                              }    
}
