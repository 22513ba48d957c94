/*
 * Extends a sales order with a companion row per line in table d_pedivees of database GAPED. That
 * row holds a state code per line, the linked purchase or production document and its supplier,
 * and some of these fields also appear as extra grid columns. The base class calls the overridden
 * hooks for load, new, delete, line edits, header changes, transfer, cancel and duplication, and
 * several hooks branch on _eBeforeAfter to tell a Before call from an After call. In the Before
 * phase they validate. Where lines are linked to other documents, they fill a table from
 * PrepararDataTableSeleccionar, let the user choose per line in a Seleccionar dialog, and
 * CancelarTraspassar acts on that choice. In the After phase they set or recompute state codes and
 * save the lines, and the order is registered with GAPED on load or creation with a linked form
 * and removed again when abandoned or finalized.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using gardenix.gaped.Visual.UserControls;
using brinoria.articulo;
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.docsven.UserControls;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using velnetor;
using DB = brinoria.db.DB;
using gridArtDocVenta = brinoria.docsven.UserControls.gridArtDocVenta;

#endregion

namespace gardenix.gaped.Negocio.Clases
{
    /// <summary>
    /// An instance is attached to a sales order as an add-on. _Duplicar reaches the copy's instance
    /// through _Addons["GAPED"], and _ObtenerLineasValidas reaches it through GAPED._NombreAddOn.
    /// </summary>
    public class ExtPediven_GAPed : _ExtensionDocVentaDocumento
    {
        /// <summary>
        /// Signature of LineaInsertada: subscribers receive this extension as sender and the
        /// extension of the newly inserted line.
        /// </summary>
        public delegate void LineaInsertadaHandler(object sender, _Extension_Lin_PV newlinext);
        /// <summary>
        /// Raised only through _LineaInsertada, which checks for subscribers first, so an empty
        /// invocation list is skipped.
        /// </summary>
        public event LineaInsertadaHandler LineaInsertada;
        // ReSharper disable once InconsistentNaming
        public bool _ConvertirEnVenta;
        public string _Error_Message = "";
        // ReSharper disable once InconsistentNaming
        private string wc_any = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();
        /// <summary>
        /// Set by _Mantegrid_Vinculado when the order form has this grid control. ConfiguraColumnes
        /// dereferences it, so it relies on that hook having found the grid.
        /// </summary>
        private gridArtDocVenta gridArtDocVenta;
        public ExtPediven_GAPed()
        {
            // The mapping is configured here so it is in place before _Load, _New or _AddLinea
            // reach the base class.
            CrearEstructura();
        }

        /// <summary>
        /// Tells the base class how extension rows are stored: one row per order line, keyed by
        /// company, number, letter and line, with _Condicion restricting rows to exercise wc_any.
        /// It also registers the properties and the grid columns that some of them define.
        /// </summary>
        private void CrearEstructura()
        {
            _DataBase = "GAPED";
            _Tabla = "d_pedivees";
            _CampoEmpresa = "Empresa";
            _CampoNumero = "Numero";
            _CampoLetra = "Letra";
            _CampoLinea = "Linia";
            // DB.SQLString turns wc_any into an SQL literal, so the condition reads as Ejercici
            // equals the quoted exercise value.
            _Condicion = "Ejercici = " + DB.SQLString(wc_any);
            _TipoUpdate = TiposUpdate.DeleteInsert;
            // The base class creates line extensions of this type, and every cast to
            // _Extension_Lin_PV in this class depends on it.
            _ExtensionDocsDocumentoLineaType = typeof (_Extension_Lin_PV);
            _AddPropiedad("_Ejercici_d_pedivees", "Ejercici");
            // The key columns are flagged as not updatable; _AddLinea and _InsertLinea copy them
            // from the document line instead.
            _AddPropiedad("_Empresa_d_pedivees", "Empresa")._Updatable = false;
            _AddPropiedad("_Numero_d_pedivees", "Numero")._Updatable = false;
            _AddPropiedad("_Letra_d_pedivees", "Letra")._Updatable = false;
            _AddPropiedad("_Linia_d_pedivees", "Linia")._Updatable = false;
            _AddPropiedad("_Articulo_d_pedivees", "Articulo");
            // Registered with an empty field name. It is the only column defined here with
            // _ReadOnly false, giving an editable logical selection column at grid position 4,
            // just before Estado at position 5.
            _AddPropiedad("_Sel_d_pedivees", "")._ColumnaGrid = new DefColumna
            {
                _Header = "Sel",
                _NoPararEnColumna = true,
                _PosicionColumna = 4,
                _ReadOnly = false,
                _TipoColumna = _TiposColumnaGrid.Lógico,
                _Visible = true,
                _Width = 3
            };

            _AddPropiedad("_Estado_d_pedivees", "Estado")._ColumnaGrid = new DefColumna
            {
                _Header = "Estado",
                _NoPararEnColumna = true,
                _PosicionColumna = 5,
                _ReadOnly = true,
                _TipoColumna = _TiposColumnaGrid.Texto,
                _Visible = true,
                _Width = 3
            };

            // The header reads the GAPED configuration when the structure is built, so changing
            // _CrearAlbaranesPedidosProduccion later does not relabel an existing instance.
            // Position -1 is used both here and for the supplier column.
            _AddPropiedad("_Rel_Num_d_pedivees", "Rel_Num")._ColumnaGrid = new DefColumna
            {
                _Header = GAPED._GAPedConfig._CrearAlbaranesPedidosProduccion ? "Compra/Produc" : "P.Compra",
                _NoPararEnColumna = true,
                _PosicionColumna = -1,
                _ReadOnly = true,
                _TipoColumna = _TiposColumnaGrid.Texto,
                _Visible = true,
                _Width = 10
            };
            // This property and the other properties without a DefColumna get no grid column
            // definition here; they are only mapped to their fields.
            _AddPropiedad("_Ejer_Rel_d_pedivees", "Ejer_Rel");
            _AddPropiedad("_Pdc_Pro_d_pedivees", "Pdc_Pro")._ColumnaGrid = new DefColumna
            {
                _Header = "Proveedor", 
                _NoPararEnColumna = true,
                _PosicionColumna = -1,
                _ReadOnly = true,
                _TipoColumna = _TiposColumnaGrid.Texto,
                _Visible = true,
                _Width = 10
            };
            _AddPropiedad("_Relacion_d_pedivees", "Relacion");
            _AddPropiedad("_Almacen_d_pedivees", "Almacen");
        }
        /// <summary>
        /// The base creates the extension for a new document line. When it returns one, its key
        /// fields are copied from the document line so the d_pedivees row points at the same
        /// company, number, letter and line; a null from the base is passed through unchanged.
        /// </summary>
        public override IExtensionDocsDocumentoLinea _AddLinea(IDocumentLinea toLineaDocumento)
        {
            var linExt = (_Extension_Lin_PV)base._AddLinea(toLineaDocumento);
            if (linExt != null)
            {
                linExt._Empresa_d_pedivees = toLineaDocumento._Empresa;
                linExt._Numero_d_pedivees = toLineaDocumento._Numero;
                linExt._Letra_d_pedivees = toLineaDocumento._Letra;
                linExt._Linia_d_pedivees = toLineaDocumento._Linea;
            }
            return linExt;
        }

        /// <summary>
        /// Same key copying as _AddLinea, for a line inserted at list position tnPosLlista.
        /// </summary>
        public override IExtensionDocsDocumentoLinea _InsertLinea(IDocumentLinea toLineaDocumento, int tnPosLlista)
        {
            var linExt = (_Extension_Lin_PV)base._InsertLinea(toLineaDocumento, tnPosLlista);
            if (linExt != null)
            {
                linExt._Empresa_d_pedivees = toLineaDocumento._Empresa;
                linExt._Numero_d_pedivees = toLineaDocumento._Numero;
                linExt._Letra_d_pedivees = toLineaDocumento._Letra;
                linExt._Linia_d_pedivees = toLineaDocumento._Linea;
            }
            return linExt;
        }
        /// <summary>
        /// Registers the order with GAPED only after a successful load and only for a document
        /// bound to a form. A failed load or a document without a form is never registered here.
        /// </summary>
        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            var lbResult = base._Load(tcEmpresa, tcNumero, tcLetra);
            if (lbResult && _Documento._LinkForm)
            {

                GAPED._AddPedVenta(_Documento);
            }
            return lbResult;
        }

        /// <summary>
        /// Finalizer: removes the order from GAPED when the garbage collector finalizes this
        /// object, at a time the program does not control. _Abandonar_Documento is the path that
        /// removes it as soon as the user leaves.
        /// </summary>
        ~ExtPediven_GAPed()
        {
            GAPED._RemovePedVenta(_Documento);
        }
        /// <summary>
        /// Registration happens before base._New runs, so a form-bound document is registered even
        /// when base._New returns false. _Load, by contrast, registers only on success.
        /// </summary>
        public override bool _New(string tcEmpresa, string tcNumero = "", string tcLetra = "")
        {
            if (_Documento._LinkForm)
            {
                GAPED._AddPedVenta(_Documento);
            }
            return base._New(tcEmpresa, tcNumero, tcLetra);
        }


        /// <summary>
        /// Unregisters only when the base agrees to leave the document; if leaving is refused, the
        /// order stays registered.
        /// </summary>
        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            bool tlSortida = base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);
            if (tlSortida) { GAPED._RemovePedVenta(_Documento); }            
            return tlSortida;
        }
        /// <summary>
        /// Does nothing and returns true unless the whole document is being deleted. In the Before
        /// phase, CancelarTraspassar lists lines linked to purchase or production documents and
        /// asks what to do. Cancelling that dialog returns false and skips base._Delete, so the
        /// order is kept.
        /// </summary>
        public override bool _Delete()
        {
            var result = true;


            if (_Documento._BorrandoDocumento)
            {
                if (_eBeforeAfter == TipoExecute.Before)
                {

                    result = CancelarTraspassar("Borrar", true, "Borrar pedido");
                }
                if (result)
                    result = base._Delete();

            }

            return result;
        }

        /// <summary>
        /// Routes a line field change to the matching handler on the line extension. Fields other
        /// than the four handled ones are ignored after the lookup.
        /// </summary>
        public override void _Camps_Lin_Change(CampsDocVentaLin teCampo, object toLinia, ewCampo toewCampo)
        {
            _Extension_Lin_PV lin = null;

            if (toLinia != null)
            {
                // The dynamic cast makes overload resolution of _Get_Linea_Ext happen at run time
                // on the actual line type.
                lin = _Get_Linea_Ext((dynamic)toLinia);
            }
            if (lin == null)
            {
                // A line with no extension is not tracked by this add-on, so nothing is updated.
                return;
            }
            // _Camp_Change exposes the changing field to the handler for the duration of the call
            // and is set back to null after the switch.
            lin._Camp_Change = toewCampo;
            switch (teCampo)
            {

                case CampsDocVentaLin.Articulo:
                    lin._Articulo_Change(toewCampo);
                    break;
                case CampsDocVentaLin.Servidas:
                    lin._Servidas_Change(toewCampo);
                    break;
                case CampsDocVentaLin.Traspasar_UnidadesPedido:
                    lin._Traspasar_UnidadesPedido_Change(toewCampo);
                    break;
                case CampsDocVentaLin.Unidades:
                    lin._Unidades_Change(toewCampo);
                    break;

            }

            lin._Camp_Change = null;
        }
        /// <summary>
        /// Always allows the order to be transferred; the checks on the target and the lines are
        /// made in _To_Documento.
        /// </summary>
        public override bool _IsTraspasable()
        {
            return true;
        }

        /// <summary>
        /// True when the line is marked for transfer and its state is PP. The non-short-circuit
        /// &amp; evaluates both sides, so _Estado is read even for unmarked lines.
        /// </summary>
        private bool TraspasandoDesdeEstadoPP(_Extension_Lin_PV linea)
        {
            bool result = ((ILineaTraspasable)linea._LineaDocumento)._TraspasarLinea == true & linea._Estado.CodigoEstado == "PP";
            return result;
        }
        /// <summary>
        /// Same test as TraspasandoDesdeEstadoPP, for state PC.
        /// </summary>
        private bool TraspasandoDesdeEstadoPC(_Extension_Lin_PV linea)
        {
            bool result = ((ILineaTraspasable)linea._LineaDocumento)._TraspasarLinea == true & linea._Estado.CodigoEstado == "PC";
            return result;
        }

        /// <summary>
        /// Compares the units marked for transfer with the line's units: 10 of 10 gives true, and 6
        /// of 10 gives false. The as cast yields null for a line that is not an obveVanLinPED, so
        /// the method expects an order line.
        /// </summary>
        private bool TraspasandoLineaCompleta(_Extension_Lin_PV linea)
        {
            var linePed = linea._LineaDocumento as obveVanLinPED;
            bool result = linePed._Traspasar_Unidades.CompareTo(linePed._Unidades) == 0;
            return result;
        }
        /// <summary>
        /// True when the line is marked for transfer and its state code is in toEstados; &amp;&amp;
        /// skips the state lookup for unmarked lines. The comparison is exact, so a code with
        /// trailing blanks does not match.
        /// </summary>
        private bool TraspasandoDesdeEstado(List<string> toEstados,_Extension_Lin_PV linea)
        {
            bool result = ((ILineaTraspasable)linea._LineaDocumento)._TraspasarLinea && toEstados.Contains(linea._Estado.CodigoEstado);
            return result;
        }


        /// <summary>
        /// The Before phase only validates the target and may return false to stop the transfer.
        /// The After phase updates served lines, splits partly served ones, and always returns
        /// true.
        /// </summary>
        public override bool _To_Documento(Dictionary<string, object> toParams, object toDocumentoDestino, bool tbEsNou)
        {
            var result = true;

            if (_eBeforeAfter == TipoExecute.Before)
            {
                    // Transfers to a deposit document are always refused. The reason is written
                    // into toParams under mensajeerror, replacing any earlier text, so the caller
                    // can show it.
                    if (toDocumentoDestino is obveVanDEPOSITO)
                    {
                        var mensajeerror = Environment.NewLine + "No puedes realizar el traspaso hacia depósito porqué tienes activada la gestión avanzada de pedidos";
                        if (toParams.ContainsKey("mensajeerror"))
                            toParams["mensajeerror"] = mensajeerror;
                        else
                            toParams.Add("mensajeerror", mensajeerror);
                        return false;
                    }
                    // For a TPV target, lines in state PC or PE may only be transferred whole; a
                    // single partial line in either state stops the transfer with an error box.
                    if (toDocumentoDestino is obveVanTPV)
                    {
                        // Example: two PC lines marked for transfer, with 10 of 10 and 6 of 10
                        // units. TrueForAll fails on the second line, so the message is shown and
                        // false is returned.
                        var lineaslistaPC = _Lineas.Where(linExt => TraspasandoDesdeEstado(new List<string>{"PC"},(_Extension_Lin_PV) linExt)).ToList();
                        
                        if (lineaslistaPC.Any())
                        {
                            if (!lineaslistaPC.TrueForAll(lineaPC => TraspasandoLineaCompleta((_Extension_Lin_PV)lineaPC)))
                            {
                                FUNCTIONS._MessageBox(
                                   "Has marcado que vas a realizar un traspaso parcial de líneas de pedido que tienen estado PC (Proveedor de compra) pero la gestión avanzada de pedidos no permite esta combinación. " + Environment.NewLine + Environment.NewLine +
                                   "No se puede realizar el traspaso de documentos ", "Gestión avanzada de pedidos", MessageBoxButtons.OK,
                                   MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        var lineaslistaPE = _Lineas.Where(linExt => TraspasandoDesdeEstado(new List<string> { "PE" }, (_Extension_Lin_PV)linExt)).ToList();
                        
                        if (lineaslistaPE.Any())
                        {
                            if (!lineaslistaPE.TrueForAll(lineaPE => TraspasandoLineaCompleta((_Extension_Lin_PV)lineaPE)))
                            {
                                FUNCTIONS._MessageBox(
                                    "Has marcado que vas a realizar un traspaso parcial de líneas de pedido que tienen estado PE (Proveedor de compra impreso) pero la gestión avanzada de pedidos no permite esta combinación. " + Environment.NewLine + Environment.NewLine +
                                    "No se puede realizar el traspaso de documentos ", "Gestión avanzada de pedidos", MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        // Any marked line in PP, PE or PC reaches this confirmation, whose default
                        // button is No; only an explicit Yes lets the transfer continue.
                        var lineaslista = _Lineas.Where(linExt => TraspasandoDesdeEstado(new List<string> { "PP","PE","PC" }, (_Extension_Lin_PV)linExt)).ToList();
                        if (lineaslista.Any())
                        {
                            if (FUNCTIONS._MessageBox(
                                    "Esta a punto de traspasar líneas de documento con un estado diferente a DI(disponible)" +
                                    Environment.NewLine + Environment.NewLine +
                                    "Recuerde que una vez hecho el traspaso entre documentos deberá ejecutar el proceso de actualización de estados de pedidos para revisar que el estado actual de los pedidos pendientes de servir es el correcto." +
                                    Environment.NewLine + Environment.NewLine +
                                    "¿Está seguro de continuar?",
                                    "Gestión avanzada de pedidos", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                                {
                                    return false;
                                }
                        }	
                    }
                    // When the cache is in use, its time is set to 0 before the Before phase
                    // returns true.
                    if (DB._UsamosCache())
                    {
                        brinoria.db.DB._SetTimeCacheTo(0);
                    }

                    return true;
            }

            // After phase: each line with served units is either complete, and gets state SV, or
            // partial, and is collected for splitting below. Lines with nothing served are not
            // touched.
            var lineasParciales = new List<_Extension_Lin_PV>();
            foreach (_Extension_Lin_PV linExt in _Lineas)
            {
                
                obveVanLinPED linPed = (obveVanLinPED)linExt._LineaDocumento;

                if (linPed._Servidas > 0)
                {
                    // Example: 10 units with 4 served leaves 6 pending, so the line is partial; 10
                    // units with 10 served goes straight to SV.
                    if (linPed._Unidades - linPed._Servidas > 0)
                    {
                        lineasParciales.Add(linExt);
                    }
                    else
                    {
                        linExt._Estado_d_pedivees = linExt._Estado._CambiarEstadoA("SV").Codigo;
                    }
                    // Complete and partial lines are both saved here, before the split loop
                    // changes the partial ones.
                    linPed._Save();
                }
            }
            // A trailing line with blank article, description and VAT type is deleted. ultimaLinea
            // is -1 for an order with no lines, and the guard skips that case.
            int ultimaLinea = _Documento._Lineas.Count - 1;
            if (ultimaLinea >= 0
                && string.IsNullOrWhiteSpace(_Documento._Lineas[ultimaLinea]._Articulo)
                && string.IsNullOrWhiteSpace(_Documento._Lineas[ultimaLinea]._Definicion)
                && string.IsNullOrWhiteSpace(_Documento._Lineas[ultimaLinea]._TipoIva))
            {
                _Documento._Lineas[ultimaLinea]._Delete(false);
            }

            // Each partial line is cut down to its served units and marked SV, and the pending
            // remainder is added back by duplication. A 10-unit line with 4 served becomes a
            // 4-unit SV line plus a new 6-unit line.
            foreach (var linExt in lineasParciales)
            {
                
                obveVanLinPED linPed = (obveVanLinPED)linExt._LineaDocumento;
                // Taken before _SetUnidadesLinea changes _Unidades. Afterwards, Unidades minus
                // Servidas would be 0, and the remainder for the duplicate would be lost.
                var unidadesparciales = linPed._Unidades - linPed._Servidas;
                if (unidadesparciales > 0)
                {
                    linExt._LetPreciosLinea();
                    // PRECIOSLINEA is reached through the type, so this flag is shared by all
                    // lines. It stays raised from here until the duplicate has been made.
                    _Extension_Lin_PV.PRECIOSLINEA._PreciosLinea._MantenerPrecios = true;
                    // The state is set to NA first and moved to SV through _CambiarEstadoA only
                    // once units and boxes have been adjusted.
                    linExt._Estado._SetEstadoPorCodigo("NA");

                    // _Traspasando is set on both the document line and its extension while units
                    // and boxes change, and both are cleared together after the duplicate.
                    linPed._Traspasando = linExt._Traspasando = true;
                    if (linPed._oArticulo._Con_Cajas && linPed._Cajas != 0)
                    {
                        // Boxes are recomputed from served units: with Unicaja 2 and 4 units
                        // served, the line gets 2 boxes. This runs only for articles sold in boxes
                        // whose line has a non-zero box count.
                        var cajasservidas = Math.Abs(linPed._Servidas / linPed._oArticulo._Unicaja);
                        
                        linExt._SetCajasLinea(linPed, cajasservidas, false);
                    }
                    linExt._SetUnidadesLinea(linPed,linPed._Servidas, false);
                    linExt._Estado_d_pedivees = linExt._Estado._CambiarEstadoA("SV").Codigo;
                    linPed._Save();
                    // The remainder is added back only when the line extension's
                    // _NoExistePrincipalEscandallo check passes. Otherwise the line keeps only its
                    // served units and no new line is created.
                    if (linExt._NoExistePrincipalEscandallo())
                    {
                        linExt._Duplicar_Linia_Pedido(unidadesparciales,false);
                    }
                    linPed._Traspasando = linExt._Traspasando = false;
                    _Extension_Lin_PV.PRECIOSLINEA._PreciosLinea._MantenerPrecios = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets a document line property by name through reflection, writing only when the new
        /// value differs from the current one. Form refresh is switched off during the write unless
        /// bloquearRefresh is false, and the previous _RefreshForm value is restored afterwards. A
        /// name that matches no property writes nothing to the line.
        /// </summary>
        protected internal void _Set_Documento_Linea_Property_Value(IDocumentLinea linPED, string property, object value, bool bloquearRefresh = true)
        {
            bool refrescarDocumento = _Documento._RefreshForm;
            if (bloquearRefresh) _Documento._RefreshForm = false;
            var property1 = linPED.GetType().GetProperty(property);
            if (property1 != null)
            {
                var oldval = property1.GetValue(linPED, null);
                if (!oldval.Equals(value)) 
                    property1.SetValue(linPED, value, null);
            }
            // A change to _Unidades is also mirrored into the extension's _Unidades_d_pedivees,
            // converted to decimal, even when the line value was already equal.
            if (property == "_Unidades")
            {
                var lin = (_Extension_Lin_PV)_Get_Linea_Ext(linPED); 
                if (lin != null)
                {
                    lin._Unidades_d_pedivees = Convert.ToDecimal(value);
                }
            }
            if (bloquearRefresh) _Documento._RefreshForm = refrescarDocumento;
        }

        /// <summary>
        /// Lets code holding the add-on raise LineaInsertada; with no subscribers the call does
        /// nothing.
        /// </summary>
        protected internal void _LineaInsertada(_Extension_Lin_PV newlinext)
        {
            if (LineaInsertada != null)
                LineaInsertada(this, newlinext);

        }

        /// <summary>
        /// Copies the order into toDestino, which must be an obveVanPED carrying a GAPED add-on of
        /// this type. It then recomputes and saves the state of each copied line and saves the
        /// copy's extension rows.
        /// </summary>
        public override void _Duplicar(object toDestino)
        {
            var destino = (obveVanPED)toDestino;

            base._Duplicar(destino);

            var extPed = (ExtPediven_GAPed)destino._Addons["GAPED"];
            // PuedeUsarOptimizacion decides, from the number of copied lines, whether stock is
            // read from a snapshot. The snapshot date is the calculator's FechaParaStock, or the
            // current time when none is set.
            if (GAPED.PuedeUsarOptimizacion(extPed._Lineas.Count))
            {
                GAPED.CalculadorStocks.UsarSnapshot = true;
                StockSnapshot.SetFechaStocks((GAPED.CalculadorStocks.FechaParaStock == null)
                    ? DateTime.Now
                    : ((DateTime)GAPED.CalculadorStocks.FechaParaStock));
            }
            else
            {
                GAPED.CalculadorStocks.UsarSnapshot = false;
            }
            // Every copied line gets a freshly computed state rather than the source line's state,
            // and its document line is saved.
            for (var i = 0; i < extPed._Lineas.Count; i++)
            {
                var lin = (_Extension_Lin_PV)extPed._Lineas[i];
                lin._Estado_d_pedivees = lin._Estado._Calcular_Estado().Codigo;
                ((obveVanLinPED)lin._LineaDocumento)._Save();
            }
            extPed._Save(true);
            // Snapshot use is switched off and the snapshot reset after saving, so the snapshot
            // set above does not remain active after the copy.
            GAPED.CalculadorStocks.UsarSnapshot = false;
            StockSnapshot.Reset();
        }

        /// <summary>
        /// Shows the given lines in a selection dialog with BORRAR ticked on every row. On OK, it
        /// unlinks each line from its purchase order and deletes the purchase lines left ticked.
        /// Returns false only when the dialog ends without OK; an empty list shows nothing and
        /// returns true.
        /// </summary>
        public bool _DesenlazarLineaPedidoCompra(List<_Extension_Lin_PV> toListLin)
        {
            var lbOk = true;
            DataTable dataTable = PrepararDataTableSeleccionar();

            if (toListLin.Count > 0)
            {
                foreach (var linea in toListLin)
                {
                    DataRow row = dataTable.NewRow();
                    row["EMPRESA"] = linea._LineaDocumento._Empresa;
                    row["LINEA"] = linea._LineaDocumento._Linea;
                    row["ARTICULO"] = linea._LineaDocumento._Articulo;
                    if ((linea._LineaDocumento is obveVanLinPED))
                    {
                        row["DESC_ARTICULO"] = ((obveVanLinPED)linea._LineaDocumento)._oArticulo._Nombre;
                    }
                    row["ESTADO"] = linea._Estado_d_pedivees;
                    row["UNIDADES"] = linea._LineaDocumento._Unidades;
                    row["NUMERO"] = linea._Rel_Num_d_pedivees;
                    row["PROVEEDOR"] = linea._Pdc_Pro_d_pedivees;
                    row["DESC_PROVEEDOR"] = linea._PdcProveedor?._Nombre;
                    row["RELACION"] = linea._Relacion_d_pedivees;
                    row["BORRAR"] = true;
                    row["ICONO"] = "alert";
                    // The action text says pending delivery for state PE and purchase for every
                    // other state.
                    row["MENSAJE"] = string.Format(
                         "Borrar línea del pedido {0} ",
                         linea._Estado_d_pedivees == "PE" ?
                         " pendiente de entrega" : "de compra"
                     );
                    dataTable.Rows.Add(row);
                }

                var seleccionar = new Seleccionar
                {
                    _CampoSeleccion = "Borrar",
                    _DataTable = dataTable,
                    _Titulo = "Desenlazar línea. Líneas con documentos relacionados",
                    _Info =
                        "Se ha detectado que existen líneas del pedido de venta que están relacionadas con otros documentos, debe indicar qué acción realizar sobre estas líneas:",
                    _InmobilizarColumnasHasta = 2
                };
                seleccionar._ShowDialog();
                if (seleccionar.DialogResult == DialogResult.OK)
                {
                    _EliminarRelacionLineaCompra(dataTable);
                }
                else
                {
                    lbOk = false;
                }
            }
            return lbOk;
        }

        /// <summary>
        /// For each dialog row, finds the purchase order through GAPED by company, relation number
        /// and supplier, then the purchase line whose relation matches the row. The link is removed
        /// and the purchase line saved. The line and its extension are deleted, and the purchase
        /// order saved, only when the row was left ticked.
        /// </summary>
        private void _EliminarRelacionLineaCompra(DataTable toDt)
        {
            foreach (DataRow row in toDt.Rows)
            {
                ewDocCompraPEDIDO oDocCompra = null;
                // oDocCompra is filled by reference and used below to save the purchase order
                // after a deletion.
                var linextped = GAPED._GetPedCompraExt(Convert.ToString(row["EMPRESA"]), Convert.ToString(row["NUMERO"]),
                    Convert.ToString(row["PROVEEDOR"]), ref oDocCompra);
                var linextcom = linextped._GetLineaByRelacion(Convert.ToString(row["RELACION"]));
                // Rows whose relation matches no purchase line are skipped without any message.
                if (linextcom == null) continue;

                var lpeddoc = (ewDocCompraLinPEDIDO)linextcom._LineaDocumento;
                if (lpeddoc == null) continue;

                linextcom._DesenlazarLinea();
                ((ewDocCompraLinPEDIDO)linextcom._LineaDocumento)._Save();
                // row["Borrar"] resolves to the BORRAR column because DataColumnCollection falls
                // back to a case-insensitive name match.
                if (Convert.ToBoolean(row["Borrar"]))
                {
                    lpeddoc._Delete(false, false, true);
                    linextcom._Delete(true, false, false);
                    oDocCompra._Save();
                }
            }
        }

        /// <summary>
        /// Checks run only when the order has lines. Changing the warehouse or either date is
        /// refused while any line is linked to another document. A warehouse change on an unlinked
        /// order also asks for confirmation when some line can have its state recalculated.
        /// </summary>
        public override bool _Camps_Cab_Change_Before(CampsDocVentaCab teCampo, ewCampo teValor)
        {
            var result = true;
            if (_Lineas.Count > 0)
            {

                switch (teCampo)
                {
                    case CampsDocVentaCab.Almacen:
                        result = _ValidaLineasRelacionadas();
                        if (!result)
                        {
                            _Mensaje_Error =
                                "El pedido tiene líneas relacionadas con pedidos de compra o albaranes de producción, para modificar los datos de la cabecera del pedido, es necesario previamente deshacer la relación";
                            _Documento._MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                        else
                        {
                            int count = 0;
                            count = _Lineas.Where(loLin => ((_Extension_Lin_PV)loLin)._PuedoCalcularEstado()).Count();
                            if (count > 0)
                            {
                                // Answering No cancels the warehouse change; the recalculation
                                // itself happens in _Camps_Cab_Change_After.
                                if (_Documento._MessageBox("El cambio de almacén actualizará los estados de todas las líneas del pedido. ¿Desea continuar?", MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.No)
                                {
                                    result = false;
                                }
                            }

                        }
                        break;
                    case CampsDocVentaCab.F_SERVICIO:
                    case CampsDocVentaCab.F_VALIDEZ:
                        result = _ValidaLineasRelacionadas();
                        if (!result)
                        {
                            _Mensaje_Error =
                                "El pedido tiene líneas relacionadas con pedidos de compra o albaranes de producción, para modificar los datos de la cabecera del pedido, es necesario previamente deshacer la relación";
                            _Documento._MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }

                        break;


                }
            }
            // &= evaluates the base hook even when a check above has already failed, and combines
            // its result, so either one can veto the change.
            result &= base._Camps_Cab_Change_Before(teCampo, teValor);
            return result;
        }
        /// <summary>
        /// After a warehouse change, the header is saved and every line's state is cleared and
        /// saved. When the new warehouse is not blank, each line left with a blank state is then
        /// recalculated and saved again.
        /// </summary>
        public override void _Camps_Cab_Change_After(CampsDocVentaCab teCampo, ewCampo teValor)
        {
            if (_Lineas.Count > 0)
            {
                if (teCampo == CampsDocVentaCab.Almacen)
                {
                    // Captured before saving. A null _NewVal gives null here, so states are only
                    // cleared and no recalculation runs.
                    var newval = teValor._NewVal?.ToString().Trim();
                    _Documento._Save();
                    foreach (_Extension_Lin_PV linea in _Lineas)
                    {
                        // Clearing every state first means the loop below recalculates every line,
                        // since all of them now have a blank state.
                        linea._Estado_d_pedivees = linea._Estado._CambiarEstadoA("").Codigo;
                        ((obveVanLinPED)linea._LineaDocumento)._Save();
                    }
                    if (!string.IsNullOrEmpty(newval))
                    {
                        for (var j = 0; j < _Lineas.Count; j++)
                        {
                            var lin = (_Extension_Lin_PV)_Lineas[j];
                            if (string.IsNullOrWhiteSpace(lin._Estado_d_pedivees))
                            {
                                lin._Estado_d_pedivees = lin._Estado._Calcular_Estado().Codigo;
                                ((obveVanLinPED)lin._LineaDocumento)._Save();

                            }
                        }
                    }
                }
            }
            base._Camps_Cab_Change_After(teCampo, teValor);
        }

        /// <summary>
        /// Returns false for every option and every list of lines.
        /// </summary>
        public bool _BotonOpcionesClickBefore(btOpcionesPedidoVenta.Opcion opcion, List<IDocumentLinea> lineasseleccionadas)
        {
            return false;
        }

        /// <summary>
        /// Refuses a units change on a line that comes from another document when the lookup found
        /// related rows; in all other cases the change is allowed.
        /// </summary>
        public override bool _ValidacionModificacionUnidades(bool tlOrigenUnidades, decimal tnUnidadesOld, DataTable toResultados, IDocumentLinea toLineaDocumento)
        {
            if (tlOrigenUnidades && toResultados.Rows.Count > 0)
            {
                _Mensaje_Error =
                    "Esta línea proviene de otro documento, no se permite modificarla. Puede añadir una línea nueva o eliminar esta y volver a realizar el traspaso.";
                _Documento._MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// After order lines are related to purchase orders, cleans up formula kit components on
        /// the purchase side. Only principal lines qualify: escandal not blank, not AMP, not
        /// containing LIN, and an article of formula type.
        /// </summary>
        public void _BotonOpcionesClickAfter(btOpcionesPedidoVenta.Opcion opcion, List<IDocumentLinea> lineasseleccionadas)
        {
            if (opcion == btOpcionesPedidoVenta.Opcion.RelacionarPedidoCompra)
            {
                foreach (var linea in lineasseleccionadas.Cast<obveVanLinPED>())
                {
                    if (string.IsNullOrWhiteSpace(linea._Escandal))
                    {
                        continue;
                    }
                    if (EsEscandalloDeDefinicionAmpliada(linea._Escandal))
                        continue;
                    if (linea._Escandal.Contains("LIN"))
                        continue;
                    if (linea._oArticulo._TipoEscandallo != Articulo.TipoEscandallo.Formula)
                    {
                        continue;
                    }
                    ewDocCompraPEDIDO oPedCompra = null;
                    // Finds the purchase line linked to this order line. oPedCompra comes back by
                    // reference and is the order whose lines are scanned and saved below.
                    _Extension_Lin_PC linExtPC = GAPED._GetPedCompraExtLin((_Extension_Lin_PV)_Get_Linea_Ext(linea), ref oPedCompra);
                    if (linExtPC == null) continue;
                    var escandallo = ((ewDocCompraLinPEDIDO)linExtPC._LineaDocumento)._Escandal;
                    if (string.IsNullOrWhiteSpace(escandallo))
                    {
                        continue;
                    }
                    if (escandallo.Contains("LIN"))
                    {
                        continue;
                    }
                    // Components of the purchase principal carry its escandal plus the suffix LIN,
                    // for example E12 and E12LIN. Components without a relation of their own are
                    // collected and deleted.
                    var lineasEscandallo = new List<ewDocCompraLinPEDIDO>();
                    foreach (var ltmp in oPedCompra._Lineas)
                    {
                        if (ltmp._Escandal.Trim() != escandallo.Trim() + "LIN")
                        {
                            continue;
                        }
                        var ltmpExt = (_Extension_Lin_PC)GAPED._GetPedCompraExt(oPedCompra)._Get_Linea_Ext(ltmp);
                        if (ltmpExt == null)
                        {
                            continue;
                        }
                        if (!string.IsNullOrWhiteSpace(ltmpExt._Relacion_d_pedicoes))
                        {
                            continue;
                        }
                        lineasEscandallo.Add(ltmp);
                    }
                    // Deletion runs only after collection, so oPedCompra._Lineas is not modified
                    // while it is being enumerated.
                    foreach (var lineaEscandallo in lineasEscandallo)
                    {
                        lineaEscandallo._Delete(true, false, false);//Eliminar las líneas del escandallo que no estén vinculadas
                    }
                    oPedCompra._Save();
                }
            }
            // The stock bar is refreshed for every option, not just RelacionarPedidoCompra.
            _RefrescarBarraStock();

        }

        /// <summary>
        /// Finds the ctStocksLinea control on the order form by name and refreshes it. Nothing
        /// happens when there is no form or no such control.
        /// </summary>
        public void _RefrescarBarraStock()
        {
            if (((obveVanPED)_Documento)._FormDocumento != null)
            {
                var barraStock = (ctStocksLinea)((obveVanPED)_Documento)._FormDocumento._FindControl("ctStocksLinea");
                barraStock?._Refresh();
            }
        }
        /// <summary>
        /// True when no line has a relation, which is the condition for allowing header changes.
        /// </summary>
        private bool _ValidaLineasRelacionadas()
        {
            return Convert.ToInt32(_Lineas.Where(loLin => !string.IsNullOrEmpty(((_Extension_Lin_PV)loLin)._Relacion_d_pedivees.Trim())).Count()) == 0;
        }

        /// <summary>
        /// Marking calls CancelarTraspassar with true in the Before phase, so linked lines go
        /// through the dialog. Unmarking calls it with false in the After phase, where no dialog is
        /// shown and _Cancelar_Linea(false) runs on each line not in SV or FA. That After call
        /// assigns its result, replacing the value combined with base._MarcaTraspasar.
        /// </summary>
        public override bool _MarcaTraspasar(bool tlTraspaso)
        {

            var result = true;
            if (_eBeforeAfter == TipoExecute.Before && tlTraspaso)
            {
                result = CancelarTraspassar("Traspasar", tlTraspaso, "Marcar como traspasado");
            }
            result &= base._MarcaTraspasar(tlTraspaso);
            if (_eBeforeAfter == TipoExecute.After && !tlTraspaso)
            {
                result = CancelarTraspassar("Traspasar", tlTraspaso, "Marcar como traspasado");
            }
            return result;
        }
        /// <summary>
        /// Recalculates the state of the given lines that pass _ObtenerLineasValidas with a blank
        /// state, PP, or DI without a relation. GAPED.ComprobandoEstados is raised for the
        /// duration, and lines that fail are left unchanged.
        /// </summary>
        private void _ComprobarEstadoLinea(List<IDocumentLinea> loListLineas)
        {
            var result = new List<gardenix.gaped.Visual.UserControls.Resultado>();
            if (loListLineas.Count > 0)
            {
                GAPED.ComprobandoEstados = true;
                // Example: three lines produce the plural wording, and one line the singular.
                var error = string.Format(
                    "Sólo es posible comprobar el estado de la{0} línea{0} si su estado es PP (pedir a proveedor), DI (disponible) o sin estado ",
                    loListLineas.Count > 1 ? "s" : "");
                var estados = new List<Condicion>();
                estados.Add(new Condicion(""));//Sin estado
                estados.Add(new Condicion("PP"));
                estados.Add(new Condicion("DI", Condicion.TipoRelacion.SinRelacionar));
                result = _ObtenerLineasValidas(loListLineas, estados, error);

                var resultCumplen = result.Where(r => r._Result).ToList();//Líneas válidas que pasen la validación de estado
                if (resultCumplen.Any())
                {
                    _Extension_Lin_PV._RecalcularEstado(resultCumplen.Select(r => r._LineaExt).ToList());
                }
                GAPED.ComprobandoEstados = false;
            }
        }
        /// <summary>
        /// Builds one Resultado per line. A line whose state cannot be recalculated fails with the
        /// message from _PuedoCalcularEstado. Otherwise its trimmed state is matched against the
        /// conditions, and the first match decides by its relation type whether the line passes.
        /// </summary>
        private List<Resultado> _ObtenerLineasValidas(List<IDocumentLinea> toListLineas, List<Condicion> toListEstados, string tcError)
        {
            var loResult = new List<Resultado>();
            if (toListLineas.Count > 0)
            {
                foreach (var linea in toListLineas)
                {
                    var loLin = _Documento._Addons[GAPED._NombreAddOn]._Get_Linea_Ext(linea);
                    _Extension_Lin_PV loLinExt = (_Extension_Lin_PV)loLin;
                    string mensajeok = "";
                    string mensajeerror = "";
                    if (loLinExt._PuedoCalcularEstado(ref mensajeok))
                    {
                        // Only the first matching condition is used, so listing the same state
                        // twice keeps the first relation rule.
                        var valido = (from loCond in toListEstados where (loCond._Estado == loLinExt._Estado_d_pedivees.Trim()) select loCond).ToList();

                        if (valido.Count > 0)
                        {
                            
                            var condicion = valido.First();
                            if(condicion._TipoRelacion==Condicion.TipoRelacion.Indiferente 
                                || (condicion._TipoRelacion == Condicion.TipoRelacion.Relacionado && !string.IsNullOrEmpty(loLinExt._Relacion_d_pedivees.Trim()))
                                || (condicion._TipoRelacion == Condicion.TipoRelacion.SinRelacionar && string.IsNullOrEmpty(loLinExt._Relacion_d_pedivees.Trim()))) //Tiene estado válido y relación válida
                            {
                                loResult.Add(new Resultado(true, "", loLinExt, linea));//Dejar pasar
                            }
                            else //Tiene el estado válido, pero no tiene la relación 
                            {
                                if (condicion._TipoRelacion == Condicion.TipoRelacion.Relacionado &&
                                    !string.IsNullOrEmpty(loLinExt._Relacion_d_pedivees.Trim()))
                                {
                                    mensajeerror = "La línea no está relacionada con ningún pedido de compra";
                                }
                                else
                                {
                                    // Example: a DI line with a relation fails the SinRelacionar
                                    // rule and gets this message.
                                    mensajeerror = "La línea está relacionada con un pedido de compra";
                                }
                                loResult.Add(new Resultado(false, mensajeerror, loLinExt, linea));
                            }

                        }
                        else//No cumple el estado (no cumple ningún estado)
                        {
                            // No condition has the line's state, so the caller's tcError text is
                            // recorded for it.
                            loResult.Add(new Resultado(false, tcError, loLinExt, linea));
                        }
                    }
                    else
                    {//No se puede cambiar el estado
                        mensajeerror = mensajeok;
                        loResult.Add(new Resultado(false, mensajeerror, loLinExt, linea));
                    }
                }
            }
            return loResult;
        }
        /// <summary>
        /// In the Before phase, CancelarTraspassar runs for both cancelling and uncancelling, but
        /// only cancelling can show the dialog for linked lines. Its result is combined with the
        /// base hook, which runs either way.
        /// </summary>
        public override bool _MarcaCancelar(bool tlCancelar)
        {
            var result = true;
            if (_eBeforeAfter == TipoExecute.Before)
            {
                result = CancelarTraspassar("Cancelar", tlCancelar, "Cancelar pedido");
            }

            result &= base._MarcaCancelar(tlCancelar);
            return result;
        }
        /// <summary>
        /// Returns the first line whose relation equals relacion exactly, without trimming, or null
        /// when none does.
        /// </summary>
        public _Extension_Lin_PV _GetLineaByRelacion(string relacion)
        {
            return
               _Lineas.Where(linia => ((_Extension_Lin_PV)linia)._Relacion_d_pedivees == relacion). //Esto devuelve una IEnumerable
                Select(linia => (_Extension_Lin_PV)linia). //Cast a IEnumerable<_Extension_Lin_PV>
                FirstOrDefault();//Toma la primera
        }

        /// <summary>
        /// Looks first at the line number stored in the extension and falls back to the document
        /// line's own number when no extension number matches.
        /// </summary>
        public _Extension_Lin_PV _GetLineaByLinea(int linea)
        {
            var linext = _Lineas.Where(linia =>
                ((_Extension_Lin_PV)linia)._Linia_d_pedivees == linea).Select(linia => (_Extension_Lin_PV)linia).FirstOrDefault();
            if (linext == null)
            {
                linext = _Lineas.Where(linia =>
                ((_Extension_Lin_PV)linia)._LineaDocumento._Linea == linea).Select(linia => (_Extension_Lin_PV)linia).FirstOrDefault();
            }
            return linext;
        }

        /// <summary>
        /// Returns the first line in lineas, other than excluirlinea, whose trimmed state equals
        /// the trimmed estado, or null. The exclusion compares references, so a null excluirlinea
        /// excludes nothing.
        /// </summary>
        public _Extension_Lin_PV _GetLineaByEstado(string estado, List<_Extension_Lin_PV> lineas, _Extension_Lin_PV excluirlinea)
        {
            _Extension_Lin_PV loLinExt = null;
            foreach (_Extension_Lin_PV item in lineas)
            {
                if ((item != excluirlinea) && (item._Estado_d_pedivees.Trim() == estado.Trim()))
                {
                    loLinExt = item;
                    break;
                }

            }
            return loLinExt;
        }

        /// <summary>
        /// Maps document lines to their extensions in the same order, defaulting to all lines of
        /// the order. If _Get_Linea_Ext gives null for a line, null is added in its place.
        /// </summary>
        public List<_Extension_Lin_PV> _GetLineasExtFromLineasDocumento(IEnumerable<obveVanLinPED> lineasdocumento = null)
        {
            var lineasext = new List<_Extension_Lin_PV>();
            if (lineasdocumento == null)
            {
                lineasdocumento = _Documento._Lineas;
            }
            foreach (var lineadoc in lineasdocumento)
            {
                lineasext.Add((_Extension_Lin_PV)_Get_Linea_Ext(lineadoc));
            }
            return lineasext;
        }
        /// <summary>
        /// Finds an existing order line that can take more units: same escandal, article, size and
        /// colour, all compared trimmed, excluding excluirlinea. States are tried in the order
        /// given, by default DI, PP, PC and blank, so a DI line wins over a PP line even when the
        /// PP line comes first in the order. Returns null when nothing matches.
        /// </summary>
        public obveVanLinPED _AprovecharLinea(string articulo, string talla, string color, string escandal, obveVanLinPED excluirlinea, List<string> estados = null)
        {
            obveVanLinPED result = null;
            _Extension_Lin_PV linext = null;
            _Extension_Lin_PV unidadext = null;
            if (excluirlinea != null)
            {
                unidadext = (_Extension_Lin_PV)this._Get_Linea_Ext(excluirlinea);
            }
            if (estados == null)
            {
                estados = new List<string>();
                estados.Add("DI");//Priorizar unidades disponibles
                estados.Add("PP");
                estados.Add("PC");
                estados.Add("");//Sin estado
            }
            // Deferred query, evaluated once by Any and again when the extensions are built. The
            // cast requires _Documento._Lineas to be a BindingList of order lines.
            IEnumerable<obveVanLinPED> lineasaprovechar =
                                            ((BindingList<obveVanLinPED>)_Documento._Lineas)
                                            .Where(lin => lin._Escandal.Trim() == escandal.Trim()
                                                && lin._Articulo.Trim() == articulo.Trim()
                                                && lin._Talla.Trim() == talla.Trim()
                                                && lin._Color.Trim() == color.Trim());

            if (lineasaprovechar.Any())
            {
                var lineasExt = _GetLineasExtFromLineasDocumento(lineasaprovechar);
                foreach (var estado in estados)
                {
                    linext = _GetLineaByEstado(estado, lineasExt, unidadext);
                    if (linext != null)
                    {
                        result = (obveVanLinPED)linext._LineaDocumento;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Only escandal is trimmed on both sides; the article is trimmed on the line only, so
        /// articulo must be passed without surrounding blanks to match.
        /// </summary>
        public bool _ExisteComponenteEscandallo(string articulo, string escandal)
        {
            return ((BindingList<obveVanLinPED>)_Documento._Lineas).Where(lin => lin._Escandal.Trim() == escandal.Trim() && lin._Articulo.Trim() == articulo).Any();
        }
        /// <summary>
        /// Returns the lines whose trimmed escandal equals the given one, in list order, taken from
        /// lineasdocumento or by default from all order lines.
        /// </summary>
        public List<obveVanLinPED> _GetComponentesEscandallo(string escandal, IEnumerable<obveVanLinPED> lineasdocumento = null)
        {
            List<obveVanLinPED> listalineas = new List<obveVanLinPED>();
            if (lineasdocumento == null)
            {
                lineasdocumento = _Documento._Lineas;
            }
            foreach (obveVanLinPED linea in lineasdocumento)
            {
                if (linea._Escandal.Trim() == escandal.Trim())
                {
                    listalineas.Add(linea);
                }
            }

            return listalineas;
        }

        /// <summary>
        /// Handles linked lines when an order or line is deleted, cancelled or transferred. With
        /// valor true, lines not in DI, SV or FA that have a relation number are listed for the
        /// user to tick, and DI lines with a relation number are preset to keep their purchase
        /// line. Cancelling the dialog returns false and changes nothing. Otherwise, for lines not
        /// in SV or FA, Borrar removes the purchase line or only the link, and the other actions
        /// call _Cancelar_Linea(valor).
        /// </summary>
        private bool CancelarTraspassar(string cancelar_traspasar, bool valor, string tcTitulo, List<IExtensionDocsDocumentoLinea> listalineas = null)
        {
            var lbResult = true;
            if (listalineas == null)
            {
                // Without an explicit list, every line of the order is processed.
                listalineas = _Lineas;
            }
            if (valor)
            {
                DataTable dataTable = PrepararDataTableSeleccionar();


                foreach (_Extension_Lin_PV linext in listalineas)
                {
                    // Lines in DI never get a dialog row.
                    if (linext._Estado_d_pedivees != "DI")
                    {
                        if (linext._Estado_d_pedivees != "SV" && linext._Estado_d_pedivees != "FA")
                        {
                            if (!string.IsNullOrWhiteSpace(linext._Rel_Num_d_pedivees))
                            {
                                DataRow row = dataTable.NewRow();
                                row["EMPRESA"] = linext._LineaDocumento._Empresa;
                                row["LINEA"] = linext._LineaDocumento._Linea;
                                row["ARTICULO"] = linext._LineaDocumento._Articulo;
                                if ((linext._LineaDocumento is obveVanLinPED))
                                {
                                    row["DESC_ARTICULO"] = ((obveVanLinPED)linext._LineaDocumento)._oArticulo._Nombre;
                                }
                                row["ESTADO"] = linext._Estado_d_pedivees;
                                row["UNIDADES"] = linext._LineaDocumento._Unidades;
                                row["NUMERO"] = linext._Rel_Num_d_pedivees;
                                row["PROVEEDOR"] = linext._Pdc_Pro_d_pedivees;
                                row["DESC_PROVEEDOR"] = linext._PdcProveedor?._Nombre;
                                // Each row starts ticked, so pressing OK without changes deletes
                                // every listed purchase line.
                                row["BORRAR"] = true;
                                row["ICONO"] = "alert";
                                string mensaje = "";
                                // Only PC, PR and PE have a specific text; any other state leaves
                                // the action suffix blank.
                                switch (linext._Estado_d_pedivees)
                                {
                                    case "PC":
                                        mensaje = "de compra relacionado";
                                        break;
                                    case "PR":
                                        mensaje = "de producción relacionada";
                                        break;
                                    case "PE":
                                        mensaje = "de compra impreso relacionado";
                                        break;

                                }
                                row["MENSAJE"] =
                                    string.Format(
                                        "Borrar línea del pedido {0} ", mensaje);
                                dataTable.Rows.Add(row);
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(linext._Rel_Num_d_pedivees))
                        {
                            linext._RealizarAccion = false;
                        }
                    }
                }
                // The dialog opens only when at least one row was listed. Otherwise lbResult stays
                // true and the action loop below runs directly.
                if (dataTable.Rows.Count > 0)
                {
                    var seleccionar = new Seleccionar
                    {
                        _CampoSeleccion = "Borrar",
                        _DataTable = dataTable,
                        _Titulo =
                            string.Format("{0}. Líneas con documentos relacionados", tcTitulo),
                        _Info =
                            "Se ha detectado que existen líneas del pedido de venta que están relacionadas con otros documentos, debe indicar qué acción realizar sobre estas líneas:",
                        _InmobilizarColumnasHasta = 2
                    };
                    seleccionar._ShowDialog();
                    if (seleccionar.DialogResult == DialogResult.OK)
                    {
                        foreach (DataRow row in dataTable.Rows)
                        {
                            foreach (_Extension_Lin_PV linext in listalineas)
                            {
                                // Rows are matched back to lines by line number. row["Linea"]
                                // finds the LINEA column through the case-insensitive lookup, and
                                // its string value is parsed with Convert.ToInt32.
                                if (linext._LineaDocumento._Linea == Convert.ToInt32(row["Linea"]))
                                {

                                    linext._RealizarAccion = Convert.ToBoolean(row["Borrar"]);
                                    break;
                                }

                            }

                        }
                    }
                    else
                    {
                        lbResult = false;
                    }
                }
            }
            if (lbResult)
            {
                for (var i = 0; i < listalineas.Count; i++)
                {
                    var lin = (_Extension_Lin_PV)listalineas[i];
                    if (lin._Estado_d_pedivees != "SV" && lin._Estado_d_pedivees != "FA")
                    {
                        if (cancelar_traspasar == "Borrar")
                        {
                            // For Borrar, a line with no recorded choice (_RealizarAccion null) is
                            // skipped. A ticked line not in DI loses its purchase line, while an
                            // unticked line or a DI line keeps the purchase line and loses only
                            // the link. Example: a PC line left ticked calls
                            // _BorrarLinea_PedidoDeCompra, and a DI line preset to false calls
                            // _BorrarEnlace_PedidoDeCompra.
                            if (lin._RealizarAccion != null)
                            {
                                if (lin._RealizarAccion == true && lin._Estado_d_pedivees != "DI")
                                {
                                    lin._BorrarLinea_PedidoDeCompra();
                                }
                                else
                                {
                                    lin._BorrarEnlace_PedidoDeCompra(null);
                                }
                            }
                        }
                        else
                        {
                            lin._Cancelar_Linea(valor);
                        }

                    }
                    // The choice is reset on every line, including SV and FA lines, so it does not
                    // carry over into the next call.
                    lin._RealizarAccion = null;
                }
            }
            return lbResult;
        }

        /// <summary>
        /// Deleting a single line in the Before phase, outside a whole-order delete, runs
        /// CancelarTraspassar on that line alone when it has a relation. Cancelling the dialog
        /// stops base._Delete_Linea; whole-order deletes go through _Delete instead.
        /// </summary>
        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
        {

            var result = true;
            if (_eBeforeAfter == TipoExecute.Before && !_Documento._BorrandoDocumento)
            {
                
                var linext = (_Extension_Lin_PV) _Get_Linea_Ext(toLineaDocumento);
                if ((linext != null) && !string.IsNullOrWhiteSpace(linext._Relacion_d_pedivees))
                {

                    List<IExtensionDocsDocumentoLinea> listalineas = new List<IExtensionDocsDocumentoLinea>();
                    listalineas.Add(linext);
                    result = CancelarTraspassar("Borrar", true, "Borrar línea", listalineas);
                }
            }
            if (result)
            {
                result = base._Delete_Linea(toLineaDocumento);
            }
            return result;

        }
        /// <summary>
        /// Builds the table used by both selection dialogs. Caption sets the header text, and
        /// LINEA, EMPRESA, RELACION and LETRA are flagged NoVisible. Every column except BORRAR,
        /// LINEA and EMPRESA is set read-only, so BORRAR is the only writable column not flagged
        /// NoVisible.
        /// </summary>
        private DataTable PrepararDataTableSeleccionar()
        {
            DataTable dataTable = new DataTable
            {
                Columns =
                {
                        {"ICONO", typeof (string)},
                        {"BORRAR", typeof (bool)},
                        {"MENSAJE", typeof (string)},
                        {"ARTICULO", typeof (string)},
                        {"DESC_ARTICULO", typeof (string)},
                        {"ESTADO", typeof (string)},
                        {"UNIDADES", typeof (decimal)},
                        {"NUMERO", typeof (string)},
                        {"LETRA", typeof (string)},
                        {"PROVEEDOR", typeof (string)},
                        {"DESC_PROVEEDOR", typeof (string)},
                        {"RELACION", typeof (string)},
                        {"LINEA", typeof (string)},
                        {"EMPRESA", typeof (string)}

                }
            };


            dataTable.Columns["ICONO"].Caption = "";
            dataTable.Columns["BORRAR"].Caption = "Sí";
            dataTable.Columns["MENSAJE"].Caption = "Acción relacionada";
            dataTable.Columns["ARTICULO"].Caption = "Artículo";
            dataTable.Columns["DESC_ARTICULO"].Caption = "Descripción";
            dataTable.Columns["ESTADO"].Caption = "Estado";
            dataTable.Columns["UNIDADES"].Caption = "Unidades";
            dataTable.Columns["EMPRESA"].Caption = "Empresa";
            dataTable.Columns["NUMERO"].Caption = "P.Compra";
            dataTable.Columns["LETRA"].Caption = "Letra";
            dataTable.Columns["RELACION"].Caption = "Relacion";
            dataTable.Columns["LINEA"].Caption = "Línea";
            dataTable.Columns["PROVEEDOR"].Caption = "Proveedor";
            dataTable.Columns["DESC_PROVEEDOR"].Caption = "Descripción";
            dataTable.Columns["ICONO"].ExtendedProperties.Add("IconoNombre", "");
            dataTable.Columns["LINEA"].ExtendedProperties.Add("NoVisible", true);
            dataTable.Columns["EMPRESA"].ExtendedProperties.Add("NoVisible", true);
            dataTable.Columns["RELACION"].ExtendedProperties.Add("NoVisible", true);
            dataTable.Columns["LETRA"].ExtendedProperties.Add("NoVisible", true);
            dataTable.Columns["ARTICULO"].ReadOnly = true;
            dataTable.Columns["DESC_ARTICULO"].ReadOnly = true;
            dataTable.Columns["DESC_PROVEEDOR"].ReadOnly = true;
            dataTable.Columns["PROVEEDOR"].ReadOnly = true;
            dataTable.Columns["MENSAJE"].ReadOnly = true;
            dataTable.Columns["ESTADO"].ReadOnly = true;
            dataTable.Columns["UNIDADES"].ReadOnly = true;
            dataTable.Columns["NUMERO"].ReadOnly = true;
            dataTable.Columns["LETRA"].ReadOnly = true;
            dataTable.Columns["ICONO"].ReadOnly = true;
            dataTable.Columns["RELACION"].ReadOnly = true;
            dataTable.Columns["LETRA"].ReadOnly = true;
            return dataTable;
        }
        /// <summary>
        /// After the base binds the grid, finds the gridArtDocVenta control on the order form,
        /// keeps it in the field, and subscribes _Grid_CellBeginEdit to the start of cell editing.
        /// </summary>
        public override void _Mantegrid_Vinculado()
        {
            base._Mantegrid_Vinculado();

            if (((obveVanPED)_Documento)._FormDocumento != null)
            {
                gridArtDocVenta = (gridArtDocVenta)((obveVanPED)_Documento)._FormDocumento._FindControl("gridArtDocVenta");
                if (gridArtDocVenta != null)
                {
                    gridArtDocVenta._Grid.CellBeginEdit += _Grid_CellBeginEdit;
                }
            }
        }

        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
        }




        /// <summary>
        /// Makes the Unidades column read-only for the current row when that row is a kit component
        /// whose principal line exists. It returns early when no row is current or while a saved
        /// document is loading. It uses the grid row index as the index into _Documento._Lineas, so
        /// grid rows must follow the order's line order.
        /// </summary>
        private void ConfiguraColumnes()
        {
            if (gridArtDocVenta._Grid.CurrentRow == null)
            {
                return;
            }

            if (_Documento._CarregantDocGuardat)
            {
                return;
            }



            obveVanLinPED linPed = _Documento._Lineas[gridArtDocVenta._Grid.CurrentRow.Index];
            if (!_NoExistePrincipalEscandallo(linPed))
            {
                gridArtDocVenta._Grid.Columns[gridArtDocVenta.NomColsArtDocVenta.Unidades.ToString()].ReadOnly = true;
            }
        }

        /// <summary>
        /// Case-insensitive test for AMP at the start or end of the escandal; for example, amp12
        /// and 12AMP both count.
        /// </summary>
        private bool EsEscandalloDeDefinicionAmpliada(string tcEscandal)
        {
            return (tcEscandal.ToUpper().EndsWith("AMP") || tcEscandal.ToUpper().StartsWith("AMP"));
        }

        /// <summary>
        /// True when the line's quantity may change on its own: blank escandal, an AMP escandal, or
        /// an escandal without LIN. For a LIN component, it drops the last three characters and
        /// returns false when a line with the resulting principal escandal exists; for example,
        /// E12LIN looks for E12.
        /// </summary>
        public bool _NoExistePrincipalEscandallo(obveVanLinPED liniaPed)
        {
            Boolean lbNoExistePrincipal = true;
            if (!string.IsNullOrWhiteSpace(liniaPed._Escandal))
            {
                var escandal = liniaPed._Escandal.Trim();
                if (EsEscandalloDeDefinicionAmpliada(escandal))
                {
                    return true;//Los de definicion ampliada (contienen AMP) siempre se pueden cambiar
                }

                //Los componentes de kits&Simples contienen LIN, el valor sin esas 3 iniciales será el del componente principal 
                if (escandal.Contains("LIN"))
                {
                    escandal = escandal.Substring(0, escandal.Length - 3);
                    
                    //En caso de existir el componente principal, no se podrá modificar la cantidad

                    var linext = ((obveVanPED)_Documento)._Lineas.Where(lin => lin._Escandal.Trim() == escandal).FirstOrDefault();
                    if (linext != null)
                        lbNoExistePrincipal = false;
                }
                else
                {
                    //Las líneas cuyo escandallo no contiene LIN siempre se deben poder editar
                    lbNoExistePrincipal = true;
                }
            }

            return lbNoExistePrincipal;
        }
    }
}
