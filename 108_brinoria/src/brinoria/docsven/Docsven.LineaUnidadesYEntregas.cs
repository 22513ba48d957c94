/*
 * Checks whether the units on a sales document line may be changed, and whether related delivery
 * records exist in a given table. ValidacionModificacionUnidades lets an addon hook veto the
 * change first. It then applies restrictions only when toResultados holds rows, meaning the line
 * comes from another document. The two Entregas helpers query a table for rows matching the
 * company and either one letter and number or the document's delivery asi values. Both helpers
 * return true only when the query succeeds and returns at least one row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using brinoria.functions;
using brinoria.db;
using brinoria.interficies;
#pragma warning disable 1591

namespace brinoria.docsven
    {
    public partial class Docsven {public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
    {
        private bool ValidacionModificacionUnidades(bool tlOrigenUnidades, decimal tnUnidadesOld, decimal tnUnidades, DataTable toResultados)
        {
            bool llOk = true;

            // The addon veto runs before any other check and returns false immediately, with no
            // message shown here.
            if (!Addons_ValidacionModificacionUnidades(tlOrigenUnidades, tnUnidadesOld, toResultados)) {
                return false;
            }


            // A null or empty toResultados skips every restriction, so llOk stays true.
            if (toResultados != null && toResultados.Rows.Count > 0) {
                // When the change does not come from the units field, a line carried over from
                // another document is blocked outright.
                if (!tlOrigenUnidades)
                    {
                    _oDocVentaRef._MessageBox("Esta línea proviene de otro documento, no se permite modificarla. " + 
                            "Puede añadir una línea nueva o eliminar esta y volver a realizar el traspaso.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                    llOk = false;
                }
                    else
                    {
                        // The sign checks run only if the origin-document validation passed. For
                        // example, old 5 and new -2 is rejected, as is old -3 and new 4.
                        llOk = ValidacionModificacionUnidadesDocumentoOrigen(toResultados);
                        if (llOk && tnUnidadesOld > 0 && tnUnidades < 0)
                        {
                            _oDocVentaRef._MessageBox("No se pueden modificar las unidades/cajas con unidades/cajas negativas. Añada una nueva línea del mismo artículo para realizar este cambio.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);

                            llOk = false;
                        }
                        else if (llOk && tnUnidadesOld < 0 && tnUnidades > 0)
                        {
                            _oDocVentaRef._MessageBox("No se pueden modificar las unidades/cajas con unidades/cajas positivas. Añada una nueva línea del mismo artículo para realizar este cambio.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);

                            llOk = false;
                        }
                        else if (llOk && tnUnidadesOld != 0 && tnUnidades == 0)
                        {
                            _oDocVentaRef._MessageBox("Esta línea proviene de otro documento, no se permite indicar 0 unidades. Elimine la línea si no quiere incluir unidades de este artículo en el documento.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                            llOk = false;
                        }
                    }
                }

            return llOk;
        }

        private bool EntregasRelacionadas(string tcTabla, string tcLetra, string tcNumero)
        {
            bool llOk = false;
            DataTable ltTabla = new DataTable();
            if (DB.SQLExec("SELECT asi FROM " + DB.SQLDatabase(tcTabla) + " WHERE empresa= "
                + DB.SQLString(_Empresa) + " and letra = " + DB.SQLString(tcLetra)
                + " and numero = " + DB.SQLString(tcNumero), ref ltTabla))
            {
                // True means at least one row matched the company, letra and numero.
                llOk = (ltTabla != null && ltTabla.Rows.Count > 0);
            }
            // The table is disposed whether or not the query succeeded.
            FUNCTIONS._DisposeDatatable(ref ltTabla);
            return llOk;
        }


        private bool EntregasRelacionadasAsi(string tcTabla)
        {
            bool llOk = false;

            if (_oDocVentaRef._Entregas == null || _oDocVentaRef._Entregas.Count == 0)
                return llOk;
            
           // Each delivery is cast to EntregaBase to read its _Asi value.
           List<string> lcAsis = ((BindingList<IEntregasDoc>)_oDocVentaRef._Entregas).Select(l => ((EntregaBase)l)._Asi).ToList();

            if (lcAsis == null || lcAsis.Count == 0)
                return llOk;

            string lcWhere = "";

            foreach (string lcAsi in lcAsis)
            {
                // The separator is added only once a condition exists, so two asi values give two
                // conditions joined by a single "or".
                if(!String.IsNullOrWhiteSpace(lcWhere))
                    lcWhere += " or ";

                lcWhere += " asi = " + DB.SQLString(lcAsi);
            }

            DataTable ltTabla = new DataTable();
            // The OR list is parenthesised so the company filter still applies to every
            // alternative.
            lcWhere = "SELECT asi FROM " + DB.SQLDatabase(tcTabla) + " WHERE empresa= "
                + DB.SQLString(_Empresa) + " and (" + lcWhere + ")";
            if (DB.SQLExec(lcWhere, ref ltTabla))
            {
                llOk = (ltTabla != null && ltTabla.Rows.Count > 0);
            }
            FUNCTIONS._DisposeDatatable(ref ltTabla);


            return llOk;
        }
    }
}
}

#pragma warning restore 1591
