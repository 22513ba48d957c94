/*
 * Builds a sales document line from an article and checks edited line values against amount
 * limits. The constructor hands everything to an initializer, which links the line to its parent
 * document, copies the article's code, colour and size into the line's fields, loads defaults and
 * then sets either one box or a unit count. ContinuarMaximoLinea runs the overflow check first.
 * When that fails, or when the parent document enables its per-line maximum control, it also calls
 * ControlImporteMaximo and copies the edited field's values back on rejection.
 */
using System;
using System.Windows.Forms; 
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.cliente;
using brinoria.articulo;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region clase obveVanLin

        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            protected bool Inicializar_Constructor_obveVan_Lin(object toDocVenta, Articulo toArticulo, decimal tnUnidades = 0, decimal tnPrecio = 0, int tnInsertLinea = -1, int tnTipoDoc = 0)
            {

                string lcCliente = ((dynamic)toDocVenta)._Cabecera._Cliente;
                string lcEmpresa = ((dynamic)toDocVenta)._Empresa;
                DateTime ldFecha = ((dynamic)toDocVenta)._Cabecera._Fecha;
                string lcAlmacen = ((dynamic)toDocVenta)._Cabecera._Almacen;
                string lcDivisa = ((dynamic)toDocVenta)._Cabecera._Divisa;
                _oDocVentaRef = toDocVenta;
                _Linea = tnInsertLinea;

                // A blank or whitespace-only code returns false after the document reference and
                // line number are already set; the constructor does not look at this result.
                if (string.IsNullOrEmpty(toArticulo._Codigo.Trim()))
                    return false;

                _oArticulo = toArticulo;

                // Old and new values start equal, so the copied code, colour and size count as
                // unchanged.
                _ewCampoArticulo._NewVal = _ewCampoArticulo._OldVal = _oArticulo._Codigo;
                _cColor._NewVal = _cColor._OldVal = _oArticulo._Color;
                _cTalla._NewVal = _cTalla._OldVal = _oArticulo._Talla;

                Cargar_Valores_Por_Defecto(0);

                string cUnidadescaja = _oArticulo._Campo("unicaja").ToString();
                // An empty unicaja value gives 0, which later skips the box branch.
                decimal nUnidadescaja = !string.IsNullOrEmpty(cUnidadescaja) ? Convert.ToDecimal(cUnidadescaja) : 0;

                // Any positive type marks the line as being transferred, but only type 4 is also
                // stored in _Doc.
                if (tnTipoDoc > 0)
                {
                    _Traspasando = true;
                    if (tnTipoDoc == 4)
                        _Doc = tnTipoDoc;
                }

                // Warnings stay off while quantities are assigned and are switched back on below.
                // For example, with unicaja 12, tnUnidades 0 and Tipo_PVP not 3, the line gets one
                // box. With tnUnidades 5 it gets 5 units, and with 0 and no box size it gets 1.
                // The constructor defaults tnUnidades to 1, so the box branch needs an explicit 0.
                _lPresentarAviso = false;
                if (nUnidadescaja > 0 && tnUnidades == 0 && toArticulo._Tipo_PVP != 3)
                {
                    _Cajas = 1;
                }
                else
                {
                    if (tnUnidades != 0)
                        _Unidades = tnUnidades;
                    else
                        _Unidades = 1;
                }
                _lPresentarAviso = true;

                return true;
            }

            public obveVanLin(object toDocVenta, Articulo toArticulo, decimal tnUnidades = 1, decimal tnPrecio = 0, int tnInsertLinea = -1, int tnTipoDoc = 0)
            {
                Inicializar_Constructor_obveVan_Lin(toDocVenta, toArticulo, tnUnidades, tnPrecio, tnInsertLinea, tnTipoDoc);
            }

            protected virtual void _Cambio_Numero_Linea(int lnOldLinea, int lnNewLinea)
            {
                _Addons_Cambio_Numero_Linea(TipoExecute.After, lnOldLinea, lnNewLinea);
            }

            public bool ProvieneDeUnDeposito()
            {
                return _Doc == 2;
            }

            private bool ValidarValoresMaximosPermitidos(decimal tnValor)
            {
                var lResultado = true;
                // The limit is 999999999.999999, just under one billion. The comparisons are
                // strict, so a value exactly equal to it passes.
                double ldBaseOverflow = 9.99999999999999e+008;
                // The incoming value and all four computed amounts are converted to double and
                // checked; any one above the limit rejects the line.
                if (Convert.ToDouble(tnValor) > ldBaseOverflow
                    || Convert.ToDouble(Calcular_Importe("IMPORTE")) > ldBaseOverflow
                    || Convert.ToDouble(Calcular_Importe("IMPORTEIVA")) > ldBaseOverflow
                    || Convert.ToDouble(Calcular_Importe("IMPORTEDIV")) > ldBaseOverflow
                    || Convert.ToDouble(Calcular_Importe("IMPORTEDIVIVA")) > ldBaseOverflow)
                {
                    lResultado = false;
                    ((dynamic)_oDocVentaRef)._MessageBox("Ha introducido unos valores en la línea que sobrepasan el valor máximo permitido para importes.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return lResultado;
            }

            private bool ContinuarMaximoLinea(string tcCampo, ewCampo teCampo, decimal tnValor)
            {
                var lResultado = ValidarValoresMaximosPermitidos(tnValor);
                // With the document's control flag off and no overflow, the value is accepted
                // without calling ControlImporteMaximo.
                if (!((dynamic)_oDocVentaRef)._lControlMaximoImporteLinia && lResultado)
                    return true;

                // This first result is passed into the second call below, which runs only when the
                // line is accepted.
                var lnRes = ControlImporteMaximo(1, false);
                // When the overflow check already failed, short-circuiting skips
                // ImporteMaximoPorLinea.
                if (!lResultado || !ImporteMaximoPorLinea(Calcular_Importe("IMPORTE"), false))
                {
                    _lSemafAviso = false;
                    // Both old and new values are copied from teCampo into the matching field. An
                    // unlisted field name copies nothing but still returns false.
                    switch (tcCampo)
                    {
                        case "PRECIO":
                            _nPrecio._OldVal = teCampo._OldVal;
                            _nPrecio._NewVal = teCampo._NewVal;
                            break;
                        case "UNIDADES":
                            _nUnidades._OldVal = teCampo._OldVal;
                            _nUnidades._NewVal = teCampo._NewVal;
                            break;
                        case "DTO1":
                            _nDto1._OldVal = teCampo._OldVal;
                            _nDto1._NewVal = teCampo._NewVal;
                            break;
                        case "DTO2":
                            _nDto2._OldVal = teCampo._OldVal;
                            _nDto2._NewVal = teCampo._NewVal;
                            break;
                        case "PESO":
                            _nPeso._OldVal = teCampo._OldVal;
                            _nPeso._NewVal = teCampo._NewVal;
                            break;
                    }
                    return false;
                }
                ControlImporteMaximo(2, lnRes);
                return true;

            }

        #endregion
        }
    }
}
