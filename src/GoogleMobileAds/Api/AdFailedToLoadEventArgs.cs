using System;

namespace GoogleMobileAds.Api
{
    // Argument passed for ad failed to load.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        // Ad failed to request message.
        public string Message { get; set; }
    }
}
