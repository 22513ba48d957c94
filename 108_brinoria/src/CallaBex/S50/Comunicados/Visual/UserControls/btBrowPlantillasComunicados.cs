/*
 * Sets up a browser over table PLTCOMU in GESTION that lists communication templates ordered by
 * code, with no row filter. Recipient type, template type and send type are each shown as text
 * through a SQL CASE. The CASE maps the stored integer to the quoted enum member name and gives ''
 * for unmatched values.
 */
using System;
using System.Linq;
using brinoria.botones;
using CallaBex.S50.Comunicados.Negocio.Clases;
using brinoria.db;
using brinoria.@global;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public class btBrowPlantillasComunicados : btBrowser
    {
        public btBrowPlantillasComunicados()
        {
            var _TipoEnvio = Enum.GetValues(typeof(TipoEnvioPlantillas))
               .Cast<TipoEnvioPlantillas>()
               .ToDictionary(
                   t => ((int)t).ToString(),
                   t => "'" + t.ToString().Trim() + "'");
            // Send type 2 is labelled 'Email' instead of its enum member name.
            _TipoEnvio["2"] = "'Email'";

            var _TipoPlantilla = Enum.GetValues(typeof(TipoPlantillaComunicados))
               .Cast<TipoPlantillaComunicados>()
               .ToDictionary(
                   t => ((int)t).ToString(),
                   t => "'" + t.ToString().Trim() + "'");


            var _TipoDestinatarios = Enum.GetValues(typeof(TipoDestinatarios))
               .Cast<TipoDestinatarios>()
               .ToDictionary(
                   t => ((int)t).ToString(),
                   t => "'" + t.ToString().Trim() + "'");
            var _Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            _Titulo = "Listado de plantillas de comunicados";
            // Each CASE key is the enum value as decimal text, so a member with value 1 maps "1"
            // to its quoted name.
            _Campos = "codigo, nombre, " + DB.SQLCase("desttarios", _TipoDestinatarios, "''") + " as desttarios, " + DB.SQLCase("tipo_plan", _TipoPlantilla, "''") + " as tipo_plan, " + DB.SQLCase("tipo_envio", _TipoEnvio, "''") + " as tipo_envio, asunto ";
            _Titulos_Campos = "Código, Nombre, Tipo destinatario, Tipo plantilla, Tipo envío, Asunto ";
            _Condicion = "";
            _DataBase = "GESTION";
            _Tabla = "PLTCOMU";
            _OrderBy = "CODIGO";
            _Campo_Predet = "CODIGO";
            _Clave = "CODIGO";
        }


    }
}
