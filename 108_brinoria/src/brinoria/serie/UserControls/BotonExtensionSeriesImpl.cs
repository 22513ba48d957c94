using brinoria.articulo;
using static brinoria.docscompra.DocsCompra;
using brinoria.docsven;
using brinoria.docsven.UserControls;
using static brinoria.docsven.Docsven;
using brinoria.docventatpv;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.perfiles.Forms;
using brinoria.botones;
using System;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.serie.UserControls
{
    /// <summary>
    /// Implementación de la extensión de botón de series
    /// </summary>
    public class BotonExtensionSeriesImpl : BotonesExtensiones
    {
        /// <summary>
        /// Crea una instancia de la interfaz gráfica del control Botón de Extensión.
        /// </summary>
        public BotonExtensionSeriesImpl() : base(eTipoExtension.series)
        {
            // Nada.
        }

        /// <summary>
        /// Crea una instancia de la interfaz gráfica del control Botón de Extensión.
        /// </summary>
        /// <param name="toDocumento">Documento que asignará el control BotonExtensionGrid</param>
        public BotonExtensionSeriesImpl(dynamic toDocumento) : base(eTipoExtension.series)
        {
            setDocumento(toDocumento);
        }

        /// <summary>
        /// Cached between calls. It is reloaded only when the line's item code differs from the one
        /// already held.
        /// </summary>
        private Articulo _Articulo = null;
        /// <summary>
        /// Read once when the control is created, so a later change to the setting only takes
        /// effect on a new control.
        /// </summary>
        private readonly bool _lFacturarSinSerie = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_facturaser"));

        public override void Pintar()
        {
            if (tengoGrid())
            {
                // Serials are painted only on the ticket form, and only when a row is selected.
                FormBase loForm = (FormBase)getGrid().FindForm();
                if (loForm is frmDocVentaTpv && getGrid()._Grid.CurrentRow != null)
                {
                    ((frmDocVentaTpv)loForm)._Pintar_Series((gridArtDocVenta)getGrid(), ((IDocumentLinea)getGrid()._Grid.CurrentRow.DataBoundItem)._Linea);
                }
            }
        }

        public override void EjecutarAsignacion(brinoria.ewbase.ewCampo toUnidades = null, bool tlAutomatico = false)
        {
            dynamic loLinea = null;

            decimal lnOldUnidades = 0.0M;
            if (toUnidades != null)
            {
                // The new value of the units field is kept as the old units passed to the
                // assignment.
                lnOldUnidades = Convert.ToDecimal(toUnidades._NewVal);
            }

            if (!_Check_Documento(ref loLinea, tlAutomatico))
            {
                return;
            }

            var lxMontajes = false;
            // Only tickets, sales deposits and sales invoices can hold lines that belong to an
            // assembly. For those lines, serials are handled in the assembly itself, not here.
            if (getDocumento() is obveVanTPV || getDocumento() is obveVanDEPOSITO || getDocumento() is obveVanFRA)
            {
                lxMontajes = getDocumento()._EsLineaMontaje(loLinea, false);
            }

            // Controlamos que el documento sea abierto en el ejercicio correcto
            try
            {
                // Any error while reading the fiscal year is ignored, and the assignment then goes
                // ahead. The check is also skipped in automatic mode and when the series setting
                // is off.
                if (getDocumento()._EjercicioDB != Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim()
                        && !tlAutomatico
                        && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")))
                {
                    FUNCTIONS._MessageBox("El documento pertenece a otro ejercicio. " + Environment.NewLine +
                                                "Para consultar la asignación de series / montajes debe acceder desde el ejercicio en el que está documento.",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            catch { /* Ignoramos cualquier error al comprobarlo */ }

            if (tengoGrid() && elGridTieneFilaSeleccionada() && laLineaEsDeArticulo() && !lxMontajes)
            {
                // The line is saved before the dialog opens, because the serial detail loads
                // against the stored line.
                loLinea._Save();

                if (_Articulo != null && _Articulo._UsaSeries)
                {
                    if (!_Articulo._EsMontaje)//Si el artículo es de series
                    {
                        _Asignar_Series(loLinea, lnOldUnidades, tlAutomatico);
                    }
                    else//Si es un artículo montaje, está metido dentro de sus artículos,  entonces se pillan sus artículos, estos se cargan
                    {
                        _Asignar_Montajes(loLinea, lnOldUnidades, tlAutomatico);
                    }
                }
                //Si el artículo no tiene series
                else if (!tlAutomatico && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")))
                {
                    FUNCTIONS._MessageBox("Este artículo no trabaja con series / montajes.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            // Shown after the main block, because a line that is part of an assembly bypasses the
            // assignment above.
            if (lxMontajes && !tlAutomatico)
            {
                FUNCTIONS._MessageBox("Este artículo trabaja con series, pero forma parte de un montaje. Las series deben asignarse en el propio montaje.",
                                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Controla que la linea del grid tengo asiganda un artículo, devuelve true en caso de cumplirlo y false si no.
        /// </summary>
        protected virtual bool laLineaEsDeArticulo()
        {
            // A line counts as an item line when it has a VAT type, so lines without an item code
            // still pass this check.
            return !string.IsNullOrWhiteSpace(getDocumento()._Lineas[getGrid()._Grid.CurrentRow.Index]._TipoIva);
        }

        /// <summary>
        /// Asignar series para todos los documentos.
        /// </summary>
        private void _Asignar_Series(dynamic toLinea, decimal tnOldUnidades = 0M, bool tlAutomatico = false)
        {
            AsignarSeries(toLinea, tnOldUnidades, tlAutomatico);
            Pintar();
        }

        #region Series

        /// <summary>
        /// Controla si el documento es de venta/depósito/factura.
        /// </summary>
        /// <returns>True si el documento es de venta/deposito/factura, false si no.</returns>
        protected bool EsUnDocumentoDeVenta()
        {
            return getDocumento()._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas;
        }

        /// <summary>
        /// Función que asigna las series al artículo.
        /// </summary>
        /// <param name="toLinea">Línea del artículo.</param>
        /// <returns>Devuelve el número de series informadas.</returns>
        protected virtual int AsignarSeries(dynamic toLinea, decimal tnOldUnidades = 0M, bool tlAutomatico = false)
        {
            // A zero for old units means the caller had no previous value, so the line's current
            // units are used instead. In automatic mode zero is kept.
            if (tnOldUnidades == 0M && !tlAutomatico)
            {
                tnOldUnidades = toLinea._Unidades;
            }

            LinVenDet<LinVenDetSeries> loLinVenSer = new LinVenDet<LinVenDetSeries>() { _Lineas = toLinea };
            if (loLinVenSer._Load())
            {
                //Solo modifica las series si la línea se mete por el grid o es un ticket.
                if (!EsUnDocumentoDeVenta() || (EsUnDocumentoDeVenta() && !getDocumento()._ClonandoLinea))
                {
                    loLinVenSer._Show(getDocumento()._Solo_Lectura);
                }

                //Si es venta/deposito aplica el stock de las series.
                if (EsUnDocumentoDeVenta())
                {
                    toLinea._Recalcular_Coste();
                    if (toLinea._oUpdatestock != null)
                    {
                        // The extended cost is passed to the stock update before recalculating
                        // stock, so stock is valued at the cost that now includes the assigned
                        // serials.
                        toLinea._oUpdatestock._CosteExtendido._NewVal = toLinea._Coste;
                        toLinea._Recalcular_Stock();
                    }
                }
            }

            // Only serial entries with a non-empty code are counted. Blank rows left in the dialog
            // do not count as assigned units.
            return loLinVenSer._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo));
        }

        /// <summary>
        /// Función que asigna los montajes.
        /// </summary>
        /// <param name="toLinea">Línea del montaje.</param>
        /// <returns>Devuelve el número de montajes informados.</returns>
        private int AsignarMontajes(dynamic toLinea, decimal tnOldUnidades = 0M, bool tlAutomatico = false)
        {
            if (tnOldUnidades == 0M && !tlAutomatico)
            {
                tnOldUnidades = toLinea._Unidades;
            }

            LinVenDet<LinVenDetSeriesMontajes> loLinVenSer = new LinVenDet<LinVenDetSeriesMontajes>() { _Lineas = toLinea };
            if (loLinVenSer._Load())
            {
                //Solo modifica las series si la línea se mete por el grid o es un ticket
                if (!EsUnDocumentoDeVenta() || (EsUnDocumentoDeVenta() && !getDocumento()._ClonandoLinea))
                {
                    loLinVenSer._Show(getDocumento()._Solo_Lectura);
                }

                // si es venta/deposito recalcula el coste de la línea
                if (EsUnDocumentoDeVenta())
                {
                    toLinea._Recalcular_Coste();
                }
            }

            return loLinVenSer._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo));
        }

        /// <summary>
        /// Función que asigna los montajes.
        /// </summary>
        /// <param name="toLinea">Línea del montaje.</param>
        private void _Asignar_Montajes(dynamic toLinea, decimal tnOldUnidades = 0M, bool tlAutomatico = false)
        {
            int lnUnidadConSerie = AsignarMontajes(toLinea, tnOldUnidades, tlAutomatico);

            //Solo en albaranes de venta y tickets se actualizan las unidades con serie y el estado facturable.
            if (getDocumento()._TipoDocumento == eTipoDocumento.AlbaranVenta ||
                    getDocumento()._TipoDocumento == eTipoDocumento.Ticket)
            {
                int lnSigno = 1;
                if (toLinea._Unidades < 0)
                {
                    lnSigno = -1;
                }
                // The count from the assignment dialog is never negative, so it takes the sign of
                // the line's units. For example, a return line of -3 units with 2 serials recorded
                // gives -2 units with serial.
                toLinea._UnidadesConSerie = lnSigno * lnUnidadConSerie;

                //Si no todas las unidades tienen serie, el documento no es facturable
                if (toLinea._Unidades != toLinea._UnidadesConSerie && !_lFacturarSinSerie)
                {
                    getDocumento()._Cabecera._Facturable = false;
                }
                else
                {
                    // The cast assumes the document is a ticket-type document. This branch is
                    // reached only for sales delivery notes and tickets.
                    getDocumento()._Cabecera._Facturable = ExtensionesSerie.__Documento_Facturable((obveVanTPV)getDocumento());
                }
            }

            Pintar();
        }

        /// <summary>
        /// Función que controla que el documento esta bien rellenado.
        /// </summary>
        /// <returns>True si el documento esta bien rellenado, false si no.</returns>
        private bool _Check_Documento(ref dynamic toLinea, bool tlAutomatico)
        {
            if (!tengoDocumento())
            {
                // Without a document, it is taken from the row under the cursor. A row that is not
                // a sales line is cast as a purchase line.
                if (tengoGrid() && getGrid()._Grid.CurrentRow != null && getGrid()._Grid.CurrentRow.Index >= 0)
                {
                    var loCurrentLine = getGrid()._Grid.CurrentRow.DataBoundItem;
                    if (loCurrentLine is obveVanLin)
                    {
                        setDocumento(((obveVanLin)loCurrentLine).DocVenta);
                    }
                    else
                    {
                        setDocumento(((ewDocCompraLin)loCurrentLine).DocCompra);
                    }
                }
                else
                {
                    return false;
                }
            }

            //Si el documento no esta abierto.
            if (string.IsNullOrWhiteSpace(getDocumento()._Numero))
            {
                return false;
            }

            //Si no hay una línea valida.
            if (!_ObtenerLineaDeTrabajo(ref toLinea))
            {
                return false;
            }

            //Si el documento no admite series.
            if (!TipoLineaConSeries(toLinea))
            {
                return false;
            }

            // An empty item code with a VAT type means a line without a code. With no VAT type,
            // the item has not been entered yet. Each case gets its own message.
            if (string.IsNullOrWhiteSpace((string)toLinea._Articulo))
            {
                if (!tlAutomatico)
                {
                    if (string.IsNullOrWhiteSpace((string)toLinea._TipoIva))
                    {
                        FUNCTIONS._MessageBox("Debes informar el artículo antes de introducir las series / montajes.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("Artículos sin código no trabajan con series / montajes.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                return false;
            }
            //Si las unidades son 0 y coinciden con las unidades con serie, está mal.
            if ((decimal)toLinea._Unidades == 0 && toLinea._Unidades == toLinea._UnidadesConSerie)
            {
                //En albaranes de venta no facturables se valida el estado facturable.
                if (getDocumento()._TipoDocumento == eTipoDocumento.AlbaranVenta &&
                    !getDocumento()._Cabecera._Facturable)
                {
                    getDocumento()._Validar_Facturable = true;
                }
                if (!tlAutomatico)
                {
                    FUNCTIONS._MessageBox("Debes especificar las unidades.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Función que controla si el documento es de venta/depósito/ticket/factura y además es un artículo montaje
        /// o, si no es un montaje, si el documento admite series.
        /// </summary>
        /// <param name="loLineaActual">Línea del documento</param>
        /// <returns>True si la línea puede trabajar con series / montajes en el documento, false si no.</returns>
        private bool TipoLineaConSeries(IDocumentoLineaExtensiones loLineaActual)
        {
            // Assemblies are accepted only on sales delivery notes, tickets, sales deposits and
            // sales invoices. Any other item depends on whether the document type admits serials.
            if (_GetArticuloLinea(loLineaActual) && _Articulo._EsMontaje)
            {
                if (getDocumento()._TipoDocumento == eTipoDocumento.AlbaranVenta ||
                    getDocumento()._TipoDocumento == eTipoDocumento.Ticket ||
                    getDocumento()._TipoDocumento == eTipoDocumento.DepositoVenta ||
                    getDocumento()._TipoDocumento == eTipoDocumento.FacturaVenta)
                {
                    return true;
                }
                return false;
            }
            if (DocumentoQueAdmiteSeries(getDocumento()._TipoDocumento))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Función para controlar si el documento admite series.
        /// </summary>
        /// <param name="teTipo">Tipo de documento</param>
        /// <returns>True si el documento admite series, false si no.</returns>
        private bool DocumentoQueAdmiteSeries(eTipoDocumento teTipo)
        {
            return teTipo == eTipoDocumento.Services ||
                teTipo == eTipoDocumento.PedidoVenta ||
                teTipo == eTipoDocumento.Factura ||
                teTipo == eTipoDocumento.Ticket || teTipo == eTipoDocumento.DepositoVenta || //Ticket o depósito de venta
                (teTipo == eTipoDocumento.AlbaranVenta || teTipo == eTipoDocumento.FacturaVenta)
                || teTipo == eTipoDocumento.AlbaranCompra || teTipo == eTipoDocumento.DepositoCompra || teTipo == eTipoDocumento.FacturaCompra;
        }

        /// <summary>
        /// Función que comprueba si el artículo de la línea del documento existe y lo carga en la variable
        /// privada _Articulo.
        /// </summary>
        /// <param name="toLinea">Línea del documento</param>
        /// <returns>True si el artículo existe, false si no.</returns>
        private bool _GetArticuloLinea(IDocumentoLineaExtensiones toLinea)
        {
            // Returns false for an empty code or an item that does not exist. In that case
            // _Articulo may still hold the last item that was loaded.
            if (!string.IsNullOrWhiteSpace(toLinea._Articulo))
            {
                if (_Articulo == null)
                {
                    _Articulo = new Articulo();
                }
                if (_Articulo._Codigo != toLinea._Articulo)
                {
                    _Articulo._Codigo = toLinea._Articulo;
                    _Articulo._Load();
                }
                if (_Articulo._Existe_Registro())
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
