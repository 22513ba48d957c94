/*
 * Defines the browser that lists the company's submissions stored in table C_ENVNVER of the
 * FACTUCERT database. _PopulateBrowser first lets the base class configure itself, then replaces
 * the key, title, source, field list, column titles and filter with values for this table. Each
 * numeric send status is turned into readable text inside the SQL query, so the grid shows
 * descriptions rather than codes.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.@global;
using gardenix.factucert.Negocio.Enums;
using brinoria.objetos;
using gardenix.factucert.Visual.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    internal class btBrowEnvios : btBrowDocumentoBase
    {
        /// <summary>
        /// Read once, when the control is created, from the global variable "wc_empresa"; it is
        /// used later to filter the rows.
        /// </summary>
        private string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

        protected override void _PopulateBrowser()
        {
            _TipoDocumento = brinoria.docsven.eTipoDocumento.DocumentoBase;  // en esta tabla hay varios tipos de doc pero no nos importa. Nos vale con este
            // The base call comes before the assignments below, so the values set here replace
            // whatever the base class put in the same properties.
            base._PopulateBrowser();
            string estado1 = EstadoEnvioFactuCert.PendienteEnvio.__GetDescription();
            string estado2 = EstadoEnvioFactuCert.EnviadoAceptado.__GetDescription();
            string estado3 = EstadoEnvioFactuCert.EnviadoAceptadoErrores.__GetDescription();
            string estado4 = EstadoEnvioFactuCert.EnviadoRechazado.__GetDescription();
            string estado5 = EstadoEnvioFactuCert.EnviadoIncorrecto.__GetDescription();
            string estado6 = EstadoEnvioFactuCert.IncidenciaEnvio.__GetDescription();
            
            _Clave = "numero";
            _Titulo = "Envíos " + EstadoSistema.NOVERIFACTU.__GetDescription();

            _DataBase = "FACTUCERT";
            _Tabla = "C_ENVNVER as a ";

            // Style 103 tells CONVERT to read the stored text as day/month/year before turning it
            // into a date.
            _Campos = "a.NUMERO, a.REQUERIMIE, a.TERMINAL, (CONVERT(date, a.FECHAEN, 103)) as FECHAEN, (CONVERT(date, a.DFECHAREG, 103)) as DFECHAREG, (CONVERT(date, a.HFECHAREG, 103)) as HFECHAREG, a.NREGISTROS, ";
            // Codes 0 to 5 map, in order, to the six status descriptions read above, and any other
            // code shows an empty string; the descriptions sit inside single-quoted SQL literals.
            _Campos += " case " +
                        "when a.estado = 0 " + $" then '{estado1}' " +
                        "when a.estado = 1 " + $" then '{estado2}' " +
                        "when a.estado = 2 " + $" then '{estado3}' " +
                        "when a.estado = 3 " + $" then '{estado4}' " +
                        "when a.estado = 4 " + $" then '{estado5}' " +
                        "when a.estado = 5 " + $" then '{estado6}' " +
                         "else '' " +
                         "end as ESTADO";

            _Campos_No_Visibles = "";
            // There are eight titles for the eight selected columns, in the same order, ending
            // with ESTADO.
            _Titulos_Campos = "Número, Requerimiento, Terminal, Fecha envío, Desde fecha registro, Hasta fecha registro, Registros, Estado";

            _Condicion = "a.empresa = " + DB.SQLString(empresa) + " ";

            _GroupBy = "";
        }

        protected override bool _Cargar_Documento(bool aceptar)
        {
            aceptar = base._Cargar_Documento(aceptar);           

            return aceptar;
        }

    }
}
