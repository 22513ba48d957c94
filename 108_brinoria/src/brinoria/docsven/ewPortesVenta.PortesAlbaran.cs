using System;
using System.Linq;
using System.Data;
using brinoria.db;
using System.Data.Common;

namespace brinoria.docsven
{
    /// <summary>
    /// Objeto con los datos de portes de Venta
    /// </summary>
    public partial class ewPortesVenta : brinoria.interficies.IPortes
    {
        /// <summary>
        /// Guarda la informacion de portes para documentos de compra o venta
        /// </summary>
        /// <param name="tlUpdate">true si hace UPDATE, false si hace INSERT</param>
        /// <param name="tlModifPortes">Informa si los portes han cambiado</param>
        /// <param name="tcLetra">Letra del documento</param>
        /// <param name="tcNumero">Numero de documento</param>
        /// <param name="tnImporte">Importe</param>
        /// <param name="tnImporteDivisa">Importe en divisa</param>
        /// <returns>Retorna true si la grabacion fue correcta, false si no</returns>
        private bool SavePortesAlbaran(bool tlUpdate, ref bool tlModifPortes, string tcLetra, string tcNumero, decimal tnImporte, decimal tnImporteDivisa)
        {
            // Stays false unless the chosen statement succeeds, so the caller sees false together
            // with _Error.
            bool llOk = false;

            if (tlUpdate)
            {
                int nAffectedRows = 0;
                // inc_pp takes _lIncluir_ProntoPago when tnImporte is not zero, and otherwise the
                // negation of _llTorbetro. For example, with tnImporte = 0 and _llTorbetro = true it
                // stores false. MODIFIED is set from the local clock only on this UPDATE path.
                llOk = DB.SQLExec("update " + DB.SQLDatabase(EjercicioDB, this._cTablaPortes) + " set cliente=" + DB.SQLString(this._cCliente) +
                                                        ",inc_pp=" + DB.SQLString(tnImporte != 0 ? this._lIncluir_ProntoPago : !this._llTorbetro) +
                                                        ",iva_inc=" + DB.SQLString(this._lIva_Incluido) +
                                                        ",importe=" + DB.SQLString(tnImporte) +
                                                        ",importediv=" + DB.SQLString(tnImporteDivisa) +
                                                        ",tipo_iva=" + DB.SQLString(this._cTipo_Iva) +
                                                        ",agencia=" + DB.SQLString(this._cAgencia) +
                                                        ",c_ent=" + DB.SQLString(this._cCondiciones_Entrega) +
                                                        ",inc_fra=" + DB.SQLString(this._lIncluir_EnFactura) +
                                                        ",tipo_porte=" + DB.SQLString(this._nTipo_Portes) +
                                                        ",manual=" + DB.SQLString(this._lManual) +
                                                        ",gastosnf=" + DB.SQLString(this._nGastosNF) +
                                                        ",kmdestino=" + DB.SQLString(this._nKmDestino) +
                                                        ",kmfrontera=" + DB.SQLString(this._nKmFrontera) +
                                                        ", triangular=" + DB.SQLString(this._lTriangular) +
                                                        ", MODIFIED = " + DB.SQLString(DateTime.Now) +
                                                " where empresa=" + DB.SQLString(this._cEmpresa) +
                                                " and " + this._cTablaCampoNumero + "=" + DB.SQLString(tcNumero) +
                                                " and letra=" + DB.SQLString(tcLetra), out nAffectedRows);
                // On failure only the error fields are set; tlModifPortes keeps the value the
                // caller passed in.
                if (llOk == false)
                {
                    //Error en la consulta UPDATE
                    _Error = true;
                    _Mensaje_Error = "Error en la consulta UPDATE para actualizar registro PORTES (_Save)";
                }
                else
                {
                    // Only report a change when the UPDATE touched at least one row. Zero rows
                    // means no row matched empresa, number and letter, and no INSERT is attempted
                    // as a fallback.
                    tlModifPortes = nAffectedRows != 0;
                }
            }
            else
            {
                // Here the inc_pp choice is based on the _nImporte field rather than the tnImporte
                // parameter, so the two paths can store different values for the same arguments.
                // The column list and the values below must stay in the same order, eighteen
                // columns in all. MODIFIED is not written on insert.
                llOk = DB.SQLExec("insert into " + DB.SQLDatabase(EjercicioDB, this._cTablaPortes) + " (empresa," + this._cTablaCampoNumero + ",letra,cliente,inc_pp,iva_inc,importe,importediv,tipo_iva,agencia,c_ent,inc_fra,tipo_porte,manual,gastosnf,kmdestino,kmfrontera,triangular) values ( " +
                                                                                    DB.SQLString(this._cEmpresa) + "," +
                                                                                    DB.SQLString(tcNumero) + "," +
                                                                                    DB.SQLString(tcLetra) + "," +
                                                                                    DB.SQLString(this._cCliente) + "," +
                                                                                    DB.SQLString(this._nImporte != 0 ? this._lIncluir_ProntoPago : !this._llTorbetro) + "," +
                                                                                    DB.SQLString(this._lIva_Incluido) + "," +
                                                                                    DB.SQLString(tnImporte) + "," +
                                                                                    DB.SQLString(tnImporteDivisa) + "," +
                                                                                    DB.SQLString(this._cTipo_Iva) + "," +
                                                                                    DB.SQLString(this._cAgencia) + "," +
                                                                                    DB.SQLString(this._cCondiciones_Entrega) + "," +
                                                                                    DB.SQLString(this._lIncluir_EnFactura) + "," +
                                                                                    DB.SQLString(this._nTipo_Portes) + "," +
                                                                                    DB.SQLString(this._lManual) + "," +
                                                                                    DB.SQLString(this._nGastosNF) + "," +
                                                                                    DB.SQLString(this._nKmDestino) + "," +
                                                                                    DB.SQLString(this._nKmFrontera) + "," +
                                                                                    DB.SQLString(this._lTriangular) + 
                                                                ")");
                if (llOk == false)
                {
                    //Error en la consulta INSERT
                    _Error = true;
                    _Mensaje_Error = "Error en la consulta INSERT para actualizar registro PORTES (_Save)";
                }
                else
                {
                    // A successful INSERT always counts as a change to the charges.
                    tlModifPortes = true;
                }
            }
            return llOk;
        }
        /// <summary>
        /// Pasar un DataTable de Portes y si encuentra uno con valores para guardar, devuelve esa fila, y si no, devuelve null
        /// </summary>
        private DataRow AlbaranConPortes(DataTable tdtPortes)
        {
            DataRow PortesDelAlbaran = null;
            // A null or empty table yields null, the same as a table with no qualifying row.
            if (tdtPortes != null && tdtPortes.Rows.Count > 0)
            {
                // A row counts as holding charges when it has a tax type, non-zero extra costs, or
                // the triangular flag. A row with only an amount and an empty tax type is not
                // picked.
                DataRow[] PortesDelAlbaranResult = tdtPortes.Select("tipo_iva <> '' OR gastosnf <> 0 OR triangular = 1");
                if ((from p in PortesDelAlbaranResult select p).Count() > 0)
                {
                    // When several rows qualify, the first in the order returned by Select is
                    // taken.
                    PortesDelAlbaran = (from p in PortesDelAlbaranResult select p).First();
                }
            }
            return PortesDelAlbaran;
        }
        /// <summary>
        /// Elimina los datos de portes del documento
        /// </summary>
        /// <param name="tcLetra">Letra del documento</param>
        /// <param name="tcNumero">Numero del documento</param>
        /// <returns>True si fue borrado correctamente, false si no</returns>
        private bool DeletePortesAlbaran(string tcLetra, string tcNumero)
        {
            // Removes every charges row for this company, number and letter. When nothing matches,
            // the result is still whatever SQLExec returns for a statement that affects no rows.
            return DB.SQLExec("delete from " + DB.SQLDatabase(EjercicioDB, this._cTablaPortes) + " where empresa=" + DB.SQLString(this._cEmpresa) + " and " + this._cTablaCampoNumero + "=" + DB.SQLString(tcNumero) + " and letra=" + DB.SQLString(tcLetra));
        }
    }

    
}
