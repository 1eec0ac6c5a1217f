#region

using System;


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     Defines event arguments for AdFailedtoLoad event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        ///     Gets or sets the error message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }
    }
}
