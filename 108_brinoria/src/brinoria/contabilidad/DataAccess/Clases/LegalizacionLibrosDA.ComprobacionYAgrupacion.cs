/*
 * Checks whether a book legalization document number exists in a given table. It also renumbers
 * the lines of a document in comunes.d_leglbr so they run consecutively, grouped by book type.
 * Renumbering takes two passes against the database. First every line number is made negative;
 * then each negated row is rewritten with the next positive number, type by type, following the
 * values of the document's book-type dictionary.
 */
using brinoria.contabilidad;
using Brinoria.contabilidad.DataAccess.Interfaz;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Brinoria.contabilidad.DataAccess.Clases
{
    public partial class LegalizacionLibrosDA : DocumentoBaseDA, ILegalizacionLibrosDA
    {
        public bool _Comprobar_Existe_Documento(string tcDatabase, string tcTabla, string tcEmpresa, string tcEjercicio)
        {
            bool llRetorno = false;
            DataTable loDatos = new DataTable();
            // The year argument is trimmed and compared with NUMERO. The result is true only if
            // the query succeeds and returns at least one row.
            string lcQuery = @"SELECT NUMERO FROM " + DB.SQLDatabase(tcDatabase, tcTabla) + @" WHERE EMPRESA = " + DB.SQLString(tcEmpresa) + @" AND NUMERO = " + DB.SQLString(tcEjercicio.Trim());

            if (DB.SQLExec(lcQuery, ref loDatos) && loDatos.Rows.Count > 0)
                llRetorno = true;

            return llRetorno;
        }

        public void _AgruparLineasPorTipoLibro(LegalizacionLibros toLegalizacionLibros, string tcEmpresa)
        {   //Cambiar de signo lineas para que no se repitan al modificar 
            try
            {
                // Each later update finds its row by the old linea. Negating first keeps the new
                // values 1..n from matching rows that still hold their old positive numbers. If
                // this update throws, the numbers are made positive again and the method returns
                // without renumbering.
                DB.SQLExec("update " + DB.SQLDatabase("comunes", "d_leglbr")
                + " set linea=abs(linea)*-1 where empresa=" + DB.SQLString(tcEmpresa) + " and numero=" + DB.SQLString(toLegalizacionLibros._Numero));
            }
            catch(Exception)
            {
                // por si para este documento ya se ejecutó el cambio de signo y se vuelve a cambiar el signo
                DB.SQLExec("update " + DB.SQLDatabase("comunes", "d_leglbr") 
                    + " set linea=abs(linea) where empresa=" + DB.SQLString(tcEmpresa) + " and numero=" + DB.SQLString(toLegalizacionLibros._Numero));
                return;
            }
            
            // Se obtienen los tipos de libro
            List<String> tipoLibros = new List<string>(toLegalizacionLibros._LineasLegalizacionLibros._dicTiposLibro.Values);

            DataTable loDatos = new DataTable();
            // The rows are read after negation, so each linea held here is the negative value that
            // the following updates must match.
            DB.SQLExec(
                "select tipo, linea from " + DB.SQLDatabase("comunes", "d_leglbr") 
                    + " where empresa=" + DB.SQLString(tcEmpresa) + " and numero=" + DB.SQLString(toLegalizacionLibros._Numero)
                    + " order by tipo, num_libro"
                , ref loDatos);

            // One counter spans all types, so numbering continues across groups. For example, two
            // rows of type A become 1 and 2, and one row of type B becomes 3. Rows whose tipo is
            // not among the dictionary values keep their negative numbers.
            int iNuevaLinea = 1;
            int iViejaLinea = 0;
            foreach (String tipo in tipoLibros)
            {
                foreach (DataRow DR in loDatos.Select("tipo=" + DB.SQLString(tipo)))
                {
                    iViejaLinea = Convert.ToInt32(DR["linea"]);
                    DB.SQLExec(
                        "update " + DB.SQLDatabase("comunes", "d_leglbr") + " set linea=" + Convert.ToString(iNuevaLinea).Trim()
                        + " where empresa=" + DB.SQLString(tcEmpresa) + " and numero=" + DB.SQLString(toLegalizacionLibros._Numero) 
                        + " and tipo=" + DB.SQLString(tipo) + " and linea=" + Convert.ToString(iViejaLinea).Trim()
                    );
                    iNuevaLinea += 1;
                }
            }
        }
    }
}
