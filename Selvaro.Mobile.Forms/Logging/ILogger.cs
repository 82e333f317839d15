/*
 * Declares logging for plain messages, errors and exceptions, each with an optional map of string
 * properties, plus a setter for a named user property.
 */
using System;
using System.Collections.Generic;

namespace Selvaro.Mobile.Forms.Logging
{
    public interface ILogger
    {
        void Log(string message, Dictionary<string, string> properties = null);

        void LogError(string message, Dictionary<string, string> properties = null);

        void LogException(Exception e, Dictionary<string, string> properties = null);

        void SetUserProperty(string name, string value);
    }
}
