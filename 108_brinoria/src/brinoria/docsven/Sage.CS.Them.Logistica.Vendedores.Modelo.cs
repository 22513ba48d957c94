/*
 * Pushes a change in served units and boxes from this sales line back onto the matching line of
 * its source document. The source is loaded, checked for use by another user, adjusted, saved and
 * then unloaded. When serving more than the source line holds, the source line's units or boxes
 * are enlarged to cover it. The result is saved only if the line's own delegated unit handling
 * leaves its units unchanged.
 */
namespace brinoria.docsven
{
    using Microsoft.CSharp.RuntimeBinder;
    using brinoria.clientes;
    using brinoria.db;
    using brinoria.interficies;
    using brinoria.reports;
    using CallaBex.S50.WebView;
    using CallaBex.SII.Interfaces;
    using System;
    using System.ComponentModel.Design;
    using System.IO.Compression;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Cryptography.X509Certificates;
    using System.Web;
    using System.Web.Script.Serialization;
    using System.Windows.Forms;

    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// Returns true when the source was adjusted and saved. If no matching source line is
            /// found, nothing is changed and the load result is returned.
            /// </summary>
            private bool ActualizarUnidadesDocumentoOrigen(string tcTipo, dynamic toDocumento, decimal tnDifCajas, decimal tnDifUnidades, ref bool tlGestionDelegada)
            {
                string lcEmpresa = this._Empresa;
                // The document number is taken as the first 10 characters of _Doc_Num and its
                // letter as the 2 characters that follow.
                string lcNumero = this._Doc_Num.Substring(0, 10);
                string lcLetra = this._Doc_Num.Substring(10, 2);

                bool llOk = (bool)toDocumento._Load(lcEmpresa, lcNumero, lcLetra);

                if (llOk)
                {
                    if (!toDocumento._EnUso)
                    {
                        // The form is detached while the source is edited and is put back
                        // afterwards, whichever branch runs.
                        dynamic loForm = toDocumento._oForm;
                        toDocumento._oForm = null;
                        obveVanLin lin = toDocumento._FindLinea(this._Doc_Lin);

                        if (lin != null)
                        {
                            // This is how far the new served amount would exceed the ordered
                            // amount. For example, with 10 units, 8 served and a delta of 5, it
                            // gives 8 + 5 - 10 = 3. It is computed before _Servidas is increased.
                            decimal lnDifUnidades = lin._Servidas + tnDifUnidades - lin._Unidades;
                            decimal lnDifCajas = lin._CajaServ + tnDifCajas - lin._Cajas;

                            lin._Servidas += tnDifUnidades;
                            lin._CajaServ += tnDifCajas;

                            decimal lnCajas = lin._Cajas + lnDifCajas;
                            decimal lnUnidades = lin._Unidades + lnDifUnidades;
                            
                            // The line is only enlarged when the excess has the same sign as the
                            // current amount. Boxes take precedence over units. A zero or
                            // opposite-signed excess leaves the source amounts and llOk unchanged.
                            if (((lnDifCajas > 0m) && (lin._Cajas > 0m)) || ((lnDifCajas < 0m) && (lin._Cajas < 0m)))
                            {
                                // Units covered by the new box count: the article's unicaja field
                                // multiplied by lnCajas.
                                decimal lnUnidadesCajas = Convert.ToDecimal(lin._oArticulo._Campo("unicaja")) * lnCajas;

                                lin._Cajas = lnCajas;

                                // The assignment is read back, so a value rejected by the setter
                                // is detected as a failure.
                                llOk = lin._Cajas == lnCajas;
                                
                                // This explanatory message is set only when served units exceed
                                // what the boxes would hold. Otherwise the document's existing
                                // error text is shown.
                                if (!llOk && (lin._Servidas > lnUnidadesCajas))
                                {
                                    toDocumento._Mensaje_Error = "No es posible modificar las cajas debido a que esto implicaría cambiar el " + tcTipo.ToLower().Trim() + " origen relacionado con la línea, lo que a su vez reduciría el número de unidades por debajo de las servidas.";
                                }
                            }
                            else if (((lnDifUnidades > 0m) && (lin._Unidades > 0m)) || ((lnDifUnidades < 0m) && (lin._Unidades < 0m)))
                            {
                                lin._Unidades = lnUnidades;
                                llOk = lin._Unidades == lnUnidades;
                            }

                            if (!llOk)
                            {
                                toDocumento._MessageBox(this._oDocVentaRef, toDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                            }
                            else
                            {
                                decimal lnUnidadesAnt = this._Unidades;
                                string mensajeError = string.Empty;

                                // Delegated unit handling is skipped while transferring. When it
                                // reports true, cost and lines are recalculated.
                                if (!this._Traspasando && this.__Gestion_Delegada_Ext_Unidades(lnUnidadesAnt, ref mensajeError))
                                {
                                    this._Recalcular_Coste();
                                    this._Recalcular_Lineas(false);
                                }

                                this._oDocVentaRef._Mensaje_Error = mensajeError;
                                // If the delegated handling changed this line's units, the source
                                // is not saved.
                                llOk = lnUnidadesAnt == this._Unidades;

                                if (llOk)
                                {
                                    tlGestionDelegada = false;
                                    // The source becomes transferred, and read-only, once every
                                    // line is fully served.
                                    toDocumento._Cabecera._Traspasado = toDocumento._Documento_Traspasado_Totalmente();

                                    if (toDocumento._Cabecera._Traspasado)
                                    {
                                        toDocumento._Solo_Lectura_disabled = true;
                                    }

                                    llOk = (bool)toDocumento._Save();

                                    // This line's record of source units and boxes is advanced
                                    // only after a successful save.
                                    if (llOk)
                                    {
                                        this._Doc_Unid += tnDifUnidades;
                                        this._Doc_Caja += tnDifCajas;
                                    }
                                }
                            }
                        }

                        toDocumento._oForm = loForm;
                    }
                    else
                    {
                        llOk = false;
                        toDocumento._MessageBox(this._oDocVentaRef, "No se puede modificar la línea del documento porque el " + tcTipo.ToLower().Trim() + " origen relacionado con la línea está siendo usado por otro usuario.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }

                    // The source data is unloaded whenever the load succeeded, including when it
                    // was in use.
                    toDocumento._DescargarDatos();
                }

                return llOk;
            }
        }
    }
}
