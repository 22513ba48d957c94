/*
 * Joins the collected requirement messages into one text for the user, with a default message when
 * there are none.
 */
using Instalador.Properties;
using System;
using System.Collections.Generic;

namespace Instalador.Clases
{
    public class MinRequirementResult
    {
        public int Error { get; set; }
        public Dictionary<string,string> msgsError{ get; set; }

        public MinRequirementResult()
        {

        }
        /// <summary>
        /// msgsError must be set before calling, because the constructor leaves it null. Each value
        /// gets a period if it lacks one, then a line break, so "Falta RAM" becomes "Falta RAM.".
        /// An empty dictionary yields the default sentence.
        /// </summary>
        public string _ProcessResult()
        {
            string errorMsg = string.Empty;
            foreach (KeyValuePair<string, string> msg in msgsError)
            {
                errorMsg += msg.Value + (msg.Value.EndsWith(".") ? "" : ".") + Environment.NewLine;
            }
            errorMsg = string.IsNullOrWhiteSpace(errorMsg) ? "No se cumplen los requisitos mínimos." : errorMsg;
            return errorMsg;
        }
    }
}
