namespace Sage.Data.Exchange.Sdi
{
    internal static class SourceHelper
    {
        /// <summary>
        /// A source names the verbs it asks for as their verb name, "domain.scope" (for example
        /// "sales.orders"): the domain is what stands before the first dot.
        /// </summary>
        public static bool TryParseSource(string source, out string domain, out string scope)
        {
            domain = null;
            scope = null;
            int dot = source == null ? -1 : source.IndexOf('.');
            if (dot <= 0 || dot == source.Length - 1)
            {
                return false;
            }
            domain = source.Substring(0, dot);
            scope = source.Substring(dot + 1);
            return true;
        }
    }
}
