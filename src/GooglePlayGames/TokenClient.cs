using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    internal interface TokenClient
    {
        // Obtains the accountName tied to the token
        string GetEmail();
        /// <summary>
        /// Callback overload: the status code comes with the account name, so a failure can be told
        /// apart from an empty name.
        /// </summary>
        void GetEmail(Action<GooglePlayGames.BasicApi.CommonStatusCodes, string> callback);

        // Gets an access token returns the cached access token if possible.
        string GetAccessToken();

        // Get the user's ID token. If one is cached that's returned, otherwise a new one is fetched.

        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        // The rationale shown to the user if they're asked for the Drive API.
        // If the rationale is null or empty or ommitted then the default will be used.
        void SetRationale(string rationale);
    }
}
