using System.IO;
using System.Linq;

namespace Sage.Core.Common.Validation
{
	/// <summary>
	/// Makes text from a configuration safe to store and to put in paths and connection strings:
	/// characters outside the allowed set are dropped, and the result is trimmed. Null stays null.
	/// </summary>
	public static class StringHelper
	{
		/// <summary>Letters, digits, space and - _ .</summary>
		public static string ToSafeText(string text)
		{
			return Keep(text, c => char.IsLetterOrDigit(c) || c == ' ' || c == '-' || c == '_' || c == '.');
		}

		/// <summary>Safe text plus the punctuation a name may hold.</summary>
		public static string ToExtendedSafeText(string text)
		{
			return Keep(text, c => !char.IsControl(c) && "<>\"'`;%".IndexOf(c) < 0);
		}

		/// <summary>Any character a path allows.</summary>
		public static string ToSafeFilePath(string text)
		{
			return Keep(text, c => !Path.GetInvalidPathChars().Contains(c) && "<>\"|?*".IndexOf(c) < 0);
		}

		private static string Keep(string text, System.Func<char, bool> allowed)
		{
			if (text == null)
				return null;
			return new string(text.Where(allowed).ToArray()).Trim();
		}
	}
}
