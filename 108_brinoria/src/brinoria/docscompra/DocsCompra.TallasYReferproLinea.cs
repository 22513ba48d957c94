/*
 * Handles size-and-colour entry and line upkeep for a purchase document line. It opens a
 * sizes/colours units dialog that is preloaded with the line's values and the supplier's purchase
 * price and discounts, then returns the chosen rows and a grouping key that ends in "TYC". It also
 * turns the dialog's apply-to-all price and discount choices into a dictionary. When a line's
 * number changes, it updates matching line references in related purchase tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;

namespace brinoria.docscompra
{
    public  partial class DocsCompra
    {
        public partial class ewDocCompraLin
        {
            /// <summary>
            /// Both parameters are passed by reference. If the dialog is not entered or is
            /// cancelled, tdtTyC keeps the caller's value, and a key is still built when that value
            /// has rows. The form is returned in every case.
            /// </summary>
            private frmUnidadesTallasColores Mostrar_Formulario_Tallas(ref DataTable tdtTyC, ref string tcAsiTC)
            {
                bool lEntrar = true;
                // The constructor sets lEntrar through its out parameter. When it is false, the
                // dialog is neither filled nor shown.
                frmUnidadesTallasColores frmTyC = new frmUnidadesTallasColores(_oArticulo, out lEntrar);

                if (lEntrar)
                {
                    frmTyC._Talla = _Talla;
                    frmTyC._Color = _Color;
                    frmTyC._Unidades = _Unidades;
                    frmTyC._TipoFormulario = _oDocumentoRef._oForm._TipoFormulario;
                    frmTyC._TipoDocumento = _oDocumentoRef._TipoDocumento;
                    frmTyC._Cajas = _Cajas;

                    // Plantilla Precios ReferPro
                    Aplicar_Formulario_Referpro(frmTyC);

                    frmTyC._ShowDialog();

                    // Only an OK result replaces the caller's table with the selected sizes and
                    // colours.
                    if (frmTyC.DialogResult == DialogResult.OK)
                    {
                        tdtTyC = frmTyC._Tallas_Colores_Sel;
                    }
                }

                if (tdtTyC != null && tdtTyC.Rows.Count > 0)
                {
                    // With no existing value, a new key is generated and stored on the line with
                    // the "TYC" suffix, so later calls reuse it.
                    if (String.IsNullOrWhiteSpace(_Escandal))
                    {
                        tcAsiTC = FUNCTIONS._Random_Asi(14, '0');
                        _Escandal = tcAsiTC + "TYC";
                    }
                    else
                    {
                        // Reuses the stored value with every "AMP", "LIN" and "TYC" removed; for
                        // example, "ABC123LIN" becomes "ABC123" and then "ABC123TYC" on the next
                        // line.
                        tcAsiTC = _Escandal.Replace("AMP", "").Replace("LIN", "").Replace("TYC", "");
                    }
                    tcAsiTC = tcAsiTC + "TYC";
                }

                return frmTyC;
            }

            private void Aplicar_Formulario_Referpro(frmUnidadesTallasColores tfrmTyc)
            {
                Dictionary<string, decimal> tLisPreciosTalCol = new Dictionary<string, decimal>();
                // Reads the purchase price and discounts for the header's supplier and currency. A
                // value is copied to the form only when its key is present and nonzero, so a zero
                // leaves the form's own default untouched.
                tLisPreciosTalCol = _oArticulo._Precio_Compra(_oDocumentoRef._Cabecera._Proveedor, _oDocumentoRef._Cabecera._Divisa);
                if (tLisPreciosTalCol.ContainsKey("pcompra"))
                {
                    if (Convert.ToDecimal(tLisPreciosTalCol["pcompra"]) != 0)
                    {
                        tfrmTyc._nPrecioTodos = Convert.ToDecimal(tLisPreciosTalCol["pcompra"]);
                    }
                }
                if (tLisPreciosTalCol.ContainsKey("dto1"))
                {
                   if (Convert.ToDecimal(tLisPreciosTalCol["dto1"]) != 0)
                    {
                        tfrmTyc._nDto1Todos = Convert.ToDecimal(tLisPreciosTalCol["dto1"]);
                    }
                }
                if (tLisPreciosTalCol.ContainsKey("dto2"))
                {
                    if (Convert.ToDecimal(tLisPreciosTalCol["dto2"]) != 0)
                    {
                        tfrmTyc._nDto2Todos = Convert.ToDecimal(tLisPreciosTalCol["dto2"]);
                    }
                }
            }

            /// <summary>
            /// Empties the caller's dictionary and then refills it. Only the values the user
            /// flagged as apply-to-all are added, under the keys "precio", "dto1" and "dto2", so
            /// the dictionary stays empty when nothing is flagged.
            /// </summary>
            private void Asignar_Precio_Talcol(frmUnidadesTallasColores frmTyc, Dictionary<string, object> tLisPreciosTalCol)
            {
                tLisPreciosTalCol.Clear();
                if (frmTyc._lPrecioTodos)
                {
                    tLisPreciosTalCol.Add("precio", frmTyc._nPrecioTodos);
                }
                if (frmTyc._lDto1Todos)
                {
                    tLisPreciosTalCol.Add("dto1", frmTyc._nDto1Todos);
                }
                if (frmTyc._lDto2Todos)
                {
                    tLisPreciosTalCol.Add("dto2", frmTyc._nDto2Todos);
                }
            }

            private void Actualizacion_Linea_Documentos_Relacionados(int tnLineaAnterior, int tnLineaActual)
            {
                // With no served units on the line, the update is skipped.
                if (_Servidas == 0)
                {
                    return;
                }

                List<String> llstTablas = new List<string>();
                int tnDoc = 0;
                bool llDocValido = true;
                // Each supported document type picks two tables and a document code (3, 2 or 1).
                // Any other type makes no change.
                switch ((eTipoDocumento)_oDocumentoRef._TipoDocumento)
                {
                    case eTipoDocumento.DepositoCompra:
                        llstTablas.Add("d_depcom");
                        llstTablas.Add("d_albcom");
                        tnDoc = 3;
                        break;
                    case eTipoDocumento.PropuestaCompra:
                        llstTablas.Add("d_pedico");
                        llstTablas.Add("d_albcom");
                        tnDoc = 2;
                        break;
                    case eTipoDocumento.PedidoCompra:
                        llstTablas.Add("d_depcom");
                        llstTablas.Add("d_albcom");
                        tnDoc = 1;
                        break;
                    default:
                        llDocValido = false;
                        break;
                }

                if (llDocValido == true)
                {
                    string tcSQLUpdate = "";
                    // One shared SET/WHERE clause moves the line number from tnLineaAnterior to
                    // tnLineaActual. It matches rows by company, document code, number plus
                    // letter, and the old line.
                    string tcSQLWhere = @"Set doc_lin = " + DB.SQLString(tnLineaActual) + @",
                                            MODIFIED = " + DB.SQLString(DateTime.Now) + @"
                                        Where empresa= " + DB.SQLString(_Empresa) + @" 
                                        and doc = " + DB.SQLString(tnDoc) + @" 
                                        and doc_num = " + DB.SQLString(_Numero + _Letra) + @"
                                        and doc_lin = " + DB.SQLString(tnLineaAnterior);
                    foreach (String tcTabla in llstTablas)
                    {
                        // The updates are joined with ";" and sent as one SQLExec batch, for
                        // example " Update A ... ; Update B ...".
                        if (!String.IsNullOrWhiteSpace(tcSQLUpdate))
                        {
                            tcSQLUpdate += ";";
                        }
                        tcSQLUpdate += " Update " + DB.SQLDatabase(tcTabla) + " " + tcSQLWhere + " ";
                    }
                    if (!String.IsNullOrWhiteSpace(tcSQLUpdate))
                    {
                        DB.SQLExec(tcSQLUpdate);

                    }
                }
            }
        }
    }
}
