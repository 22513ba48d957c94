/*
 * Part of the generic purchase document class, covering totals, navigation sort keys, VAT
 * checking, printing, reloading and validation before a delete. _Totalizar recalculates the footer
 * and copies its base total into the header twice: once in document currency, and once converted
 * and rounded to company currency when the two differ. It then runs the special per-line totals.
 * Both print paths save the document before handing it to _DocPrint. _RecargarDocumento keeps the
 * company, number and supplier before unloading data, so _Load can use them. The delete checks run
 * in a fixed order, and once one fails the later ones are skipped.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.botones.UserControls;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDocumentoImprimibleVFP, IDisposable, IDivisaOperableTipoCambio, IDivisaOperable, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades where _TipoDocCompraCab : IDocCompraCab where _TipoDocCompraLin : IDocCompraLin where _TipoDocCompraPie : IDocCompraPie
        {
            #region Métodos

            /// <summary>Totaliza el objeto</summary>
            public virtual void _Totalizar()
            {
                // The footer must be recalculated first, because both header amounts are read from
                // _TotalBase right after.
                _oPie._Calcular_Total();
                decimal lnImporte = _Pie._TotalBase;
                // Both values start from the same base total, and lnImporteDivisa keeps the amount
                // in document currency.
                decimal lnImporteDivisa = _Pie._TotalBase;

                // Conversion happens only when currency handling is on and the header currency
                // differs from the company currency; otherwise _Importe and _ImpDivisa end up
                // equal.
                if (_llDivisa && _Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo)
                {
                    // Converts with the header's exchange rate and the document currency's sale
                    // price mask; the next line rounds with the company currency's amount mask.
                    lnImporte = Divisa._Convertir_Importe_Moneda(lnImporte, _Cabecera._Divisa, EW_GLOBAL._Moneda._Codigo, _Cabecera._oDivisa._MascaraPrecioVenta._Mascara_VFP, _Cabecera._Cambio);
                    lnImporte = EW_GLOBAL._Moneda._MascaraImporte.Redondeo(lnImporte);
                }

                _oCabecera._Importe = lnImporte;
                _oCabecera._ImpDivisa = lnImporteDivisa;

                // Runs only after the header totals are set, passing each line through
                // _Totales_Especiales_Documento.
                foreach (_TipoDocCompraLin _oLineaDocumento in _Lineas)
                {
                    _Totales_Especiales_Documento(_oLineaDocumento);
                }
            }

            /// <summary>_Navegacion Orden Configuracion</summary>
            /// <param name="_Documento">_Navegacion Orden Campo</param>
            /// <param name="_Factura">_Navegacion Orden Campo</param>
            /// <param name="_Cuenta">_Navegacion Orden Campo</param>
            public virtual void _NavegacionOrdenConfiguracion(_NavegacionOrdenCampo _Documento, _NavegacionOrdenCampo _Factura, _NavegacionOrdenCampo _Cuenta)
            {
                // Each sort key is a column list on alias C; the document order sorts by company
                // and number and is shown.
                _Documento._AliasCamp = "C.Empresa, C.Numero";
                _Documento._TitolBoto = "Documento";
                _Documento._Visible = true;

                _Factura._AliasCamp = "C.Empresa, C.Factura";
                _Factura._TitolBoto = "Factura";
                // The invoice order is set up but its button is hidden.
                _Factura._Visible = false;

                // Supplier order adds the number so documents of the same supplier keep a stable
                // order.
                _Cuenta._AliasCamp = "C.Empresa, C.Proveedor, C.Numero";
                _Cuenta._TitolBoto = "Proveedor";
                _Cuenta._Visible = true;
            }

            /// <summary>
            /// Builds a five-column string table comparing each line's VAT type with the type its
            /// article resolves to; with no lines the empty table is returned.
            /// </summary>
            public DataTable _ComprobacionIVA()
            {
                DataTable loTablaIva = new DataTable();

                DataColumn loCol = loTablaIva.Columns.Add();
                loCol.ColumnName = "Articulo";
                loCol.DataType = typeof(string);
                loCol.MaxLength = 50;

                loCol = loTablaIva.Columns.Add();
                loCol.ColumnName = "Definicion";
                loCol.DataType = typeof(string);
                loCol.MaxLength = 250;

                loCol = loTablaIva.Columns.Add();
                loCol.ColumnName = "IvaAnt";
                loCol.DataType = typeof(string);
                loCol.MaxLength = 50;

                loCol = loTablaIva.Columns.Add();
                loCol.ColumnName = "IvaArt";
                loCol.DataType = typeof(string);
                loCol.MaxLength = 50;

                loCol = loTablaIva.Columns.Add();
                loCol.ColumnName = "Linea";
                loCol.DataType = typeof(string);
                loCol.MaxLength = 20;

                if (_Lineas.Count > 0)
                {
                    DataRow dr;

                    foreach (_TipoDocCompraLin loLinea in _Lineas)
                    {
                        // Lines with a blank VAT type are skipped, so the table can have fewer
                        // rows than the document has lines.
                        if (loLinea._TipoIva.Trim() != "")
                        {
                            dr = loTablaIva.NewRow();
                            dr["Articulo"] = loLinea._Articulo;
                            dr["Definicion"] = loLinea._Definicion;
                            // IvaAnt is the line's code plus the looked-up rate, so a code "A"
                            // with rate 10 gives "A/ 10 %".
                            string lcTipoIva = Convert.ToString(_Informacion_Tipo_Iva(loLinea._TipoIva)["iva"]);
                            dr["IvaAnt"] = loLinea._TipoIva + "/ " + lcTipoIva + " %";

                            // The article's VAT code falls back first to the company default (null
                            // when there is no company) and then to the global variable
                            // wc_civa_dol.
                            string lcTipoIvaArt = loLinea._oArticulo._Codigo_Iva();
                            if (string.IsNullOrWhiteSpace(lcTipoIvaArt))
                            {
                                lcTipoIvaArt = EW_GLOBAL._Empresa?._TipoIVA;
                                if (string.IsNullOrWhiteSpace(lcTipoIvaArt))
                                {
                                    lcTipoIvaArt = Convert.ToString(EW_GLOBAL._GetVariable("wc_civa_dol"));
                                }
                            }

                            string lcInfoArt = Convert.ToString(_Informacion_Tipo_Iva(lcTipoIvaArt)["iva"]);
                            dr["IvaArt"] = lcTipoIvaArt + "/ " + lcInfoArt + " %";
                            // The line number is stored as text to match the column type.
                            dr["Linea"] = loLinea._Linea.ToString();
                            loTablaIva.Rows.Add(dr);
                        }
                    }
                }

                return loTablaIva;
            }

            /// <summary>Imprime el objeto</summary>
            public virtual bool _Print()
            {
                // A document without a number is neither saved nor printed, and the method returns
                // false.
                if (string.IsNullOrWhiteSpace(_Numero))
                {
                    return false;
                }
                // Pending changes are saved before printing is delegated.
                _Save();

                // After-print addons run whatever the print result, unlike in _Show_Print.
                bool lBrowse = _DocPrint._Print();
                _Addons_Print(TipoExecute.After);
                return lBrowse;
            }

            /// <summary>
            /// tnAbrirEn is passed straight to _DocPrint._Show_Print.
            /// </summary>
            public virtual bool _Show_Print(int tnAbrirEn = 1)
            {
                if (string.IsNullOrWhiteSpace(_Numero))
                {
                    return false;
                }

                // An empty document gets an information message and returns false without being
                // saved.
                if (_Documento_Vacio())
                {
                    _MessageBox("El documento está vacío." + Environment.NewLine + "No se puede imprimir este documento.", buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Information, defaultbutton: MessageBoxDefaultButton.Button1, resultado: DialogResult.OK);
                    return false;
                }

                _Save();

                bool lBrowse = _DocPrint._Show_Print(tnAbrirEn);
                // Only a successful result marks the document as printed and runs the after-print
                // addons.
                if (lBrowse)
                {
                    _Printed();
                    _Addons_Print(TipoExecute.After);
                }
                return lBrowse;
            }

            /// <summary>_Recargar Documento</summary>
            public virtual void _RecargarDocumento()
            {
                // Company, number and supplier are read before _DescargarDatos clears the data;
                // the supplier stays empty when there is no header or it is blank.
                string lcEmpresa = _Empresa;
                string lcNumero = _Numero;
                string lcProveedor = string.Empty;
                if (_Cabecera != null)
                {
                    if (!string.IsNullOrWhiteSpace(_Cabecera._Proveedor))
                    {
                        lcProveedor = _Cabecera._Proveedor;
                    }
                }
                _DescargarDatos();
                _Load(lcEmpresa, lcNumero, lcProveedor, "GESTION");
            }

            /// <summary>Comprobaciones antes de borrar el documento</summary>
            /// <param name="tlPreguntaBorrar">Comprueba Pregunta Borrar</param>
            /// <returns>Boolean</returns>
            public virtual bool _Comprobaciones_Antes_Delete_Documento(bool tlPreguntaBorrar = true)
            {
                // lBrowse is the running result, and each later check runs only while it is still
                // true.
                bool lBrowse = true;

                // When this check returns true, deletion is refused without any message from this
                // method.
                if (lBrowse && _Comprobaciones_Antes_Delete_Documento_Traspasado_Ejercicio())
                {
                    lBrowse = false;
                }

                // A failed before-delete addon validation blocks only if it also set a non-blank
                // _Mensaje_Error; a failure without a message lets the checks continue.
                if (lBrowse && !_Addons_Delete_Validate(TipoExecute.Before))
                {
                    if (!string.IsNullOrWhiteSpace(_Mensaje_Error))
                    {
                        _MessageBox(_Mensaje_Error, buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Error, defaultbutton: MessageBoxDefaultButton.Button1, resultado: DialogResult.OK);
                        lBrowse = false;
                    }
                }
                if (lBrowse)
                {
                    // Read-only documents can't be deleted unless EsFacturaCompraAutoFactura
                    // returns true.
                    if (SoloLecturaSinOpcionDeBorrado())
                    {
                        if (!EsFacturaCompraAutoFactura())
                        {
                            _MessageBox("El documento es de sólo lectura, no se puede borrar.", buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Error, defaultbutton: MessageBoxDefaultButton.Button1, resultado: DialogResult.OK);
                            lBrowse = false;
                        }
                    }
                }
                if (lBrowse)
                {
                    if (_EnUso)
                    {
                        _MessageBox("El documento está siendo usado por otro usuario.", buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Error, defaultbutton: MessageBoxDefaultButton.Button1, resultado: DialogResult.OK);
                        lBrowse = false;
                    }
                }
                if (lBrowse)
                {
                    // The message is passed by ref so the series check can add to it before it is
                    // shown.
                    string lcMensaje = "Se han realizado operaciones con las series contenidas en el documento. ";
                    if (!_Comprobaciones_Borrado_Series(ref lcMensaje))
                    {
                        _MessageBox(lcMensaje + Environment.NewLine + "No se puede borrar.", buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Error, defaultbutton: MessageBoxDefaultButton.Button1, resultado: DialogResult.OK);
                        lBrowse = false;
                    }
                }
                // The previous-year check runs only when asking is allowed, and it can clear
                // lBrowse through its ref parameter; the returned text is discarded.
                if (lBrowse & tlPreguntaBorrar)
                {
                    string lcDesmarcarDocAnterior = string.Empty;
                    _EsDocumentoEjercicioAnterior(ref lBrowse, ref lcDesmarcarDocAnterior);
                }

                // The after-delete addon validation follows the same rule: it blocks only when an
                // error message was set.
                if (lBrowse && !_Addons_Delete_Validate(TipoExecute.After))
                {
                    if (!string.IsNullOrWhiteSpace(_Mensaje_Error))
                    {
                        _MessageBox(_Mensaje_Error, buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Error, defaultbutton: MessageBoxDefaultButton.Button1, resultado: DialogResult.OK);
                        lBrowse = false;
                    }
                }
                // Confirmation is asked only for documents with lines, when
                // _lDesmarcarDocEjercicioAnterior is false and asking is allowed; No is the
                // default button and answering No cancels.
                if (lBrowse && _Lineas.Count > 0 && !_lDesmarcarDocEjercicioAnterior)
                {
                    if (tlPreguntaBorrar)
                    {
                        if (_MessageBox("¿Quiere borrar todo el documento? ", buttons: MessageBoxButtons.YesNo, icon: MessageBoxIcon.Question, defaultbutton: MessageBoxDefaultButton.Button2, resultado: DialogResult.No) == DialogResult.No)
                        {
                            lBrowse = false;
                        }
                    }
                }
                return lBrowse;
            }
            #endregion
        }
    }
}
