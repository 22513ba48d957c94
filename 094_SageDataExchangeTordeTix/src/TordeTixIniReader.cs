using System;
using System.IO;
using System.Reflection;

namespace Sage.Data.Exchange.TordeTix
{
	public static class TordeTixIniReader
	{
        /// <summary>
        /// Gets the value corresponding to a tag, written either bare or in square brackets.
        /// Example:
        /// [key]
        /// valueToBeFound -> In this case the method returns the line following the tag,
        /// unless that line starts with a square bracket.
        /// </summary>
        /// <param name="key">Contents between square brackets</param>
        /// <returns></returns>
		public static string GetIniValue(string key)
		{            
            // Reads the .ini file with the same name as the assembly; null is returned if the file
            // is missing or the key is not found.
            string filename = Assembly.GetExecutingAssembly().Location.Replace(".dll", ".ini");
            if (File.Exists(filename))
			{							
				string[] lines = File.ReadAllLines(filename);
                // The last line is never compared, because the value must be on the line after the
                // key.
                for (int i = 0; i < lines.Length-1; i++)
				{
					// Matching ignores case and surrounding spaces, and accepts the key bare or in
					// square brackets.
					if (key.Trim().ToUpper() == lines[i].Trim().ToUpper() || "[" + key.Trim().ToUpper() + "]" == lines[i].Trim().ToUpper())
					{
						if (!lines[i + 1].StartsWith("["))
							return lines[i + 1];
					}
				}
			}
			return null;
		}
	}
}
