using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

namespace Sage.Zip
{
    public sealed partial class SageZip
    {
        /// <summary>
        /// The values Extract accepts for overwrite, as "number (name)" joined by commas, for
        /// example "0 (Prompt), 1 (Never), 2 (Always)".
        /// </summary>
        private static string GetOverwriteValues()
        {
            List<string> values = new List<string>();
            foreach (FastZip.Overwrite value in Enum.GetValues(typeof(FastZip.Overwrite)))
            {
                values.Add(string.Format("{0} ({1})", (int)value, value));
            }

            return string.Join(", ", values.ToArray());
        }
    }
}
