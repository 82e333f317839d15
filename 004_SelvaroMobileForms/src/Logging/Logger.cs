using System;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Refit;

namespace Selvaro.Mobile.Forms.Logging
{
	public class Logger : ILogger
	{
		/// <summary>
		/// Events are prefixed "Message: " or "Error: " so the two kinds can be told apart in
		/// Analytics.
		/// </summary>
		public void Log(string message, Dictionary<string, string> properties = null)
		{
			Analytics.TrackEvent("Message: " + message, properties);
		}

		public void LogError(string message, Dictionary<string, string> properties = null)
		{
			Analytics.TrackEvent("Error: " + message, properties);
		}

		/// <summary>
		/// For Refit ApiException, the response body is added as "Content". The caller's dictionary
		/// is modified, and Add throws if it already has a "Content" key.
		/// </summary>
		public void LogException(Exception e, Dictionary<string, string> properties = null)
		{
			if (e is ApiException apiException)
			{
				if (properties == null)
					properties = new Dictionary<string, string>();

				properties.Add("Content", apiException.Content);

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
