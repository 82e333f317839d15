/*
 * Sends messages and errors to App Center Analytics as events whose names carry the message text,
 * and exceptions to App Center Crashes, each with optional string properties.
 */
using System;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Refit;

namespace Selvaro.Mobile.Forms.Logging
{
	public class Logger : ILogger
	{
		public void Log(string message, Dictionary<string, string> properties = null)
		{
			// Each distinct message becomes its own event name, e.g. "Message: Navigation".
			Analytics.TrackEvent("Message: " + message, properties);
		}

		public void LogError(string message, Dictionary<string, string> properties = null)
		{
			Analytics.TrackEvent("Error: " + message, properties);
		}

		/// <summary>
		/// For Refit ApiException, the response body is added as "Content" to a copy of the
		/// caller's properties.
		/// </summary>
		public void LogException(Exception e, Dictionary<string, string> properties = null)
		{
			if (e is ApiException apiException)
			{
				properties = properties == null ? new Dictionary<string, string>() : new Dictionary<string, string>(properties);

				// The indexer overwrites any Content value the caller passed.
				properties["Content"] = apiException.Content;

				Crashes.TrackError(apiException, properties);
				return;
			}

			Crashes.TrackError(e, properties);
		}

		public void SetUserProperty(string name, string value)
		{
		}
	}
}
