using System;
using System.Collections.Generic;

namespace CallaBex.S50.SageNetwork.Negocio
{
    public class SageNetworkResultadoSincro
    {
        public DateTime? FecUltSinc { get; set; }
        public int FreqSinc { get; set; }
        public bool AutoBaja { get; set; }
    }

    /// <summary>
    /// Shape of one section of the sync report; properties bind case-insensitively by name.
    /// </summary>
    public class ReportSection
    {
        public int InsertCount { get; set; }
        public int UpdateCount { get; set; }
        public int DeleteCount { get; set; }
        public int SkipCount { get; set; }
        public int ErrorCount { get; set; }

        // Dictionary holding Error UUID as key and a list of related error messages as value
        public Dictionary<string, List<string>> Errors { get; set; }
    }

    /// <summary>
    /// Extracts the error messages for one record from a sync report JSON.
    /// </summary>
    public static class BuscadorErrores
    {
        /// <summary>
        /// Busca errores en un JSON usando el elemento indicado (Receivables, Customers, etc.)
        /// </summary>
        /// <param name="elemento">"Receivables" o el elemento que sea</param>
        /// <param name="guidBuscado">GUID del error a buscar</param>
        /// <param name="json">JSON como string</param>
        /// <returns>Lista de mensajes de error o null</returns>
        public static List<string> BuscarErrores(string elemento, string guidBuscado, string json)
        {
            // A null or empty argument returns null, the same as "not found", so callers cannot
            // tell the two apart.
            if (string.IsNullOrEmpty(elemento) || string.IsNullOrEmpty(guidBuscado) || string.IsNullOrEmpty(json))
                return null;

            var options = new System.Text.Json.JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            };

            try
            {
                // Parse the whole JSON
                var root = System.Text.Json.JsonDocument.Parse(json).RootElement;

                // Primero comprobamos que el JSON contiene "Included"
                if (!root.TryGetProperty("Included", out var included) || included.GetArrayLength() == 0)
                    return null;

                // If Included is present but is not an array, GetArrayLength throws
                // InvalidOperationException, which the JsonException handler below does not catch.
                var firstIncluded = included[0]; // first element in "Included"
                if (!firstIncluded.TryGetProperty("attributes", out var attributes))
                    return null;

                if (!attributes.TryGetProperty("report", out var reportElem))
                    return null;

                if (!reportElem.TryGetProperty(elemento, out var elementoElem))
                    return null;

                // Deserialize ReportSection
                var reportSection = System.Text.Json.JsonSerializer.Deserialize<ReportSection>(elementoElem.GetRawText(), options);

                // Check errors
                if (reportSection != null &&
                    reportSection.ErrorCount > 0 &&
                    reportSection.Errors != null &&
                    reportSection.Errors.ContainsKey(guidBuscado))
                {
                    // Messages are returned only when ErrorCount is above zero; an Errors entry
                    // with ErrorCount of 0 yields null. Keys match exactly, with case sensitivity.
                    return reportSection.Errors[guidBuscado];
                }
            }
            catch (System.Text.Json.JsonException)
            {
                // Malformed JSON or a section that does not fit ReportSection yields null instead
                // of an exception.
                return null;
            }

            return null;
        }
    }
}
