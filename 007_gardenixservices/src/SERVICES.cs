/*
 * Holds the services addon's shared settings and notification text. The active company's
 * configuration for this addon is looked up by the addon's name. The installed state of the TPV
 * module is checked by querying the common database. The email subject templates carry a literal
 * {Servicio} placeholder.
 */
using System;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.db;
using brinoria.@global;


namespace gardenix.services
{
    /// <summary>
    /// Clase estática con la configuración y las expresiones comunes del addon de servicios
    /// </summary>
    public static class SERVICES
    {
 
        public static gardenix.services.Negocio.Clases.ServicesConfig _ServicesConfig
        {
            // Returns null when no company is loaded; otherwise the company's addon entry under
            // "SERVICES" is cast to ServicesConfig.
            get { return EW_GLOBAL._Empresa != null ? (gardenix.services.Negocio.Clases.ServicesConfig)EW_GLOBAL._Empresa._Addons[_NombreAddOn] : null; }
        }

        public static bool HayTPV()
        {
            string tDatabase = "MODULOS";
            string[] tCampos = { "NOMBRE", "INSTALADO" };
            string[] tValores = { "TPV", "TRUE" };
            // A missing module row yields a null value, which Convert.ToString turns into an empty
            // string, so the result is false unless TPV is present and flagged as installed.
            return Convert.ToString(DB.SQLValor(tDatabase, tCampos, tValores, "NOMBRE", "COMUNES")).Trim() == "TPV";
        }


        public static string _NombreAddOn = "SERVICES";

        #region Email SMS USUARIO

        public static string _ExpresionNotificacionEmailCliente
        {
            // The doubled braces make string.Format emit a literal "{Servicio}" token, e.g. "Su
            // servicio nº {Servicio} está terminado".
            get { return string.Format(@"Su servicio nº {{Servicio}} está terminado", Environment.NewLine); }
        }

        public static string _ExpresionNotificacionEmailTecnico
        {
            get { return string.Format(@"Revisar el servicio nº {{Servicio}}", Environment.NewLine); }
        }

        public static string _ExpresionNotificacionEmailTecnicoDestino
        {
            get { return string.Format(@"Se ha asignado el servicio nº {{Servicio}}", Environment.NewLine); }
        }

        #endregion


    }
}
