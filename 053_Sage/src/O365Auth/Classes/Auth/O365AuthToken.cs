namespace Sage.O365Auth.Classes.Auth
{
    /// <summary>
    /// The token service's answer, read by RestSharp from its JSON (access_token, refresh_token).
    /// (Missing from the first commit: written from its callers.)
    /// </summary>
    public class O365AuthToken
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
    }
}
