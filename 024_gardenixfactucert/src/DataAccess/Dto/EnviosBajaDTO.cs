/*
 * Reports the state of a deregistration send for a user, company and terminal, built either empty
 * or from a data row. The row constructor reads the two state codes and derives the readable
 * Resultado text from them.
 */
using System;
using System.Data;

namespace gardenix.factucert.DataAccess.Dto
{
    public class EnviosBajaDTO
    {
        public string Usuario { get; set; }
        public string Empresa { get; set; }
        public string Terminal { get; set; }
        public int EstadoEnv { get; set; }
        public int EstadoAdm { get; set; }
        public DateTime? FechaEnvio { get; set; }
        public DateTime? FechaBaja { get; set; }
        public string Resultado { get; set; }

        public EnviosBajaDTO()
        {

        }


        /// <summary>
        /// There is no null-row check, so a null row throws. A DBNull in ESTADOENV or ESTADOADM
        /// makes Convert.ToInt32 throw, while the two date columns map DBNull to null.
        /// </summary>
        public EnviosBajaDTO(DataRow row)
        {
            this.Usuario = Convert.ToString(row["USUARIO"]).TrimEnd();
            this.Empresa = Convert.ToString(row["EMPRESA"]).TrimEnd();
            this.Terminal = Convert.ToString(row["TERMINAL"]).TrimEnd();
            this.EstadoEnv = Convert.ToInt32(row["ESTADOENV"]);
            this.EstadoAdm = Convert.ToInt32(row["ESTADOADM"]);
            this.FechaEnvio = (row["FECHA"] != DBNull.Value) ? Convert.ToDateTime(row["FECHA"]) : null;
            this.FechaBaja = (row["FECHABAJA"] != DBNull.Value) ? Convert.ToDateTime(row["FECHABAJA"]) : null;
            // Resultado is computed once, here. Setting EstadoEnv or EstadoAdm later does not
            // update it.
            this.Resultado = this.ObtenerResultado(this.EstadoEnv, this.EstadoAdm);
        }

        /// <summary>
        /// Matches four exact state pairs. For example, (1, 2) gives the accepted-with-errors text,
        /// while any unlisted pair such as (2, 1) or (0, 1) falls through to an empty string.
        /// </summary>
        private string ObtenerResultado(int estadoEnv, int estadoAdm)
        {
            if (estadoEnv == 0 && estadoAdm == 0)
            {
                return "Pendiente envío";
            }

            if (estadoEnv == 1 && estadoAdm == 1)
            {
                return "Enviada Aceptada";
            }

            if (estadoEnv == 1 && estadoAdm == 2)
            {
                return "Enviada Aceptada con errores";
            }

            if (estadoEnv == 2 && estadoAdm == 3)
            {
                return "No se ha podido enviar la Baja a la AEAT";
            }
            
            return "";
        }
    }
}
