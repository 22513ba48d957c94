/*
 * Holds one row of the communications send history as plain properties. An object is either filled
 * from a DataRow by the second constructor or built empty and then set property by property. The
 * DataRow constructor also derives the display texts for the send type and for manual versus
 * scheduled origin.
 */
using System;
using System.Data;
using brinoria.objetos;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public class _ComunicaHistoric
    {

        public _ComunicaHistoric()
        {
        }

        /// <summary>
        /// Builds one history entry from a query row. Every listed column must be present in the
        /// row, and null values for the int or bool columns make the Convert calls throw; null dates stay null.
        /// Estadodesc is not filled here.
        /// </summary>
        public _ComunicaHistoric(DataRow dtRow)
        {
            this.usuario = Convert.ToString(dtRow["usuario"]);
            this.empresa = Convert.ToString(dtRow["empresa"]);
            this.codigo = Convert.ToString(dtRow["codigo"]);
            this.envio = Convert.ToInt32(dtRow["envio"]);
            // The int is cast to the enum without a range check, so an unknown number is kept as
            // it is.
            this.tipoenvio = (TipoEnvioComunicados)Convert.ToInt32(dtRow["tipoenvio"]);
            // The send-type text comes from the __GetDescription extension on the enum value.
            this.tipoenviodesc = ((Enum)this.tipoenvio).__GetDescription();
            this.clave = Convert.ToString(dtRow["clave"]);
            this.nombre = Convert.ToString(dtRow["nombre"]);
            this.destino = Convert.ToString(dtRow["destino"]);
            this.linia = Convert.ToInt32(dtRow["linia"]);
            this.estado = Convert.ToInt32(dtRow["estado"]);
            // DBNull dates become null rather than throwing; any other value in these three
            // columns must convert to DateTime.
            this.fecha = dtRow["fecha"] == DBNull.Value ? null : Convert.ToDateTime(dtRow["fecha"]);
            this.inicio = dtRow["inicio"] == DBNull.Value ? null : Convert.ToDateTime(dtRow["inicio"]);
            this.final = dtRow["final"] == DBNull.Value ? null : Convert.ToDateTime(dtRow["final"]);
            this.incidencia = Convert.ToString(dtRow["incidencia"]);
            this.asunto = Convert.ToString(dtRow["asunto"]);
            this.manual = Convert.ToBoolean(dtRow["manual"]);
            // True gives Manual and false gives Tarea programada.
            this.manualdesc = (this.manual ? "Manual" : "Tarea programada");
        }

        public string usuario { get; set; } = "";

        public string empresa { get; set; } = "";

        public string codigo { get; set; } = "";

        public int envio { get; set; }

        public int linia { get; set; }

        public int estado { get; set; }

        /// <summary>
        /// The EMail send type and the true manual flag are defaults that apply only to objects
        /// built without a DataRow.
        /// </summary>
        public TipoEnvioComunicados tipoenvio { get; set; } = TipoEnvioComunicados.EMail;

        public string tipoenviodesc { get; set; } = "";

        public string clave { get; set; } = "";

        public string nombre { get; set; } = "";

        public string destino { get; set; } = "";

        public DateTime? fecha { get; set; }

        public DateTime? inicio { get; set; }

        public DateTime? final { get; set; }

        public string estadodesc { get; set; } = "";

        public bool manual { get; set; } = true;

        public string manualdesc { get; set; } = "";

        public string incidencia { get; set; } = "";

        public string asunto { get; set; } = "";
    }
}
