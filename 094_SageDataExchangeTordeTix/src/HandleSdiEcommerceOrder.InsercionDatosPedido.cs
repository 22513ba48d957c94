/*
 * Supports the import of an ecommerce order into Sage 50. It matches an incoming customer JSON
 * against the clientes table and checks the customer's delivery and billing addresses in ENV_CLI.
 * It records ecommerce link rows for customers, order headers and order lines, and resolves a
 * variant GUID to its article and two properties. It also compares JSON fields, detects taxed
 * lines and computes the price of a rounding-adjustment line. Every query is built as a string,
 * and text values are spliced in only after passing through EscaparValorSql.
 */
using System;
using System.Collections.Generic;

using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.Data;
using Sage.Data.Exchange.Engine;
using Sage.Data.Exchange.SQL;
using Newtonsoft.Json.Linq;


namespace Sage.Data.Exchange.TordeTix
{
    public partial class HandleSdiEcommerceOrder : VerbBase
    {
        /// <summary>
        /// Adds no checks of its own, so errorList ends up holding only what the base validation
        /// writes into it.
        /// </summary>
        protected override void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            // Ejecutar la validación por defecto
            base.OnValidateVerb(errorList, schema, data);
        }

        /// <summary>
        /// Doubles each single quote, so O'Brien becomes O''Brien and stays inside its quoted
        /// literal; null comes back as null.
        /// </summary>
        private static string EscaparValorSql(string valor)
        {
            // Duplicar las comillas simples para que el valor no pueda cerrar el literal SQL
            if (valor == null) return null;
            return valor.Replace("'", "''");
        }

        /// <summary>
        /// Tries three keys in turn: the JSON id against GUID_ID, then idNumber against CIF, then
        /// email against EMAIL. Each later step runs only while guid is still blank, and the first
        /// match wins.
        /// </summary>
        protected string ObtenerGuidClienteMatching(string S50AppPath, JObject dataCliente)
        {
            // Obtener el valor de "id" en el cliente, que si tenemos suerte coincidirá con nuestro campo GUID/ONLINE_ID
            // y de ser así solo habría que comprobar que el cliente realmente existe
            string guid = null;
            // The id is read only when the token exists and is not a JSON null; otherwise guid
            // stays null and the CIF step decides.
            if (dataCliente["id"] != null && dataCliente["id"].Type != JTokenType.Null) guid = dataCliente["id"].Value<string>();

            if (!string.IsNullOrWhiteSpace(guid))
            {
                string sqlSelect = "SELECT CODIGO FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "clientes") + " WHERE GUID_ID = '{0}'";
                TordeTixDebugWritter.WriteDebugLine("Procesando Matching de cliente por GUID " + guid);
                // This query selects CODIGO only to prove the row exists. On a match the JSON id
                // itself is kept as the result; with no match guid is blanked so that the CIF step
                // runs.
                if (string.IsNullOrWhiteSpace(GetDBQueryValue(S50AppPath, string.Format(sqlSelect, EscaparValorSql(guid)), false))) guid = ""; // ¡Mal! El cliente no existe
            }

            // Si no se ha encontrado vía GUID, probar por CIF
            if (string.IsNullOrWhiteSpace(guid) && dataCliente["idNumber"] != null && dataCliente["idNumber"].Type != JTokenType.Null)
            {
                string sqlSelect = "SELECT GUID_ID FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "clientes") + " WHERE CIF = '{0}'";
                TordeTixDebugWritter.WriteDebugLine("Procesando Matching de cliente por CIF " + dataCliente["idNumber"].Value<string>());
                // Unlike the GUID step, this query returns GUID_ID, so a match replaces guid with
                // the stored value.
                guid = GetDBQueryValue(S50AppPath, string.Format(sqlSelect, EscaparValorSql(dataCliente["idNumber"].Value<string>())), false);
            }

            // Si tampoco, por email
            if (string.IsNullOrWhiteSpace(guid))
            {
                string sqlSelect = "SELECT GUID_ID FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "clientes") + " WHERE EMAIL = '{0}'";
                TordeTixDebugWritter.WriteDebugLine("Procesando Matching de cliente por EMAIL " + dataCliente["email"].Value<string>());
                // Last fallback; whatever this query returns becomes the result.
                guid = GetDBQueryValue(S50AppPath, string.Format(sqlSelect, EscaparValorSql(dataCliente["email"].Value<string>())), false);
            }

            TordeTixDebugWritter.WriteDebugLine("Resultado Matching de cliente: " + guid.Trim());
            // Trimming makes a space-padded value come back as the bare GUID, or as blank when
            // nothing matched.
            return guid.Trim(); // Sea lo que sea que diera, devolver en plan de alma de cántaro
        }

