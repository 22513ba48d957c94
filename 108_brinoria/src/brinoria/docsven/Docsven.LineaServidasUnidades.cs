/*
 * Reconciles a sales-document line with the source line it came from, keyed by _Doc_Num (first ten
 * characters the number, next two the letter) and _Doc_Lin. It reads the source row and works out
 * how many units and boxes to move into or out of its served counters. It writes them with an
 * UPDATE, then stamps the source header and moves _Doc_Unid and _Doc_Caja by the amounts applied.
 * For d_albcom it instead clears the sales-delivery link, and optionally the client, matched by
 * supplier.
 */
using Microsoft.CSharp.RuntimeBinder;
using CallaBex.ERP.SEPA;
using brinoria.db;
using brinoria.docsven;
using brinoria.functions;
using System;
using System.Data;
using System.Data.Common;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Security.Policy;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Xml.XPath;

namespace brinoria.docsven
{
    public partial class Docsven
    {
		public partial class obveVanLin : 
            IDocVentaLin,
            brinoria.interficies.IDocumentLinea,
            brinoria.interficies.IDocumentoLineaExtensiones,
            brinoria.interficies.ILineaOrdenable
            {
            private bool _Gestion_Servidas_UpdateUnidades(string tcTablaCabecera, string tcTablaDetalle)
            {

                bool lbReturn = false;
                string cComando = "";
                string lcWhereAlmacen = "";
                string lcCampoUpd = "";
                decimal ServidasUpd;
                ServidasUpd = 0;
                // Positive when the line now has fewer units than its recorded link (units to give
                // back). Negative when it has more (units to serve).
                decimal diffUnidades = _Doc_Unid - _Unidades;
                DataTable lDatosTmp = new DataTable();

                if (tcTablaDetalle != "d_albcom")
                {
                    cComando = "Select unidades,servidas,cajas,cajaserv ";
                    // Substring(10, 2) needs _Doc_Num to hold at least twelve characters.
                    lcWhereAlmacen = " And letra=" + DB.SQLString(_Doc_Num.Substring(10, 2));
                }
                else
                {
                    cComando = "Select unidades, cajas, albven, cliente ";
                    lcWhereAlmacen = "";
                }

                cComando = cComando + " From" + DB.SQLDatabase("gestion", tcTablaDetalle) +
                   "  Where empresa=" + DB.SQLString(_oDocVentaRef._Empresa) +
                   " And numero=" + DB.SQLString(_Doc_Num.Substring(0, 10)) +
                   lcWhereAlmacen +
                   " And linia=" + DB.SQLString(_Doc_Lin);



                lbReturn = DB.SQLExec(cComando, ref lDatosTmp);

                if (tcTablaDetalle == "d_albcom")
                {
                    // The yes/no answer is stored on the parent document, so it is asked once and
                    // then reused for the document's other lines.
                    bool lbPreguntar = _oDocVentaRef._lBorrarInfAC == null ? true : _oDocVentaRef._lBorrarInfAC;

                    bool tieneCliente = lDatosTmp != null && lDatosTmp.Rows.Count > 0 &&
                        !string.IsNullOrWhiteSpace(Convert.ToString(lDatosTmp.Rows[0]["cliente"]));

                    if (tieneCliente && _oDocVentaRef._lBorrarInfAC == null)
                    {
                        lbPreguntar = _oDocVentaRef._lBorrarInfAC = _oDocVentaRef._MessageBox("Este documento tiene asociado un albarán de compra." +
                            Environment.NewLine + Environment.NewLine +
                            "¿Desea borrar el código de cliente asociado al albarán de compra?", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes;
                    }
                    // A yes clears both albven and cliente; a no clears only albven.
                    lcCampoUpd = lbPreguntar ? "albven = '', cliente='' " : "albven = ''";
                    // Both the detail and the header updates below filter by supplier instead of
                    // by letter.
                    lcWhereAlmacen = "proveedor =" + DB.SQLString(_Proveedor);
                }
                else
                {
                    if (lDatosTmp != null && lDatosTmp.Rows.Count > 0)
                    {
                        decimal pendienteEnDetalle = Convert.ToDecimal(lDatosTmp.Rows[0]["unidades"]) -
                            Convert.ToDecimal(lDatosTmp.Rows[0]["servidas"]);

                        decimal actualDocLin = _Doc_Unid;

                        decimal actualSignMultiplier = 1;

                        // A negative source line with nothing served yet is worked in absolute
                        // values. actualSignMultiplier restores the sign at the end.
                        if (Convert.ToDecimal(lDatosTmp.Rows[0]["unidades"]) < 0 &&
                            Convert.ToDecimal(lDatosTmp.Rows[0]["servidas"]) <= 0)
                        {
                            pendienteEnDetalle *= -1;
                            diffUnidades *= -1;
                            actualDocLin = _Doc_Unid * -1;
                            actualSignMultiplier = -1;
                        }

                        // More units requested are served up to what is still pending. For
                        // example, pending 5, _Doc_Unid 3 and _Unidades 10 give diff -7, which is
                        // capped to 5, so servidas rises by 5.
                        if (pendienteEnDetalle != 0 && diffUnidades < 0)
                        {
                            if (pendienteEnDetalle < Math.Abs(diffUnidades))
                            {
                                diffUnidades = pendienteEnDetalle;
                            }
                            else
                            {
                                diffUnidades = Math.Abs(diffUnidades);
                            }
                        }
                        else if (diffUnidades > 0)
                        {
                            if (diffUnidades > actualDocLin)
                            {
                                diffUnidades = actualDocLin * -1;
                            }
                            else
                            {
                                diffUnidades *= -1;
                            }
                        }
                        else
                            diffUnidades = 0;

                        diffUnidades *= actualSignMultiplier;
                    }

                    // Boxes are not capped. cajaserv moves by _Cajas - _Doc_Caja, the same amount
                    // kept in ServidasUpd.
                    lcCampoUpd = "servidas = servidas + " + DB.SQLString(diffUnidades) +
                        ", cajaserv = cajaserv - " + DB.SQLString(_Doc_Caja - _Cajas);
                    ServidasUpd = _Cajas - _Doc_Caja;
                    // There is no leading And here because the UPDATE text inserts " and " before
                    // this filter.
                    lcWhereAlmacen = "letra=" + DB.SQLString(_Doc_Num.Substring(10, 2));
                }

                //Por ultimo modifico lo que tenga que modificar
                cComando = " Update " + DB.SQLDatabase("gestion", tcTablaDetalle) +
                 " set " + lcCampoUpd +
                 ", modified = " + DB.SQLString(System.DateTime.Now) +
                 " where empresa=" + DB.SQLString(_oDocVentaRef._Empresa) +
                 " and numero=" + DB.SQLString(_Doc_Num.Substring(0, 10)) +
                 " and " + lcWhereAlmacen +
                 " and linia=" + DB.SQLString(_Doc_Lin);

                // The header is stamped only when the detail update succeeds. The method returns
                // the result of the last statement run.
                lbReturn = DB.SQLExec(cComando);
                if (lbReturn)
                {
                    // These run before _Doc_Unid and _Doc_Caja are moved.
                    if (tcTablaDetalle.ToLower().Trim() == "d_albdep") Actualizar_Deposito();
                    if (tcTablaDetalle.ToLower().Trim() == "d_pedive") Actualizar_Pedido();
                    if (tcTablaDetalle != "d_albcom")
                    {
                        // Keeps the stored link quantity in step with what was just applied to the
                        // source line. ServidasUpd holds the box change applied, so _Doc_Caja follows _Cajas.
                        _Doc_Unid = _Doc_Unid + diffUnidades;
                        // With the earlier example, _Doc_Unid goes from 3 to 8, matching the five
                        // units actually served rather than the ten requested.
                        _Doc_Caja = _Doc_Caja + ServidasUpd;
                    }

                    cComando = "Update " + DB.SQLDatabase("gestion", tcTablaCabecera) +
                    " set modified = " + DB.SQLString(System.DateTime.Now) +
                    " where empresa=" + DB.SQLString(_oDocVentaRef._Empresa) + " and " +
                    "numero=" + DB.SQLString(_Doc_Num.Substring(0, 10)) +
                    " and " + lcWhereAlmacen;
                    lbReturn = DB.SQLExec(cComando);
                }

                // Runs whether or not the updates succeeded.
                FUNCTIONS._DisposeDatatable(ref lDatosTmp);
                return lbReturn;
            }


        }


    }
}
