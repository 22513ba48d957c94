/*
 * Process-wide static holder for data passed to reports: a DataTable and a map of string
 * attributes that is created on first access. _SetAttribute overwrites an existing name, and
 * _GetAttribute returns an empty string for an unknown one.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.reports
{
    public static class ReportTransferData
    {
        public static DataTable _Data = null;

        private static Dictionary<string, string> _loAttributes = null;
        public static Dictionary<string, string> _Attributes
        {
            get
            {
                if (_loAttributes == null)
                {
                    _loAttributes = new Dictionary<string, string>();
                }
                return _loAttributes;
            }
        }

        public static String _GetAttribute(string tcAttributeName)
        {
            string lcValue = string.Empty;
            if (_Attributes.ContainsKey(tcAttributeName))
            {
                _Attributes.TryGetValue(tcAttributeName, out lcValue);
            }
            return lcValue;
        }

        /// <summary>
        /// Removing the name first lets Add replace an existing entry instead of throwing on a
        /// duplicate key.
        /// </summary>
        public static void _SetAttribute(string tcAttributeName, string tcValue)
        {
            if (_Attributes.ContainsKey(tcAttributeName))
            {
                _Attributes.Remove(tcAttributeName);
            }
            _Attributes.Add(tcAttributeName, tcValue);
        }
    }
}