        /// <summary>
        /// True only when some ENV_CLI row carries this GUID_ID; an empty id returns false without
        /// querying.
        /// </summary>
        protected bool ExisteDireccionCliente(string S50AppPath, string idDireccion)
        {
            if (string.IsNullOrEmpty(idDireccion)) return false; // Vacío, pues no va a ser la de default

            string sqlSelect = "SELECT LINEA FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "ENV_CLI") + " WHERE GUID_ID = '{0}'";
            TordeTixDebugWritter.WriteDebugLine("Intentando localizar dirección de cliente a partir de GUID: " + idDireccion);
            return (!string.IsNullOrWhiteSpace(GetDBQueryValue(S50AppPath, string.Format(sqlSelect, EscaparValorSql(idDireccion)), false)));
        }

        protected bool ExisteDireccionFacturacionCliente(string S50AppPath, string codigoCliente, string idDireccionAComprobar)
        {
            // Importante: comprobar si hay otra dirección de facturación
            if (string.IsNullOrEmpty(codigoCliente)) return false; // Vacío, pues no va a ser la de default

            // Primera query 
            string sqlSelect = "SELECT LINEA FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "ENV_CLI") + " WHERE CLIENTE = '{0}' AND LINEA = 1";
            // Segunda (si se le indica la GUID de la dirección actual)
            if (!string.IsNullOrWhiteSpace(idDireccionAComprobar)) sqlSelect += " AND GUID_ID != '" + EscaparValorSql(idDireccionAComprobar) + "'";

            // The GUID condition is appended before string.Format, so {0} is still filled with the
            // customer code.
            TordeTixDebugWritter.WriteDebugLine("Comprobando si existe otra dirección fiscal de cliente " + codigoCliente);
            return (!string.IsNullOrWhiteSpace(GetDBQueryValue(S50AppPath, string.Format(sqlSelect, EscaparValorSql(codigoCliente)), false)));
        }

        /// <summary>
        /// Adds a CLI_ECOMM row for the current company with ENVIAR 0, VISTA 1 and ECOMM 1, both
        /// timestamps set by the database's GETDATE(). Nothing is deleted first, unlike the order
        /// methods.
        /// </summary>
        protected void InsertarDatosClienteEcommerce(string S50AppPath, string codigoCliente)
        {
            // Hacer el Insert
            string sqlInsert = "INSERT INTO " + GetDBGetQualifiedTableName(S50AppPath, "ECOMMERCE", "CLI_ECOMM") +
                                "(EMPRESA, CLIENTE, ENVIAR, VISTA, MODIFIED, CREATED, ECOMM ) VALUES ( '" + GetCurrentCodigoEmpresaS50(S50AppPath) + "', '" + EscaparValorSql(codigoCliente) + "', 0, 1, GETDATE(), GETDATE(), 1)";
            ExecuteDBCommand(S50AppPath, sqlInsert);
        }

