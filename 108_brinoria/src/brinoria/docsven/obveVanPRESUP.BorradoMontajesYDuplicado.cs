/*
 * Partial quote (presupuesto) document class with four jobs: checking whether the quote may be
 * deleted, building and selling assembly series, validating the customer when the quote is
 * duplicated, and checking whether the quote may be invoiced. Deletion and invoicing both read the
 * served quantity (_Servidas) of the lines to see if any line has been transferred. Customer
 * duplication can resolve to a registered customer or a prospective one (_Futuro), and each
 * follows a different path. Errors go either to _Mensaje_Error or to a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.cliente;
using brinoria.functions;
using Serie = brinoria.serie;
using static brinoria.docsven.Docsven;
using CallaBex.S50.WebView;
using System.Data;

namespace brinoria.docsven
{
    public partial class obveVanPRESUP : obveVan<obveVanCabPRESUP, obveVanLinPRESUP, obveVanPiePRESUP>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas
    {
        /// <summary>
        /// Blocks deletion when works mode (wl_obra) is on and certificates are linked to this
        /// quote; otherwise it hands off to the base delete.
        /// </summary>
        public override bool _Delete()
        {
            bool lbProductosNoTraspasados;

            //No puedo borrar un presupuesto que tenga certificados generados.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")))
            {
                var swSQL = "C_ALBVEN";
                string[] stWhere;
                object stRetorno;

                // Looks up the CERTIFIC field for this quote's company, number and letter. A
                // non-blank value other than "0" counts as a generated certificate.
                stWhere = new[] { "empresa", "presup", "letra" };
                var oWhere = new[] { _Empresa, _Numero, _Letra };
                stRetorno = DB.SQLValor(swSQL, stWhere, oWhere, "CERTIFIC", "GESTION");

                if (stRetorno != null && !string.IsNullOrWhiteSpace(stRetorno.ToString()) && stRetorno.ToString().Trim() != "0")
                {
                    _Mensaje_Error = "Se han generado certificados de " + EW_GLOBAL._GetVariable("wc_desobra").ToString().Trim().ToLower() + " de este presupuesto. No puede borrar el presupuesto.";
                    return false;
                }

                //Compruebo que no haya facturas de certificados generados de años anteriores.
                //Se comprueba siempre porque las facturas se pueden borrar y dejarían el vínculo con el presupuesto roto y no se puede saber.
                if (_lDesmarcarDocEjercicioAnterior)
                {
                    swSQL = "C_CERTIF";
                    stWhere = new[] { "empresa", "presuven", "letra" };
                    oWhere = new[] { _Empresa, _Numero, _Letra };
                    stRetorno = DB.SQLValor(swSQL, stWhere, oWhere, "CERTIFIC", "GESTION");

                    if (stRetorno != null && !string.IsNullOrWhiteSpace(stRetorno.ToString()) && stRetorno.ToString().Trim() != "0")
                    {
                        _Mensaje_Error = "Se han generado certificados de " + EW_GLOBAL._GetVariable("wc_desobra").ToString().Trim().ToLower() + " en ejercicios anteriores de este presupuesto. No puede borrar el presupuesto.";

                        return false;
                    }
                }
            }

            // Despite the variable's name, the helper returns true when at least one line has a
            // nonzero served quantity.
            lbProductosNoTraspasados = _ExistenLineasTraspasadas();

            if (!lbProductosNoTraspasados || _Cabecera._Cancelado)
            {
                _Solo_Lectura_disabled = true;
            }

            bool result = base._Delete();

            // The read-only override is lifted only for the base delete call, so a quote without
            // served lines or a cancelled quote can still be deleted, and it is restored right
            // after.
            if (!lbProductosNoTraspasados || _Cabecera._Cancelado)
            {
                _Solo_Lectura_disabled = false;
            }

            return result ;
        }

        /// <summary>
        /// Copies the lines into a list and reports whether any of them has _Servidas other than
        /// zero. An empty document gives false.
        /// </summary>
        private bool _ExistenLineasTraspasadas()
        {
            IList<obveVanLinPRESUP> lcConsultaAux = _Lineas.ToList();
            var lcConsulta = from lin in lcConsultaAux where lin._Servidas != 0 select lin;

            return lcConsulta.Count() > 0;
        }

        /// <summary>
        /// Hands the line and this document to Serie.Montaje._Crear_Montajes. On failure the error
        /// text it fills in becomes this document's _Mensaje_Error.
        /// </summary>
        public bool _AsignarMontajes(obveVanLinPRESUP toLinea)
        {
            var lcError = "";
            Serie.Montaje loCalculoMontajes = new Serie.Montaje();

            if (!loCalculoMontajes._Crear_Montajes( this, toLinea, ref lcError))
            {
                _Mensaje_Error = lcError;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Recorre el detalle de series de un montaje asignando las series disponibles para la venta en la línea destino.
        /// </summary>
        /// <param name="toLinDestino">Línea destino donde se asignarán las series.</param>
        /// <param name="tnIndiceLinea">Indice de línea en el documento origen.</param>
        /// <param name="tnDocumentoDestino">Documento destino.</param>
        private bool _VenderMontajes(dynamic toLinDestino, int tnIndiceLinea, int tnDocumentoDestino)
        {
            // Starts as true and is set to false only when the destination ends with fewer serial
            // units than the source line asks to transfer.
            bool lbVendidas = true;

            //Si es un montaje sigo buscando en la serie del detalle de montajes.
            if (_Lineas[tnIndiceLinea]._oArticulo._EsMontaje && tnDocumentoDestino == 2)
            {
                DataTable ldSeries = new DataTable();

                // The detail table is read only when the line has serial units and units to
                // transfer. __Obtener_Detalle fills ldSeries by reference.
                if (_Lineas[tnIndiceLinea]._UnidadesConSerie > 0 && _Lineas[tnIndiceLinea]._Traspasar_Unidades > 0 && _Lineas[tnIndiceLinea].__Obtener_Detalle(ref ldSeries))
                {
                    for (int i = 0; i < _Lineas[tnIndiceLinea]._UnidadesConSerie; i++)
                    {
                        // A row is eligible only if it exists and its VENTA and DEPOSITO columns
                        // are blank. With 5 serial units, 3 to transfer and row 1 already sold,
                        // rows 0, 2 and 3 are sold and the loop stops at i = 3.
                        if (ldSeries.Rows.Count > i && string.IsNullOrWhiteSpace(ldSeries.Rows[i]["VENTA"].ToString()) && string.IsNullOrWhiteSpace(ldSeries.Rows[i]["DEPOSITO"].ToString()))
                        {
                            Serie.Montaje loSerieMontaje = new Serie.Montaje();

                            loSerieMontaje._Serie = ldSeries.Rows[i]["SERIE"].ToString();

                            if (Convert.ToBoolean(loSerieMontaje._Disponible("")) && loSerieMontaje._Vender_Serie(toLinDestino))
                                toLinDestino._nUnidadesConSerie++;
                        }
                        // Stops as soon as the destination holds as many serial units as the
                        // source line transfers, so no extra series are sold.
                        if (toLinDestino._UnidadesConSerie >= _Lineas[tnIndiceLinea]._Traspasar_Unidades)
                            break;
                    }
                    if (!(_Lineas[tnIndiceLinea]._UnidadesConSerie > 0 && _Lineas[tnIndiceLinea]._Traspasar_Unidades > 0 && _Lineas[tnIndiceLinea]._Traspasar_Unidades <= toLinDestino._UnidadesConSerie))
                    {
                        lbVendidas = false;
                    }
                }
                // The table is released on every path through the assembly branch, including when
                // no detail was obtained.
                brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldSeries);
            }
            return !lbVendidas;
        }

        /// <summary>
        /// Quotes always report that they can hold series, whatever their lines contain.
        /// </summary>
        public override bool _Contiene_Series() 
        {
            return true;
        }

        /// <summary>
        /// Works out whether the code names a registered customer or a prospective one. Registered
        /// customers go to the base validation, prospective ones mark the header as _Futuro, and
        /// codes matching neither are rejected.
        /// </summary>
        public override bool _DuplicarValidarCliente(string tcCliente, IDocVenta<obveVanCabPRESUP, obveVanLinPRESUP, obveVanPiePRESUP> toOrigen)
        {
            bool lbClienteFijoExiste;
            bool lbClienteFuturoExiste;

            lbClienteFijoExiste = false;
            lbClienteFuturoExiste = false;

            // The customers table is checked first only when the header is not already
            // prospective.
            if (!_Cabecera._Futuro && !string.IsNullOrEmpty(Convert.ToString(DB.SQLValor("clientes", "codigo", tcCliente, "codigo", "GESTION"))))
                lbClienteFijoExiste = true;

            // lbClienteFuturoExiste is still false here, so this branch runs whenever no
            // registered customer was found above.
            if (!lbClienteFijoExiste && !lbClienteFuturoExiste)
            {
                using (FuturoCliente loFuturoCliente = new FuturoCliente(tcCliente))
                {
                    // A prospective record counts only if it has both a code and a name. If it
                    // lacks either, the customers table is tried again. This lets a quote already
                    // marked _Futuro resolve to a registered customer, which then takes the base
                    // path.
                    if (!string.IsNullOrWhiteSpace(loFuturoCliente._Codigo) && !string.IsNullOrWhiteSpace(loFuturoCliente._Nombre))
                    {
                        lbClienteFuturoExiste = true;
                    }
                    else if (!string.IsNullOrEmpty(Convert.ToString(DB.SQLValor("clientes", "codigo", tcCliente, "codigo", "GESTION"))))
                    {
                        lbClienteFijoExiste = true;
                    }
                }
            }

            if (lbClienteFijoExiste) //Totalmente parecido a la ventana de búsqueda empresa por lo tanto atajo el camino.
            {
                return base._DuplicarValidarCliente(tcCliente, toOrigen);
            }
            else if (lbClienteFuturoExiste)
            {
                _Cabecera._Futuro = true;
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Realiza los cambios en el presupuesto/pedido necesarios, para que, al volver
        /// de Duplicar Documento, se tengan que realizar los cambios en la línea que se
        /// invocan desde la tabla "documventa" - campo "cliente"
        /// </summary>
        public override bool _DuplicarAsignarCliente(string tcCliente, bool tlAplicarCondicionesCliente, bool tlAplicarPreciosCliente)
        {
            if (!_Cabecera._Futuro)
            {
                return base._DuplicarAsignarCliente(tcCliente, tlAplicarCondicionesCliente, tlAplicarPreciosCliente);
            }
                
            _lDivisaDocumentoOrigen = true;
            _lAplicarCondicionesCliente = tlAplicarCondicionesCliente;
            // Clearing both old and new values keeps the following assignment from being treated
            // as an unchanged value.
            _Cabecera._ewCampoCliente._OldVal = _Cabecera._ewCampoCliente._NewVal = string.Empty; //Este es necesario ponerlo para que el objeto interno se reinicie.
            _Cabecera._Futuro_Cliente = tcCliente;

            _lDivisaDocumentoOrigen = null;
            _lAplicarCondicionesCliente = null;

            // The assignment counts as successful only if the header's customer code now matches
            // the requested one.
            return _Cabecera._Cliente == tcCliente;
        }

        /************************************************************************************************************************
         *                                                                                                                      *
         *                                               FUNCIONES INTERNAS                                                     *
         *                                                                                                                      *
         ************************************************************************************************************************/

        private bool Validacion_Facturacion()
        {
            string lcCadena = "No se puede facturar." + Environment.NewLine + Environment.NewLine;

            if (_Cabecera._Futuro)
            {
                _MessageBox(lcCadena + "El cliente del documento es un cliente potencial.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                return false;
            }

            if (_Cabecera._Traspasado || _Cabecera._Cancelado)
            {
                _MessageBox(lcCadena + "El presupuesto está " + (_Cabecera._Traspasado ? "traspasado" : "cancelado") + ".", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                return false;
            }

            if (_Documento_Vacio())
            {
                _MessageBox(lcCadena + "El presupuesto no tiene líneas.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(_Cabecera._FormaPago) || string.IsNullOrWhiteSpace(_Cabecera._Vendedor))
            {
                // If both the payment method and the seller are blank, the message names only the
                // payment method.
                _MessageBox(lcCadena + "El presupuesto no tiene " + (string.IsNullOrWhiteSpace(_Cabecera._FormaPago) ? "forma de pago" : "vendedor") + ".", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                return false;
            }

            // This is the same served-lines test as _ExistenLineasTraspasadas. A quote that is
            // only partly transferred is rejected here too.
            IList<obveVanLinPRESUP> lcConsultaAux = _Lineas.ToList();
            var lcConsulta = from lin in lcConsultaAux where lin._Servidas != 0 select lin;

            if (lcConsulta.Count() > 0)
            {
                //El presupuesto está traspasado parcialmente.
                _MessageBox(lcCadena + "Existen líneas en el presupuesto que han sido traspasadas.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            IEnumerable<obveVanLinPRESUP> lcLotes;

            // Lot articles are checked only when the lots module is enabled in wo_lotesconfig.
            // Each line is tested with lots as of its own date.
            if (((LotesConfig) EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                lcLotes = from lin in _Lineas
                    where !string.IsNullOrWhiteSpace(lin._Articulo) && lin._oArticulo._Con_Lotes(lin._Fecha)
                    select lin;
                if (lcLotes != null && lcLotes.Count() > 0)
                {
                    _MessageBox(lcCadena + "El presupuesto contiene artículos que trabajan con lotes.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return false;
                }
            }

            // Lines without an article code are skipped. Any remaining line whose article uses
            // series blocks invoicing.
            var lcSeries = from lin in _Lineas
                where !string.IsNullOrWhiteSpace(lin._Articulo) && lin._oArticulo._UsaSeries
                select lin;
            if (lcSeries != null && lcSeries.Count() > 0)
            {
                _MessageBox(lcCadena + "El presupuesto contiene artículos que trabajan con series.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            return true;
        }
    }
}
