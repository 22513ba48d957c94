using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CallaBex.S50.SageExpenses.Negocio
{
    /// <summary>
    /// Result of a sync run: last sync date, frequency and the AutoBaja flag.
    /// </summary>
    public class SageExpensesResultadoSincro
    {
        public DateTime? FecUltSinc { get; set; }
        public int FreqSinc { get; set; }
        public bool AutoBaja { get; set; }
    }

    /// <summary>
    /// One section of a sync report; property names match the JSON case-insensitively.
    /// </summary>
    public class ReportSection
    {
        public int InsertCount { get; set; }
        public int UpdateCount { get; set; }
        public int DeleteCount { get; set; }
        public int SkipCount { get; set; }
        public int ErrorCount { get; set; }

        // Diccionario donde la clave es un GUID y el valor una lista de Errores de validación.
        public Dictionary<string, List<string>> Errors { get; set; }
    }

    public static class BuscadorErrores
    {
        /// <summary>
        /// Returns the validation errors reported for one record GUID in one report section, or
        /// null when input is empty, the path is missing, the JSON is invalid or no error is
        /// listed.
        /// </summary>
        public static List<string> BuscarErrores(string elemento, string guidBuscado, string json)
        {
            if (string.IsNullOrEmpty(elemento) || string.IsNullOrEmpty(guidBuscado) || string.IsNullOrEmpty(json))
            {
                return null;
            }

            // Opciones para que la deserialización sea insensible a mayúsculas/minúsculas
            var options = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            };

            // Utilizamos JsonDocument para navegar por la estructura del JSON
            try
            {
                var root = JsonDocument.Parse(json).RootElement;
                // El JSON parece devolver una lista de elementos sólo tenemos uno
                if (!root.TryGetProperty("Included", out var includedArray) || includedArray.GetArrayLength() == 0)
                {
                    return null;
                }

                var firstItem = includedArray[0];
                if (!firstItem.TryGetProperty("attributes", out var attributes))
                {
                    return null;
                }
                if (!attributes.TryGetProperty("report", out var reportData))
                {
                    return null;
                }
                // The section name is matched with case, unlike the properties deserialized below.
                if (!reportData.TryGetProperty(elemento, out var sectionElement))
                {
                    return null;
                }

                // La sección puede ser "users", "departments", "company", "receipts"
                // Ejemplo del json recibido {"Included":[{"type":"Report","id":"00000000-0000-0000-0000-000000000000","attributes":{"report":{"users":{"errorCount":2,"errors":{"54bf4c67-3be5-453d-9675-7ae0e4def26c":["The USER_ID field is required."],"59acbab6-1064-4ad0-8b85-73c6f7bc10db":["This user already exists. This email is associated to another user, delete it or contact with SageExpenses."]},"insertCount":0,"skipCount":0,"updateCount":0}},"status":200}}]} con GUID Buscado 59acbab6-1064-4ad0-8b85-73c6f7bc10db
                var reportSection = JsonSerializer.Deserialize<ReportSection>(sectionElement.GetRawText(), options);
                // Errors listed without a positive ErrorCount are ignored.
                if (reportSection != null && reportSection.ErrorCount > 0 && reportSection.Errors != null)
                {
                    // The GUID key is matched with exact case.
                    if (reportSection.Errors.ContainsKey(guidBuscado))
                    {
                        return reportSection.Errors[guidBuscado];
                    }
                }
            }
            catch (JsonException)
            {
                // Si el JSON no es válido, retornamos null.
                return null;
            }
            return null;

        }
    }
}
