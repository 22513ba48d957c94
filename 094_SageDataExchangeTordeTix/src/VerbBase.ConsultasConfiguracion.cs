/*
 * Exchange code that reaches a Sage 50 install at S50AppPath, partly by running SQL against its
 * company tables and partly by loading its libraries through reflection and calling them
 * dynamically. The lookups build SQL text and pass it to GetDBQueryValue. Quotes in string values
 * are doubled and closing brackets in column names are doubled before they go into the SQL. The
 * other methods create currency objects, notifications and customer addresses inside Sage 50
 * itself.
 */
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Data;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.SQL;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;

namespace Sage.Data.Exchange.TordeTix
{
    public abstract partial class VerbBase : DbVerbImplementation
    {
        protected void CrearNewCambioDivisaS50(string S50AppPath, string codigoDivisaS50, decimal cambio, DateTime fechaDoc)
        {
            TordeTixDebugWritter.WriteDebugLine("Entrando en CrearNewCambioDivisaS50");
            //Antes de nada hay que cargar las librerias de divisas
            TordeTixDebugWritter.WriteDebugLine("Cargando librerias divisas S50");
            //convertimos el tipo de la libreria en un tipo de .net y creamos un objeto del tipo generado
            dynamic instanceDivisa = Activator.CreateInstance(TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaEwBase)).GetType("brinoria.ewbase.Divisa"));
            if (instanceDivisa == null)
            {
                throw new VerbExecutionException(new NotificationMessage("No se pudo instanciar la clase Divisas en Sage50", ""));
            }
            // The code has to be set before _Load, so the load fetches that existing currency and
            // the rate is then added to it.
            instanceDivisa._Codigo = codigoDivisaS50;
            instanceDivisa._Load();
            try
            {
                // Any failure while storing the rate for fechaDoc is rethrown as a
                // VerbExecutionException whose message holds the rate, the currency code and the
                // original message.
                instanceDivisa._TRelCotizaciones._EstablecerCotizacionDelDia(cambio, fechaDoc);
            }
            catch (Exception ex) //Si falla la inserción de la cotización se notifica.
            {
                throw new VerbExecutionException(new NotificationMessage("No se pudo asignar el cambio " + cambio.ToString() + " a la divisa preexistente " + codigoDivisaS50 + ". Mensaje: " + ex.Message, ""));
            }
        }

        /// <summary>
        /// Maps a warehouse GUID to its CODIGO. The code is returned trimmed, and a blank or
        /// whitespace result gives null.
        /// </summary>
        protected string GetCodigoAlmacenS50(string S50AppPath, string almacen)
        {
            string sqlCommand = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "almacen") + " WHERE [GUID_ID] = '" + almacen?.Replace("'", "''") + "'";
            var codAlmacen = GetDBQueryValue(S50AppPath, sqlCommand, true);
            if (!string.IsNullOrWhiteSpace(codAlmacen))
                return codAlmacen.Trim();
            return null;
        }

        /// <summary>
        /// Reads one column from the eCommerce config row of the company linked to the current
        /// dataset GUID through INT_AUT.EMPRESA. The value is returned as GetDBQueryValue gives it,
        /// untrimmed.
        /// </summary>
        protected string GetValueFromECommerceConfigS50(string S50AppPath, string configField)
        {
            var guidDS = GetCurrentGUIDDataset();

            string sqlCommand = "SELECT [" + configField?.Replace("]", "]]") + "] FROM " + GetDBGetQualifiedTableName(S50AppPath, "ECOMMERCE", "cfg_ecomm") + " cfg INNER JOIN " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "INT_AUT") + " INTAUT ON INTAUT.EMPRESA = cfg.EMPRESA WHERE INTAUT.GUID_ID = '" + guidDS?.Replace("'", "''") + "'";
            return GetDBQueryValue(S50AppPath, sqlCommand, true);
        }

        /// <summary>
        /// Same join as the eCommerce lookup, but it reads the presales config table instead.
        /// </summary>
        protected string GetValueFromConfigPreventaS50(string S50AppPath, string configField)
        {
            var guidDS = GetCurrentGUIDDataset();

            string sqlCommand = "SELECT [" + configField?.Replace("]", "]]") + "] FROM " + GetDBGetQualifiedTableName(S50AppPath, "PREVENTA", "cfg_preve") + " cfg INNER JOIN " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "INT_AUT") + " INTAUT ON INTAUT.EMPRESA = cfg.EMPRESA WHERE INTAUT.GUID_ID = '" + guidDS?.Replace("'", "''") + "'";
            return GetDBQueryValue(S50AppPath, sqlCommand, true);
        }

        protected string GetSerieDefectoGrupoS50(string S50AppPath)
        {
            var comunes = GetCurrentComunesS50();
            // The group code is the last four characters of the current COMUNES value, so a value
            // ending in 0001 matches CODIGO '0001'. A value shorter than four characters throws.
            string sqlCommand = "SELECT [LETRA_CAP] FROM " + GetDBGetQualifiedTableName(S50AppPath, "ZALLAVIASYS", "gruposemp") + " WHERE [CODIGO] = '" + comunes.Substring(comunes.Length - 4, 4) + "'";
            var codSerie = GetDBQueryValue(S50AppPath, sqlCommand, true);

            // An empty or blank LETRA_CAP falls back to series "SF", as does a null result.
            if (string.IsNullOrEmpty(codSerie?.Trim()))
                return "SF";
            return codSerie;
        }
        protected string GetNotificaDefectoGrupoS50(string S50AppPath)
        {
            var comunes = GetCurrentComunesS50();
            string sqlCommand = "SELECT [NOTIFICA] FROM " + GetDBGetQualifiedTableName(S50AppPath, "ZALLAVIASYS", "gruposemp") + " WHERE [CODIGO] = '" + comunes.Substring(comunes.Length - 4, 4) + "'";
            var val = GetDBQueryValue(S50AppPath, sqlCommand, true);
            // Only the exact string "False" maps to "0". Null, "True", "false" or any other result
            // all map to "1".
            if (val == "False")
                return "0";

            return "1";
        }

        protected bool InsertaNotificaciónSage50(string S50AppPath, string categoria, string mensaje,
            string mensajeDetallado, string icono, string parametrosApertura, string nombreAddon)
        {
            // FUNCTIONS is used as a static type. Both calls below invoke with a null target, so
            // no instance is created.
            Type instanceFunctions = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, "librerias\\brinoria.functions.dll")).GetType("brinoria.functions.FUNCTIONS");

            // El addon Presales se registra en Sage50 como Preventa
            if (nombreAddon == "Presales")
            {
                nombreAddon = "Preventa";
            }

            System.Reflection.MethodInfo metodo;
            object[] metodoParam;

            // With no opening parameters, the plain 8-argument _Notificacion is used. Otherwise
            // the 12-argument _NotificacionAccion gets parametrosApertura as its fourth argument.
            if (string.IsNullOrWhiteSpace(parametrosApertura))
            {
                metodo = instanceFunctions.GetMethod("_Notificacion");
                // The addon name builds both the source key and the notification name. For
                // example, "Preventa" becomes "gardenix.preventa" and "NotificaPreventa". A
                // null addon name throws on ToLower.
                metodoParam = new object[] { categoria, mensaje, mensajeDetallado, "", "gardenix." + nombreAddon.ToLower(), "Notifica" + nombreAddon, icono, false };
            }
            else
            {
                metodo = instanceFunctions.GetMethod("_NotificacionAccion");
                metodoParam = new object[] { categoria, mensaje, mensajeDetallado, parametrosApertura, "gardenix." + nombreAddon.ToLower(), "Notifica" + nombreAddon, icono, false, true, "options_16", false, "" };
            }

            TordeTixDebugWritter.WriteDebugLine("Insertando notificacion en Sage50: " + mensaje + " / " + mensajeDetallado);

            // Convert.ToBoolean turns a null return into false.
            return Convert.ToBoolean(metodo.Invoke(null, metodoParam));
        }

        protected void ProcesarNuevaDireccionRNCliente(dynamic instanceCliente, JToken dataDireccion, bool dirPredet, string S50AppPath, bool altaCliente, ref bool _excepcionYaNotificada, string tipoDireccionForced)
        {
            TordeTixDebugWritter.WriteDebugLine("GUID direccion no encontrado o cliente nuevo. Creando nueva direccion");
            //Anadimos la dirección

            var dir = instanceCliente._TRelDirecciones._NewItem();

            // The incoming address id becomes the Sage 50 address GUID, so the address can be
            // matched by that GUID later.
            string dirULId = dataDireccion["id"].Value<string>();

            dir._Guid_Id = dirULId;
            // The new item is already attached to the customer's address list. All field filling
            // and notification handling are left to AsignarDatosDireccionRNCliente, which is
            // called with a final flag of true.
            AsignarDatosDireccionRNCliente(instanceCliente, dataDireccion, dir, dirPredet, S50AppPath, altaCliente, ref _excepcionYaNotificada, tipoDireccionForced, true);
        }
    }
}