        /// <summary>
        /// Keys the C_PVECOMM header on company, number, letter and current fiscal year, so calling
        /// this twice for the same order leaves one row holding the latest order_id.
        /// </summary>
        protected void InsertarDatosPedidoEcommerce(string S50AppPath, string order_id, string letra, string numPed)
        {
            // Borrar antes por si acaso para evitar errores por duplicidades:
            string sqlDelete = "DELETE FROM " + GetDBGetQualifiedTableName(S50AppPath, "ECOMMERCE", "C_PVECOMM") + 
                " WHERE EMPRESA = '{0}' AND NUMERO = '{1}' AND LETRA = '{2}' AND EJERCICIO = '{3}'";
            sqlDelete = string.Format(sqlDelete, GetCurrentCodigoEmpresaS50(S50AppPath), EscaparValorSql(numPed), EscaparValorSql(letra), GetCurrentEjercicioS50());
            // The delete must run before the insert; without it a repeated import would add a
            // second row with the same key.
            ExecuteDBCommand(S50AppPath, sqlDelete);
            // Después el Insert
            string sqlInsert = "INSERT INTO " + GetDBGetQualifiedTableName(S50AppPath, "ECOMMERCE", "C_PVECOMM") + 
                                "(EMPRESA, NUMERO, LETRA, ECOMM, RECIBIDO, ORDER_ID, CREATED, MODIFIED, EJERCICIO ) VALUES ( '" + GetCurrentCodigoEmpresaS50(S50AppPath) + 
                                "', '" + EscaparValorSql(numPed) + "', '" + EscaparValorSql(letra)  + "', 1, GETDATE(), '" + EscaparValorSql(order_id) + "', GETDATE(), GETDATE(), '" + GetCurrentEjercicioS50() + "')";
            ExecuteDBCommand(S50AppPath, sqlInsert);
        }
        /// <summary>
        /// Does the same delete-then-insert for one line in D_PVECOMM, keyed additionally by LINIA.
        /// The insert writes linea unquoted as a number, while the delete compares it as a quoted
        /// value.
        /// </summary>
        protected void InsertarDatosLineaPedidoEcommerce(string S50AppPath, string orderLine_id, string letra, string numPed, int linea)
        {
            // Borrar antes por si acaso para evitar errores por duplicidades:
            string sqlDelete = "DELETE FROM " + GetDBGetQualifiedTableName(S50AppPath, "ECOMMERCE", "D_PVECOMM") +
                " WHERE EMPRESA = '{0}' AND NUMERO = '{1}' AND LETRA = '{2}' AND LINIA = '{3}' AND EJERCICIO = '{4}'";
            sqlDelete = string.Format(sqlDelete, GetCurrentCodigoEmpresaS50(S50AppPath), EscaparValorSql(numPed), EscaparValorSql(letra), linea, GetCurrentEjercicioS50());
            ExecuteDBCommand(S50AppPath, sqlDelete);
            // Después el Insert
            string sqlInsert = "INSERT INTO " + GetDBGetQualifiedTableName(S50AppPath, "ECOMMERCE", "D_PVECOMM") +
                               "(EMPRESA, NUMERO, LETRA, LINIA, ECOMM, RECIBIDO, LINE_ID, CREATED, MODIFIED, EJERCICIO ) VALUES ( '" + GetCurrentCodigoEmpresaS50(S50AppPath) +
                               "', '" + EscaparValorSql(numPed) + "', '" + EscaparValorSql(letra)   + "', " + linea.ToString() +  ", 1, GETDATE(), '" + EscaparValorSql(orderLine_id) + "', GETDATE(), GETDATE(), '" + GetCurrentEjercicioS50() + "')";
            ExecuteDBCommand(S50AppPath, sqlInsert);
        }
        /// <summary>
        /// Removes the header first and then the lines. The second delete has no LINIA filter, so
        /// every line with that number and letter in the company and fiscal year goes.
        /// </summary>
        protected void BorrarDatosPedidoEcommerce(string S50AppPath, string letra, string numPed)
        {
            string sqlDelete = "DELETE FROM " + GetDBGetQualifiedTableName(S50AppPath, "ECOMMERCE", "C_PVECOMM") +
                " WHERE EMPRESA = '{0}' AND NUMERO = '{1}' AND LETRA = '{2}' AND EJERCICIO = '{3}'";
            sqlDelete = string.Format(sqlDelete, GetCurrentCodigoEmpresaS50(S50AppPath), EscaparValorSql(numPed), EscaparValorSql(letra), GetCurrentEjercicioS50());
            ExecuteDBCommand(S50AppPath, sqlDelete);

            // Borrar las líneas de evento en D_PVECOMM
            sqlDelete = "DELETE FROM " + GetDBGetQualifiedTableName(S50AppPath, "ECOMMERCE", "D_PVECOMM") +
                " WHERE EMPRESA = '{0}' AND NUMERO = '{1}' AND LETRA = '{2}' AND EJERCICIO = '{3}'";
            sqlDelete = string.Format(sqlDelete, GetCurrentCodigoEmpresaS50(S50AppPath), EscaparValorSql(numPed), EscaparValorSql(letra), GetCurrentEjercicioS50());
            ExecuteDBCommand(S50AppPath, sqlDelete);
        }

