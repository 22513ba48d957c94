/*
 * Sets up a browser over table C_COMUNI in the GESTION database, limited to rows of the company
 * held in the global variable wc_empresa and sorted by CODIGO. The stored send type is turned into
 * a quoted text label inside the SQL by a CASE built from the enum values.
 */
using System;
using System.Linq;
using brinoria.botones;
using brinoria.@global;
using CallaBex.S50.Comunicados.Negocio.Clases;
using brinoria.db;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public class btBrowComunicados : btBrowser
    {
        #region constructor

        public btBrowComunicados()
        {
            var _TipoEnvio = Enum.GetValues(typeof(TipoEnvioComunicados))
               .Cast<TipoEnvioComunicados>()
               .ToDictionary(
                   t => ((int)t).ToString(),
                   t => "'" + t.ToString().Trim() + "'");
            // Value 2 always shows as 'Email', whatever the enum member is called.
            _TipoEnvio["2"] = "'Email'";
            var _Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            _Titulo = "Comunicados";
            _Campos = "CODIGO,NOMBRE, " + DB.SQLCase("TIPO_ENVIO", _TipoEnvio, "''") + " as TIPO_ENVIO, F_CREAC, F_CIERRE, Cast(OBSERVACIO as char(250)) as OBSERVACIO ";
            _Titulos_Campos = "Código, Nombre, Tipo envío, Fecha creación, Fecha cierre, Observaciones ";
            _Condicion = "EMPRESA = " + DB.SQLString(_Empresa);
            _DataBase = "GESTION";
            _Tabla = "C_COMUNI";
            _OrderBy = "CODIGO";
            _Campo_Predet = "CODIGO";
            _Clave = "CODIGO";


        }


        #endregion
    }
}
