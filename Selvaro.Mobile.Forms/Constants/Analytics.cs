/*
 * Analytics names held as const strings in nested structs: Event supplies event names and Property
 * supplies property keys.
 */
namespace Selvaro.Mobile.Forms.Constants
{
    /// <summary>
    /// The struct has no instance fields and serves only as a container, so its constants are
    /// reached by path, as in Analytics.Event.ApiError.
    /// </summary>
    public struct Analytics
    {
        public struct Event
        {
            /// <summary>
            /// Each event constant's value equals its member name; for example, ConnectivityError
            /// is "ConnectivityError".
            /// </summary>
            public const string ApiError = "ApiError";
            public const string Exception = "Exception";
            public const string Navigation = "Navigation";
            public const string ConnectivityError = "ConnectivityError";
            public const string Metadata = "Metadata";
            public const string Messaging = "Messaging";
        }

        public struct Property
        {
            public const string Methodname = "Methodname";
            public const string Response = "Response";
            public const string Statuscode = "Statuscode";
            public const string ExceptionMessage = "ExceptionMessage";
            /// <summary>
            /// The value is "Pagename" with a lower-case n, though the member is PageName; using
            /// the constant keeps the key spelled consistently.
            /// </summary>
            public const string PageName = "Pagename";
            public const string Parameters = "Parameters";
            public const string Errors = "Errors";
            public const string Email = "Email";
            public const string Username = "Username";
            public const string UserId = "UserId";
            public const string UserType = "UserType";
            public const string UsingBiometric = "UsingBiometric";
            public const string Device = "Device";
            public const string Version = "Version";
            public const string MessageSent = "MessageSent";
            public const string MessageReceived = "MessageReceived";
            public const string ObjectType = "ObjectType";
        }
    }
}