        /// <summary>
        /// A missing property and a JSON null count as the same, so both absent gives true and only
        /// one absent gives false.
        /// </summary>
        private Boolean CompareJObjectItem(JObject source, JObject target, string item)
        {
            // Devuelve TRUE si coinciden, e FALSE si no
            bool s_null = false;
            bool t_null = false;
            if (source[item] == null || source[item].Type == JTokenType.Null) s_null = true;
            if (target[item] == null || target[item].Type == JTokenType.Null) t_null = true; // Tampoco existe en el target

            if(s_null || t_null)  // Si alguno de los dos es null los dos deben serlo para que coincidan
                return s_null == t_null;

            // Values compare as text, so 10.5 and 10.50 are reported as different.
            return source[item].Value<string>() == target[item].Value<string>(); // Por mi que uno sea 10 y otro 8 decimales, lo comparamos como si fuera texto 
        }

        /// <summary>
        /// Returns at the first line whose tax is not zero; an empty lines array gives false.
        /// </summary>
        private Boolean ExistenLineasPedidoConIVADistintoCero(JObject dataPedido)
        {
            // Comprueba si alguna línea del pedido lleva un impuesto distinto de cero
            foreach (JToken line in (JArray)dataPedido["lines"])
            {
                if (line["tax"].Value<decimal>() != 0) return true;
            }

            return false;
        }

        /// <summary>
        /// Reads tall_colo by GUID_ID up to three times: first ARTICULO, then TALLA into propiedad1
        /// and COLOR into propiedad2. When no article is found both out values are set to empty and
        /// the blank article is returned, so callers can test the return value alone.
        /// </summary>
        private string GetCodigoArticuloConIDCombinacionPropiedadesSDIS50(string S50AppPath, string GUID_Propiedades_Articulo, out string propiedad1, out string propiedad2)
        {
            string sqlArt = "SELECT [ARTICULO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "ECOMMERCE", "tall_colo") + " WHERE [GUID_ID] = '" + EscaparValorSql(GUID_Propiedades_Articulo) + "'";
            string articulo = GetDBQueryValue(S50AppPath, sqlArt, true);

            if (string.IsNullOrWhiteSpace(articulo))
            {
                propiedad1 = propiedad2 = "";
                TordeTixDebugWritter.WriteDebugLine("No se han encontrado propiedades para el GUID " + GUID_Propiedades_Articulo);
            }
            else
            {
                string sql = "SELECT [TALLA] FROM " + GetDBGetQualifiedTableName(S50AppPath, "ECOMMERCE", "tall_colo") + " WHERE [GUID_ID] = '" + EscaparValorSql(GUID_Propiedades_Articulo) + "'";
                propiedad1 = GetDBQueryValue(S50AppPath, sql, true);

                sql = "SELECT [COLOR] FROM " + GetDBGetQualifiedTableName(S50AppPath, "ECOMMERCE", "tall_colo") + " WHERE [GUID_ID] = '" + EscaparValorSql(GUID_Propiedades_Articulo) + "'";
                propiedad2 = GetDBQueryValue(S50AppPath, sql, true);

                TordeTixDebugWritter.WriteDebugLine("Encontradas las propiedades " + propiedad1 + " / " + propiedad2);
            }

            return articulo;
        }

        /// <summary>
        /// Gives the gross price of the line that covers the gap between the two totals. Each total
        /// is reduced to a net base at the given VAT rate and rounded with the currency's
        /// sale-price mask. The bases are subtracted, and the difference is grossed up again and
        /// rounded.
        /// </summary>
        private decimal CalcularPrecioLineaAjuste(decimal totalSDI, decimal totalSage50, decimal porcentajeIvaMinimo, dynamic claseDocumento50)
        {
            decimal cien = Convert.ToDecimal(100);

            // Example at 21% with a two-decimal mask: 121.00 gives base 100.00 and 120.00 gives
            // 99.1736, rounded to 99.17. The difference 0.83 times 121/100 is 1.0043, which rounds
            // to 1.00.
            decimal baseSDI = claseDocumento50._oDivisa._Cabecera._MascaraPrecioVenta.Redondeo(totalSDI * cien / (cien + porcentajeIvaMinimo));
            decimal baseSage50 = claseDocumento50._oDivisa._Cabecera._MascaraPrecioVenta.Redondeo(totalSage50 * cien / (cien + porcentajeIvaMinimo));

            return claseDocumento50._oDivisa._Cabecera._MascaraPrecioVenta.Redondeo((baseSDI - baseSage50) * (cien + porcentajeIvaMinimo) / cien);
        }
    }
}
