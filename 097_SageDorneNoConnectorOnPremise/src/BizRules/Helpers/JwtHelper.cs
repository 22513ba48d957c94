using Microsoft.CSharp.RuntimeBinder;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.Security;
using System.IdentityModel.Tokens.Jwt;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Helpers
{
    public static class JwtHelper
    { 

        public static JwtPayload DecodeJwt(string token)
        {
            var tokenHandler = new JwtSecurityTokenHandler();
            if (!(tokenHandler.ReadToken(token) is JwtSecurityToken jwtToken))
                throw new ArgumentException("Invalid JWT token");
            return jwtToken.Payload; // contains claims
        }
        public static void VerifyJwtIdEmail(string IdToken, string email)
        {
            // Decoding happens outside the try, so a token that is not a JWT surfaces as the
            // handler's or ArgumentException's own error rather than a SecurityException.
            var jwt = JwtHelper.DecodeJwt(IdToken);

            try
            {
                if (jwt.ContainsKey("email") && jwt["email"].ToString().ToLower() == email.ToLower())
                {
                    return;
                }

                if (jwt.ContainsKey("email") && jwt.ContainsKey("https://sage.com/sci/azi") && 
                    jwt["email"].ToString().ToLower().StartsWith(jwt["https://sage.com/sci/azi"].ToString().ToLower() + "@") &&
                    email.ToLower().StartsWith(jwt["https://sage.com/sci/azi"].ToString().ToLower() + "@"))
                {
                    return;
                }

                // The profiles claim is parsed as JSON at runtime through dynamic; an empty array,
                // a missing email field or malformed JSON throws and lands in the catch below.
                if (jwt.ContainsKey("https://sage.com/sci/profiles") && ((dynamic)JsonConvert.DeserializeObject(jwt["https://sage.com/sci/profiles"].ToString()))[0]["email"].ToString().ToLower() == email.ToLower())
                {
                    return;
                }

                throw new SecurityException("Provided Email does not match the one for the JWT token");


            }
            catch(Exception ex)
            {
                // The mismatch exception is rethrown unchanged, while every other failure becomes
                // the generic "could not be checked" SecurityException.
                if (ex is SecurityException)
                {
                    throw;
                }

                throw new SecurityException("Provided Email could not be checked against the JWT token");
            }

        }
    }
}
