/*
 * Looks up, in a table of field definitions keyed by IDCAMPO, the column that holds a record's
 * code and, if asked for, the column that holds its name together with that column's default
 * value. Every lookup runs once, inside the constructor. A missing row or an IDCAMPO that cannot
 * be converted is swallowed, and the matching field stays null.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

namespace gardenix.idatos.Negocio.Clases
{
    public class RegistrosPrincipales
    {
        public String nombreColumnaCodigo;
        public String nombreColumnaNombre;
        public String valDefColumnaNombre;
        public int idCampoNegocio;
        public int idCampoNombreNegocio;

        public DataTable dtPlinter_D;

        public RegistrosPrincipales(DataTable _dtPlinter_D, int _idCampoNombreNegocio, int _idCampoNegocio)
        {
            dtPlinter_D = _dtPlinter_D;
            idCampoNegocio = _idCampoNegocio;
            idCampoNombreNegocio = _idCampoNombreNegocio;
            // The ids must be assigned before this call, because CargarValores filters rows by
            // them.
            CargarValores();
        }

        private void CargarValores()
        {
            try
            {
                nombreColumnaCodigo = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idCampoNegocio).First()["COLUMNA"].ToString().Trim();
            }
            catch
            { }

            // A name id of 0 means there is no name column, so nombreColumnaNombre and
            // valDefColumnaNombre stay null.
            if (idCampoNombreNegocio != 0)
            {
                try
                {
                    nombreColumnaNombre = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idCampoNombreNegocio).First()["COLUMNA"].ToString().Trim();
                    valDefColumnaNombre = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idCampoNombreNegocio).First()["VAL_DEF"].ToString().Trim();
                }
                catch {  }
            }
        }
    }
}
