using System;
using System.Windows.Forms;
using System.Dynamic;
using System.Runtime.CompilerServices;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : brinoria.docsven.Docsven.IDocVentaLin
        {

            #region Protected methods

            // Sobreescribir este metodo si se quiere escribir toda la validación desde cero;
            // se recomienda utilizar este método cuando las diferencias respecto a Sage50 son sustanciales.
            // Al finalizar la validación, no llamar al super-clase preferentemente (no llamar a base._Validar_Articulo).
            //
            // En este procedimiento, si existe incompatibilidad de criterios
            // de el procedimiento super-clase _Validar_Articulo_Padre prevalecerá lo marcado en este procedimiento.
            protected virtual bool _Validar_Articulo(ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras, ref String tcAgrupacion, ref decimal tnUnidAgrup, ref String tcNombreArticulo, ref brinoria.global.eTipoCodigoBarras teTipoCodigoBarras, brinoria.interficies.IDocumentLinea toLinea, string tcCodigoCandidato = "")
            {
                // Comprueba artículos
                bool llResultado = true;

                //Ejecución del add-on before
                llResultado = _Addons_Validar_Articulo(brinoria.interficies.TipoExecute.Before, _oArticulo, ref tnUnidades, ref tnPeso, ref tnUniCaja, ref tlEsCodigoBarras, ref tcAgrupacion, ref tnUnidAgrup);

                // When the before add-on hook rejects the item, the lookup, every check and the
                // after hook are all skipped, and false is returned.
                if (llResultado)
                {
                    // Mensaje de error al recorrer el conjunto de registros del filtrado de código de barras
                    _cMensajeValidaArticulo = string.Empty;

                    // Busca artículo
                    _cMensajeValidaArticulo = _oArticulo._Buscar_Articulo(ref tnUnidades, ref tnPeso, ref tnUniCaja, ref tlEsCodigoBarras, ref tcNombreArticulo, ref teTipoCodigoBarras, toLinea, tcCodigoCandidato);

                    // El producto que se selecciona no puede trabajar con logística de almacenes
                    if (brinoria.db.DB._dicCacheModulos != null)
                    {
                        // The module key is checked in both lower and upper case, so either
                        // spelling in the cache turns on the lot restriction.
                        if (brinoria.db.DB._dicCacheModulos.ContainsKey("caotilot") || brinoria.db.DB._dicCacheModulos.ContainsKey("CAOTILOT"))
                        {
                            // Either lot flag is enough to reject the item. This check runs before
                            // the lookup message is looked at, so it wins over a lookup error.
                            if (_oArticulo._ArtLot._Lote || _oArticulo._ArtLot._Lote2)
                            {
                                // Clearing the lookup message keeps it from also being shown
                                // later. The early return below also skips the after add-on hook.
                                _cMensajeValidaArticulo = string.Empty;
                                _oDocVentaRef._MessageBox("Este artículo trabaja con logística de almacenes y no se puede utilizar en este documento", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                // This is the only exit that returns false without running the
                                // after add-on hook once the before hook has passed.
                                return false;
                            }
                        }
                    }

                    // A message that is only whitespace counts as a successful lookup.
                    if (!string.IsNullOrWhiteSpace(_cMensajeValidaArticulo))
                    {
                        // Codigo Pago no limpiar el control del codigo:
                        // Cuando se realiza el pago por codigo, validamos el articulo y si no lo encontramos no debemos limpiar la caja de texto,
                        // hay que dejar escrito lo que el cliente ha tecleado (en caso de que fallara en algun numero... y esto es mejor para el tpv)
                        // la limpieza de este campo pues se realiza en el metodo que valida la información del documento
                        //
                        if (_oDocVentaRef is brinoria.docventatpv.obveVanTPV)
                        {
                            // The sound plays only when the module variable is exactly "TPV" or
                            // the linked form is the "albatpv" screen. The item is still rejected
                            // in every case.
                            var llOrigenTPV = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_modulo", "")) == "TPV";
                            if (llOrigenTPV || (_oDocVentaRef._LinkForm && _oDocVentaRef._oForm._Pantalla == "albatpv"))
                            {
                                _oDocVentaRef._ReproducirSonidoArticuloInexistente();
                            }
                        }

                        _oDocVentaRef._MessageBox(_cMensajeValidaArticulo, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        llResultado = false;
                    }

                    // This check runs only after a successful lookup. The field is converted to
                    // Int16, and the value 3 marks purchase-only items.
                    if (llResultado && Convert.ToInt16(_oArticulo._Campo("tipo_art")) == 3)
                    { // Solo compra
                        _oDocVentaRef._MessageBox("No puede vender un artículo de tipo 'solo compra'", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

                        // No permite su inclusión en documento
                        llResultado = false;
                    }

                    // All three conditions must hold: pass-through expenses are enabled, the
                    // company has no tax type set for them, and the item is marked as a
                    // pass-through expense.
                    if (llResultado && _oDocVentaRef._llTrabajaSuplidos && String.IsNullOrWhiteSpace(_oDocVentaRef._lcIvaSuplidos) && _oArticulo._Suplidos)  // No puede permitir el movimiento
                    {
                        _oDocVentaRef._MessageBox($"Para poder añadir un artículo marcado como suplido debe definir el tipo de {Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iva"))} en el apartado de suplidos del mantenimiento de empresa.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        llResultado = false;
                    }

                    // Se añade al final para no alterar la validación anterior
                    llResultado = _Addons_Validar_Articulo(brinoria.interficies.TipoExecute.After, _oArticulo, ref tnUnidades, ref tnPeso, ref tnUniCaja, ref tlEsCodigoBarras, ref tcAgrupacion, ref tnUnidAgrup) && llResultado;

                }

                // The after add-on hook runs even when an earlier check failed. Its result is
                // ANDed in, so it can turn success into failure but never failure into success.
                return llResultado;
                // Fin Comprueba artículos
            }

            #endregion
        }
    }
}
