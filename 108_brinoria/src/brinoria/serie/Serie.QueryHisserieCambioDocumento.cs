/*
 * Builds the SQL UPDATE that moves a HISSERIE row in COMUNES from the old company and document
 * number to the new ones, or an empty command for any other operation.
 */
using Microsoft.VisualBasic;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.reports;
using brinoria.serie;
using System;
using System.Windows.Forms;

namespace brinoria.serie
{
    /// <summary> 
    /// Clase que representa el mantenimiento de Series.
    /// </summary> 
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {


        private string ObtenerQueryHisserie(eOperacionesHisserie teOperacion, string tcSerie, ewCampo toEmpresa, ewCampo toNumero, ewCampo toLetra)
        {
            string sqlCommands = string.Empty;

            if (teOperacion == eOperacionesHisserie.Cambiar_Documento)
            {
                // SET takes the new values and WHERE the old ones; the number is trimmed at the
                // end, left-padded to 10 characters, then given its letter, so "123 " with "A"
                // becomes "       123A".
                sqlCommands = "UPDATE " + DB.SQLDatabase("COMUNES", "HISSERIE") + "  SET EMPRESA = " + DB.SQLString(toEmpresa._NewVal.ToString()) + ", NUMERO = " + DB.SQLString(toNumero._NewVal.ToString().TrimEnd().PadLeft(10) + toLetra._NewVal.ToString()) + " WHERE SERIE = " + DB.SQLString(tcSerie) + " AND EMPRESA = " + DB.SQLString(toEmpresa._OldVal.ToString()) + " AND NUMERO = " + DB.SQLString(toNumero._OldVal.ToString().TrimEnd().PadLeft(10) + toLetra._OldVal.ToString());
            }
            else
            {
                sqlCommands = "";
            }

            // A newline is appended even when the command is empty.
            return ExtensionesSerie.__ToConcatenableQuery(sqlCommands) + Environment.NewLine;
        }
    }
}
