/*
 * Sync throttling state: a settable last-sync time in UTC and a read-only ThrottleTime.
 */
using System;

namespace Selvaro.Mobile.Forms.Data
{
    public interface IThrottledState
    {
        DateTime LastSyncedDateUtc { get; set; }
        TimeSpan ThrottleTime { get; }
    }
}
