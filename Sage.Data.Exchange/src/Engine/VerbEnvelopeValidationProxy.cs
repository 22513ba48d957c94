using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.Engine
{
	public static class VerbEnvelopeValidationProxy
	{
		/// <summary>
		/// The hash of every field of the envelope but the hash itself (SHA-256 of their JSON,
		/// as lowercase hex): a field changed after it was taken no longer matches it.
		/// </summary>
		public static string CalculateHash(VerbEnvelope envelope)
		{
			string text = JsonConvert.SerializeObject(new object[]
			{
				envelope.Uuid, envelope.Verb, envelope.PayloadJson, envelope.Location, envelope.OriginatorIdentifier,
				envelope.Created, envelope.ClientId, envelope.UserId
			});
			using (var sha = SHA256.Create())
			{
				byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
				return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
			}
		}
	}
}
