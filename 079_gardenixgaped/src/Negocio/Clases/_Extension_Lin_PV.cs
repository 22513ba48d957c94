/*
 * Extends each sales order line with its own state handling, links to purchase order lines, kit
 * (escandallo) component handling and price preservation. Field change events such as
 * _Articulo_Change and _Unidades_Change copy the new value into the mirrored D_PEDIVE properties,
 * ask the GestorDeEstados in _Estado for a new state, and store its code back in
 * _Estado_d_pedivees. A kit's component lines are found by the principal line's _Escandal code
 * with "LIN" appended, and are resynchronised when units change, when a line is duplicated and
 * when the kit is inserted. Prices survive unit changes through PRECIOSLINEA. _LetPreciosLinea
 * captures a snapshot while _MantenerPrecios is false. _SetPreciosLinea writes it back once a
 * caller has set the flag to true. The snapshot is per line when _PreciosLinea is set, otherwise a
 * single static one shared by all lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using gardenix.gaped.Negocio.Estados;
using gardenix.gaped.Negocio.Interficies;
using brinoria.articulo;
using brinoria.db;
using brinoria.docscompra;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;

namespace gardenix.gaped.Negocio.Clases
{
    /// <summary>
    /// Sales order line extension: its properties mirror the D_PEDIVE columns, and its overrides
    /// hook into the base document line's save, delete, validation and kit insertion phases.
    /// </summary>
    public class _Extension_Lin_PV : _ExtensionDocVentaDocumentoLinea
    {
        /// <summary>
        /// Backing fields for the line number, selection flag and units properties further down;
        /// _oProv caches the Proveedor built by _PdcProveedor.
        /// </summary>
        private int linia;
        private bool sel;
        private decimal unidades;
        private Proveedor _oProv;

        /// <summary>
        /// State manager for this line, created in the constructor with a back reference, so that
        /// every state calculation can read this extension's fields.
        /// </summary>
        public GestorDeEstados _Estado;
        public bool? _RealizarAccion;
        public bool _ConvertirEnVenta;
        public bool _BorrandoLineaPrincipalEscandallo;
        public ewCampo _Camp_Change;
        /// <summary>
        /// While true, _Unidades_Change skips the state calculation for lines whose kit principal
        /// exists, and _Insertar_Articulos_Escandallo returns false in its Before phase.
        /// </summary>
        public bool _Traspasando;
        /// <summary>
        /// Set by the kit and offer insertion hooks when the line has no _Escandal code;
        /// _Unidades_Change consumes it once to run GestionarEscandallo and then clears it.
        /// </summary>
        private bool NuevaLineaEscandallo;
        /// <summary>
        /// Returned by _GestionarServidas and _ActualizarMarcaDocumentoTraspasado; the static
        /// _RecalcularEstado turns it off for the whole batch and back on afterwards.
        /// </summary>
        public bool _GetGestionarServidas { get; set; } = true;
        /// <summary>
        /// Per-line price snapshot; when null, the price helpers fall back to the static
        /// PRECIOSLINEA._PreciosLinea shared by all lines.
        /// </summary>
        public PRECIOSLINEA.PreciosLinea _PreciosLinea;

        public _Extension_Lin_PV()
        {
            // Links the state manager to this line before any property setter can reach _Estado.
            _Estado = new GestorDeEstados() { _Linia = this };
        }

        //Almacenar la variable de Ejercici actual de la tabla D_PEDIVE, sin almacenar en un evento concreto
        //En el Post clone queda todo en blanco excepto este campo
        private string ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
        /// <summary>
        /// Starts with the global "wc_any" value read when the object is created, unlike the other
        /// key fields, which start empty; every setter goes through the base _SetValue with the
        /// property name.
        /// </summary>
        public string _Ejercici_d_pedivees
        {
            get => ejercicio;
            set { _SetValue(ref ejercicio, value, nameof(_Ejercici_d_pedivees)); }
        }

        private string empresa = "";
        public string _Empresa_d_pedivees
        {
            get => empresa;
            set { _SetValue(ref empresa, value, nameof(_Empresa_d_pedivees)); }
        }

        private string numero = "";
        public string _Numero_d_pedivees
        {
            get => numero;
            set { _SetValue(ref numero, value, nameof(_Numero_d_pedivees)); }
        }

        private string letra = "";
        public string _Letra_d_pedivees
        {
            get => letra;
            set { _SetValue(ref letra, value, nameof(_Letra_d_pedivees)); }
        }

        public int _Linia_d_pedivees
        {
            get => linia;
            set { _SetValue(ref linia, value, nameof(_Linia_d_pedivees)); }
        }

        /// <summary>
        /// The new value is only stored while the line's state code is "PP"; in any other state sel
        /// keeps whatever it held before.
        /// </summary>
        public bool _Sel_d_pedivees
        {
            get => sel;
            set
            {
                if (_Estado_d_pedivees == "PP")
                    _SetValue(ref sel, value, nameof(_Sel_d_pedivees));
                else
                    value = false;
            }
        }

        private string articulo = "";
        public string _Articulo_d_pedivees
        {
            get => articulo;
            set { _SetValue(ref articulo, value, nameof(_Articulo_d_pedivees)); }
        }

        /// <summary>
        /// Unlike the other properties, this setter writes the field directly and does not go
        /// through _SetValue.
        /// </summary>
        public decimal _Unidades_d_pedivees
        {
            get => unidades;
            set => unidades = value;
        }

        private string estado = "";
        /// <summary>
        /// While the parent document is loading, the stored code is pushed into the state manager.
        /// Outside loading, callers get the code from _Estado first, so the manager is already in
        /// that state.
        /// </summary>
        public string _Estado_d_pedivees
        {
            get => estado;
            set
            {
                _SetValue(ref estado, value, nameof(_Estado_d_pedivees));

                if (_Parent._bIsLoading)
                    _Estado._SetEstadoPorCodigo(value);
            }
        }

        private string rel_num = "";
        public string _Rel_Num_d_pedivees
        {
            get => rel_num;
            set { _SetValue(ref rel_num, value, nameof(_Rel_Num_d_pedivees)); }
        }

        private string ejer_rel = "";
        public string _Ejer_Rel_d_pedivees
        {
            get => ejer_rel;
            set { _SetValue(ref ejer_rel, value, nameof(_Ejer_Rel_d_pedivees)); }
        }

        private string pdc_pro = "";
        public string _Pdc_Pro_d_pedivees
        {
            get => pdc_pro;
            set { _SetValue(ref pdc_pro, value, nameof(_Pdc_Pro_d_pedivees)); }
        }
        /// <summary>
        /// Rebuilds the Proveedor only when the code is set and differs from the cached one. When
        /// the code is empty it returns whatever was cached before, or null if nothing was.
        /// </summary>
        public Proveedor _PdcProveedor //si tenemos problemas, necesitamos el proveedor del último enlace
        {
            get
            {
                // refrescamos el objeto proveedor (el filtro sale por el pedido del que provenía cuando traspasas el albarán
                if (!string.IsNullOrEmpty(_Pdc_Pro_d_pedivees) && (_oProv == null || _oProv._Codigo != _Pdc_Pro_d_pedivees))
                    _oProv = new Proveedor(_Pdc_Pro_d_pedivees);
                return _oProv;
            }
        }
        private string relacion = "";
        public string _Relacion_d_pedivees
        {
            get => relacion;
            set { _SetValue(ref relacion, value, nameof(_Relacion_d_pedivees)); }
        }

        private string almacen = "";
        public string _Almacen_d_pedivees
        {
            get => almacen;
            set { _SetValue(ref almacen, value, nameof(_Almacen_d_pedivees)); }
        }

        /// <summary>
        /// lastEscandallId and lastEscandallResult remember the answer to the kit prompt for one
        /// _Escandal code, so the same kit is not asked about twice in a row.
        /// </summary>
        private string lastEscandallId = string.Empty;
        private DialogResult lastEscandallResult;
        /// <summary>
        /// Yes while units are being set by code (inside _Unidades_Change or
        /// _Set_LineaDocumento_Property_Value) and None otherwise; the kit insertion hook uses it
        /// as its default answer.
        /// </summary>
        private DialogResult respuestamodescandall;
        /// <summary>
        /// Set when the user declined to update the kit components; _Duplicar_Linia_Pedido then
        /// deletes all components of the new copy and clears it.
        /// </summary>
        private bool nodesglosarescandallo;

        private obveVanLinPED _ocumentoLineaPEDIDO => (obveVanLinPED)_LineaDocumento;
        /// <summary>
        /// Null when the extension has no document line yet; members that read _oArticulo._ expect
        /// a line to be attached.
        /// </summary>
        public Articulo _oArticulo => _LineaDocumento == null ? null : _ocumentoLineaPEDIDO._oArticulo;
        // Líneas añadidas a un pedido desde un escandallo
        public bool _NoExistePrincipalEscandallo()
        {
            // With no document line attached the answer is true; otherwise the parent order
            // extension decides for this line.
            bool resultado = true;
            obveVanLinPED lin = (obveVanLinPED)_LineaDocumento;
            if (lin != null)
            {
                resultado =  ((ExtPediven_GAPed)_Parent)._NoExistePrincipalEscandallo(lin);
            }
            return resultado;
        }
        /// <summary>
        /// Checked by _ExisteLineaOrigen and _ActualizarDocumentoOrigen for lines linked to an
        /// origin document (_Doc == 3); this class only ever sets it to true.
        /// </summary>
        public bool _NoBloquearUnidades { get; set; } = false;
        /// <summary>
        /// True only while _Duplicar_Linia_Pedido assigns units to the copy, which makes the Before
        /// phase of _Insertar_Articulos_Oferta return false.
        /// </summary>
        public bool _DuplicandoLinea { get; set; } = false;
        /// <summary>
        /// Set in the After phase of the offer insertion; from then on the Before phase of that
        /// hook returns false for this line.
        /// </summary>
        public bool _RegaloAnadido { get; set; } = false;

        public void _Articulo_Change(ewCampo articulo)
        {
            _Articulo_d_pedivees = articulo._NewVal.ToString();

            // The state manager decides the state for the new article, and its code is stored so
            // that the persisted field matches the manager.
            var estado = _Estado._AsignarArticulo(_Articulo_d_pedivees);
            _Estado_d_pedivees = estado.Codigo;
        }

        public void _Unidades_Change(ewCampo unidades)
        {
            // Delta between the new and old field values, for example 5 to 8 gives 3, and 8 to 5
            // gives -3; the state manager receives this delta rather than the total.
            decimal valorCampo = Convert.ToDecimal(unidades._NewVal) - Convert.ToDecimal(unidades._OldVal);
            // A zero delta only short-circuits when the line already has a state, so a new line
            // with unchanged units still gets a first state.
            if (valorCampo == 0 && !string.IsNullOrWhiteSpace(_Estado.CodigoEstado)) return;
            if (_Traspasando && _NoExistePrincipalEscandallo() == false) return; //nos interesa para no ejecutar muchas veces el cálculo del estado
            // Marks the change as driven by code, so the kit insertion hook reuses Yes instead of
            // prompting, until it is reset to None at the end.
            respuestamodescandall = DialogResult.Yes;
            _Unidades_d_pedivees = Convert.ToDecimal(unidades._NewVal);

            // Lines that may not have their state calculated go straight to "DI"; lines without
            // IVA type or article get the empty state.
            if (!_PuedoCalcularEstado())
            {
                _Estado_d_pedivees = _Estado._CambiarEstadoA("DI").Codigo;
            }
            else if (string.IsNullOrWhiteSpace(_ocumentoLineaPEDIDO._TipoIva) || string.IsNullOrWhiteSpace(_LineaDocumento._Articulo))
            {
                _Estado_d_pedivees = _Estado._CambiarEstadoA("").Codigo;
            }
            else
            {
                _ocumentoLineaPEDIDO._Save();
                // The manager receives this extension and may change _Unidades_d_pedivees; a
                // failed result carries the reason in Motivo.
                var result = (ResultadoCambioEstado)_Estado._CambiarUnidades(this, valorCampo);
                if (result.Resultado)
                {
                    var toEstado = (IEstado)result.ObjetoResultado;
                    _Estado_d_pedivees = toEstado.Codigo;

                    // If the manager adjusted the units, for example the user typed 10 and the
                    // manager kept 6, the field is updated to show 6.
                    if (_Unidades_d_pedivees != Convert.ToDecimal(unidades._NewVal))
                        unidades._Update(_Unidades_d_pedivees);
                }
                else unidades._NewVal = unidades._OldVal;

                // The reason is shown as information when the change succeeded and as an error
                // when it did not, and is cleared afterwards so later messages do not repeat it.
                if (!string.IsNullOrWhiteSpace(result.Motivo))
                {
                    _Parent._Mensaje_Error = result.Motivo;
                    if (result.Resultado)
                        _Parent._Documento._MessageBox(result.Motivo, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    else
                        _Parent._Documento._MessageBox(result.Motivo, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    result.Motivo = "";
                    _Parent._Mensaje_Error = "";
                }
            }

            _ocumentoLineaPEDIDO._Save();

            // Only the first unit change after a kit principal was inserted without a code runs
            // the component pass, and only once.
            if (NuevaLineaEscandallo)
            {
                GestionarEscandallo(false);
                NuevaLineaEscandallo = false;
            }

            // Restores the default so later insertions prompt again, and forgets any earlier
            // refusal to update components.
            respuestamodescandall = DialogResult.None;
            nodesglosarescandallo = false;
        }

        /// <summary>
        /// Recalculates the state of every component line of this principal. Components are matched
        /// by the principal code plus "LIN", for example principal "K1" has components "K1LIN".
        /// Desglose articles and extended-definition (AMP) kits are skipped. When duplicada is
        /// true, each component also gets the user stamp.
        /// </summary>
        private void GestionarEscandallo(bool duplicada)
        {
            if (_oArticulo._TipoEscandallo == Articulo.TipoEscandallo.Desglose) return;

            var escandallo = _ocumentoLineaPEDIDO._Escandal;
            if (EsEscandalloDeDefinicionAmpliada(escandallo)) return;

            // Only principal lines qualify; a code containing "LIN" already belongs to a
            // component.
            if (!string.IsNullOrWhiteSpace(escandallo) && !escandallo.Contains("LIN"))
            {
                // The document is saved before its lines are walked, so every component read below
                // reflects the current state.
                _Parent._Documento._Save();
                for (int i = 0; i < _Parent._Documento._Lineas.Count; i++)
                {
                    obveVanLinPED lin = (obveVanLinPED)_Parent._Documento._Lineas[i];

                    if (lin._Escandal.Trim() != escandallo.Trim() + "LIN")
                        continue;

                    _Extension_Lin_PV linea = (_Extension_Lin_PV)_Parent._Get_Linea_Ext(lin);

                    if (linea != null)
                    {
                        // When the principal's breakdown does not control stock, components lose
                        // their IVA type and get the empty state, saved at once.
                        if (_oArticulo._TipoDesglose == Articulo.TipoDesglose.NoControlarStock)
                        {
                            lin._TipoIva = "";
                            linea._Estado._SetEstadoPorCodigo("");
                            linea._Estado_d_pedivees = linea._Estado.CodigoEstado;
                            ((obveVanLin)linea._LineaDocumento)._Save();
                        }
                        else if (lin._oArticulo._NoTenerEnCuentaStock)
                        {
                            linea._Estado._SetEstadoPorCodigo("DI");
                            linea._Estado_d_pedivees = linea._Estado.CodigoEstado;
                            ((obveVanLin)linea._LineaDocumento)._Save();
                        }
                        else
                        {
                            // Other components leave "DI" first, so _Calcular_Estado starts from
                            // the empty state instead of keeping the forced one.
                            if (linea._Estado_d_pedivees == "DI")
                            {
                                linea._Estado._SetEstadoPorCodigo("");
                                linea._Estado_d_pedivees = linea._Estado.CodigoEstado;
                                ((obveVanLin)linea._LineaDocumento)._Save();
                            }

                            linea._Estado_d_pedivees = linea._Estado._Calcular_Estado().Codigo;
                        }

                        // Guardar ID del Usuario y Código de Vendedor
                        if (duplicada)
                            linea._AsignarUsuarioGAPedLinea();
                    }
                }
            }
        }
        /// <summary>
        /// A delete always passes; otherwise the answer follows _GetGestionarServidas, which the
        /// batch recalculation switches off.
        /// </summary>
        public override bool _GestionarServidas(bool tbDelete)
        {
            return tbDelete || _GetGestionarServidas; // si vengo de borrar, debo dejar pasar el borrado --> Solo permitir las servidas si lo pido explicitamente
        }

        /// <summary>
        /// With cancelar true the state manager moves the line to its cancelled state and reports a
        /// reason. With false, only a line in "AN" is reset and its state recalculated; any other
        /// line is left as it was. The line is saved in both cases.
        /// </summary>
        public void _Cancelar_Linea(bool cancelar)
        {
            ResultadoCambioEstado result = new ResultadoCambioEstado();
            if (cancelar)
            {
                result = (ResultadoCambioEstado)_Estado._CambiarEstadoA_Anulada(this);
                _Estado_d_pedivees = ((IEstado)result.ObjetoResultado).Codigo;
            }
            else if (_Estado_d_pedivees == "AN")
            {
                // The code returned here is discarded; the empty state is only the starting point
                // for the recalculation on the next line.
                _Estado._CambiarEstadoA("");
                _Estado_d_pedivees = _Estado._Calcular_Estado().Codigo;
            }

            if (!string.IsNullOrWhiteSpace(result.Motivo))
            {
                if (!result.Resultado)
                {
                    _Parent._Mensaje_Error = result.Motivo;
                    _Parent._Documento._MessageBox(result.Motivo, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                else
                {
                    _Parent._Mensaje_Error = "";
                    _Parent._Documento._MessageBox(result.Motivo, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            _ocumentoLineaPEDIDO._Save();
        }

        public void _Traspasar_UnidadesPedido_Change(ewCampo traspaso)
        {
        }

        public void _Servidas_Change(ewCampo servidas)
        {
        }
        #region Overrides
        /// <summary>
        /// In the After phase the base save has completed, so the _borrandoRelacion flag raised by
        /// _DesenlazarLinea can be lowered.
        /// </summary>
        public override bool _Save()
        {
            bool rslt = base._Save();
            if (_eBeforeAfter == TipoExecute.After)
                _Estado._borrandoRelacion = false;

            return rslt;
        }

        #endregion
        public bool EstaRelacionadoConCompras()
        {
            // A line counts as linked to purchases whenever the relation field holds a non-blank
            // value, whatever the other link fields hold.
            return !string.IsNullOrWhiteSpace(_Relacion_d_pedivees);
        }

        public void _Duplicar_Linia(decimal o)
        {
        }

        /// <summary>
        /// Sets a document line field through the parent order extension. respuestamodescandall is
        /// forced to Yes for the call, so a kit prompt triggered by the change does not ask the
        /// user, and the previous value is restored afterwards.
        /// </summary>
        public void _Set_LineaDocumento_Property_Value(string property, object value)
        {
            var old = respuestamodescandall;
            respuestamodescandall = DialogResult.Yes;
            ((ExtPediven_GAPed)_Parent)._Set_Documento_Linea_Property_Value(_LineaDocumento, property, value);
            respuestamodescandall = old;
        }

        public decimal _Get_Stock_Articulo_Linea()
        {
            // Delegates to the shared stock calculator, passing the last changed field kept in
            // _Camp_Change.
            return GAPED.CalculadorStocks.ObtenerStockLinea(this, _Camp_Change);
        }

        /// <summary>
        /// Creates a copy of this line with unitats units, or adds them to a reusable line of the
        /// same kit. The steps are: suspend form refresh, create or reuse the line, assign units,
        /// copy the origin links, reconcile the components, save, stamp the user, restore the
        /// refresh flag. New lines are announced to the parent only at the end. With
        /// nocalcularestado, a new copy starts in "NA".
        /// </summary>
        public obveVanLinPED _Duplicar_Linia_Pedido(decimal unitats, bool nocalcularestado = false)
        {
            bool tlForceRefresh = ((dynamic)_Documento)._RefreshForm;
            ((dynamic)_Documento)._RefreshForm = false;

            bool bAddLinea = false;
            // A document already marked as transferred has that mark cleared and read-only
            // disabled before a line is added.
            if (((dynamic)_Documento)._Cabecera._Traspasado)
            {
                ((dynamic)_Documento)._Solo_Lectura_disabled = true;
                ((dynamic)_Documento)._Cabecera._Traspasado = false;
            }

            obveVanLinPED liniaped = (obveVanLinPED)_LineaDocumento;
            _Extension_Lin_PV liniaduplicadaExt = null;
            obveVanLinPED liniaduplicada = null;
            // Kit lines first try to reuse an existing line with the same article, size, colour
            // and code.
            if (!string.IsNullOrWhiteSpace(liniaped._Escandal)) //if it is produced by popup window it is null
            {
                liniaduplicada = ((ExtPediven_GAPed)_Parent)._AprovecharLinea(liniaped._Articulo, liniaped._Talla, liniaped._Color,
                                                                                      liniaped._Escandal, liniaped, null);
            }
            
            if (liniaduplicada == null)
            {
                int lnNumLin = liniaped._Linea;

                //duplicación de líneas por reparto asiganado a varios almacenes
                if (!string.IsNullOrWhiteSpace(liniaped._Escandal)
                    &&
                    liniaped._Escandal.Contains("LIN")
                    &&
                    lnNumLin < ((obveVan<obveVanCabPED, obveVanLinPED, obveVanPiePED>)liniaped.DocVenta)._Lineas[((obveVan<obveVanCabPED, obveVanLinPED, obveVanPiePED>)liniaped.DocVenta)._Lineas.Count - 1]._Linea
                    )
                {
                    liniaduplicada = ((obveVan<obveVanCabPED, obveVanLinPED, obveVanPiePED>)liniaped.DocVenta)._InsertLinea(lnNumLin + 1);
                }
                else
                {
                    liniaduplicada = ((obveVan<obveVanCabPED, obveVanLinPED, obveVanPiePED>)liniaped.DocVenta)._AddLinea();
                }

                liniaduplicadaExt = (_Extension_Lin_PV)_Parent._Get_Linea_Ext(liniaduplicada);

                //En el caso de componentes de escandallo en lin/amp no se clonará la línea
                //solamente cuando lo que sea un AMPLIADO se clonará para duplicar los datos
                //del artículo principal (y se eliminará el escandallo).
                if (!string.IsNullOrWhiteSpace(liniaped._Escandal)
                    &&
                    liniaped._Escandal.Contains("AMP"))
                {
                    liniaduplicada._Articulo = liniaped._Articulo;
                    liniaduplicada._Unidades = liniaped._Unidades;

                    string loescandal = liniaduplicada._Escandal;
                    liniaduplicada._Clonar(liniaped);
                    liniaduplicada._Escandal = loescandal;
                }
                else
                {
                    liniaduplicada._Clonar(liniaped);
                }

                // The copy starts with nothing served.
                liniaduplicada._Servidas = 0;

                // A plain principal code is not copied; the component block below runs only if the
                // copy carries a code again after the unit assignment.
                if (!string.IsNullOrWhiteSpace(liniaduplicada._Escandal) &&
                    !liniaduplicada._Escandal.Contains("LIN") &&
                    !liniaduplicada._Escandal.Contains("AMP") &&
                    !liniaduplicada._Escandal.EndsWith("REG"))
                {
                    liniaduplicada._Escandal = "";
                }

                if (nocalcularestado == true)
                    liniaduplicadaExt._Estado._SetEstadoPorCodigo("NA");

                bAddLinea = true;
            }
            else
            {
                // A reused line keeps its units and receives the requested ones on top; for
                // example 2 existing plus 3 requested assigns 5.
                liniaduplicadaExt = (_Extension_Lin_PV)_Parent._Get_Linea_Ext(liniaduplicada);
                unitats += liniaduplicada._Unidades;
            }

            // The copy uses this line's price snapshot, so _AssignarUnidadesLineaPedido captures
            // and restores through the same object.
            liniaduplicadaExt._PreciosLinea = this._PreciosLinea;
            liniaduplicada._Traspasando = liniaped._Traspasando;
            liniaduplicadaExt._DuplicandoLinea = true;
            // Articles sold in boxes are assigned a rounded-up box count instead; for example 25
            // units with 12 per box gives 3 boxes.
            if (_oArticulo._Con_Cajas && liniaped._Cajas != 0)
            {
                decimal lnCajas = Math.Ceiling(unitats / _oArticulo._Unicaja);
                _AssignarUnidadesLineaPedido((_Extension_Lin_PV)((ExtPediven_GAPed)_Parent)._Get_Linea_Ext(liniaduplicada), "_Cajas", lnCajas);
            }
            else
            {
                _AssignarUnidadesLineaPedido((_Extension_Lin_PV)((ExtPediven_GAPed)_Parent)._Get_Linea_Ext(liniaduplicada), "_Unidades", unitats);
            }

            liniaduplicadaExt._DuplicandoLinea = false;

            // Copies the link to the origin document, with the linked units set to the units the
            // copy now has.
            if (liniaped._Doc == 3)
            {
                liniaduplicada._Doc = 3;
                liniaduplicada._Doc_Lin = liniaped._Doc_Lin;
                liniaduplicada._Doc_Num = liniaped._Doc_Num;
                liniaduplicada._Doc_Unid = liniaduplicada._Unidades;
            }

            liniaduplicada._Definicion = liniaped._Definicion;

            //Generar los componentes del escandallo si la línea que estamos duplicando también es un escandallo
            if (!string.IsNullOrWhiteSpace(liniaped._Escandal) && !liniaped._Escandal.Contains("LIN") &&
                !string.IsNullOrWhiteSpace(liniaduplicada._Escandal))
            {
                string escandallolinped = liniaduplicada._Escandal.Trim() + "LIN";
                string escandalcomplinia = liniaped._Escandal.Trim() + "LIN";
                List<obveVanLinPED> lineasAssociatedToNewEscandall = ((ExtPediven_GAPed)_Parent)._GetComponentesEscandallo(escandallolinped);
                List<obveVanLinPED> toRemoveList = new List<obveVanLinPED>();

                foreach (obveVanLinPED item in lineasAssociatedToNewEscandall)
                {
                    if (nodesglosarescandallo) toRemoveList.Add(item);
                    else if (!((ExtPediven_GAPed)_Parent)._ExisteComponenteEscandallo(item._Articulo, escandalcomplinia))
                        toRemoveList.Add(item);
                    else
                    {
                        var lines = ((BindingList<obveVanLinPED>)((dynamic)_Documento)._Lineas).Where(lin => lin._Escandal.Trim() == escandalcomplinia.Trim() && lin._Articulo.Trim() == item._Articulo);

                        if (lines.Count() > 0 && lines.First()._Doc == 3)
                        {
                            item._Doc = 3;
                            item._Doc_Num = lines.First()._Doc_Num;
                            item._Doc_Lin = lines.First()._Doc_Lin;
                            item._Doc_Unid = item._Unidades;
                            item._Doc_Caja = item._Cajas;
                            item._Definicion = lines.First()._Definicion;
                            item._Precio = lines.First()._Precio;
                            item._PrecioDivisa = lines.First()._PrecioDivisa;
                            item._PrecioDivisaIva = lines.First()._PrecioDivisaIva;
                            item._PrecioIva = lines.First()._PrecioIva;
                            item._Dto1 = lines.First()._Dto1;
                            item._Dto2 = lines.First()._Dto2;
                            item._PuntoVerde = lines.First()._PuntoVerde;
                            item._Coste = lines.First()._Coste;
                        }
                    }
                }
                // The refusal only applies to this duplication.
                nodesglosarescandallo = false;

                // Deletions happen after the loop rather than while the component list is being
                // walked.
                foreach (obveVanLinPED item in toRemoveList)
                {
                    item._Delete(false, false, false);
                }
            }
            // Actualizar Documento
            ((dynamic)_Documento)._Save();

            // Guardar ID del Usuario y Código de Vendedor
            liniaduplicadaExt._AsignarUsuarioGAPedLinea();
            ((dynamic)_Documento)._RefreshForm = tlForceRefresh;

            // Only newly created lines are announced as inserted; reused lines were already part
            // of the document.
            if (bAddLinea)
                ((ExtPediven_GAPed)_Parent)._LineaInsertada(liniaduplicadaExt);

            return liniaduplicada;
        }

        // asigna unidades a una línea (aprovechadas o no aprovechadas)
        public void _AssignarUnidadesLineaPedido(_Extension_Lin_PV liniaExtPed, string campo, decimal unitats)
        {
            _LetPreciosLinea(liniaExtPed);
            obveVanLinPED liniaped = (obveVanLinPED)liniaExtPed._LineaDocumento;
            liniaExtPed._NoBloquearUnidades = true;
            liniaExtPed._Set_LineaDocumento_Property_Value(campo, (decimal)0);
            liniaExtPed._Set_LineaDocumento_Property_Value(campo, unitats);
            _SetPreciosLinea(liniaExtPed);
        }

        /// <summary>
        /// The transferred mark on the document is updated only when servidas handling is enabled
        /// for this line.
        /// </summary>
        public override bool _ActualizarMarcaDocumentoTraspasado()
        {
            return _GetGestionarServidas;
        }

        public void _LetPreciosLinea()
        {
            _LetPreciosLinea(this);
        }

        /// <summary>
        /// Copies the target line's prices, discounts, punto verde, cost and units into the
        /// snapshot, this line's own or the shared one. Nothing is copied once _MantenerPrecios is
        /// true, so a locked snapshot keeps the values taken before the lock.
        /// </summary>
        public void _LetPreciosLinea(_Extension_Lin_PV liniaExtPed)
        {
            PRECIOSLINEA.PreciosLinea precioslinea = _PreciosLinea != null ? _PreciosLinea : PRECIOSLINEA._PreciosLinea;
            if (precioslinea._MantenerPrecios)
                return;

            obveVanLinPED liniaped = (obveVanLinPED)liniaExtPed._LineaDocumento;

            precioslinea._Precio = liniaped._Precio;
            precioslinea._PrecioDivisa = liniaped._PrecioDivisa;
            precioslinea._PrecioDivisaIva = liniaped._PrecioDivisaIva;
            precioslinea._PrecioIva = liniaped._PrecioIva;
            precioslinea._Dto1 = liniaped._Dto1;
            precioslinea._Dto2 = liniaped._Dto2;
            precioslinea._PuntoVerde = liniaped._PuntoVerde;
            precioslinea._Coste = liniaped._Coste;
            precioslinea._Unidades = liniaped._Unidades;
        }

        /// <summary>
        /// Writes a locked snapshot back to the target line and does nothing while it is unlocked.
        /// Punto verde is restored only when the units equal those captured; for example, captured
        /// 5 and now 5 restores it, while now 8 keeps the recalculated value.
        /// </summary>
        public void _SetPreciosLinea(_Extension_Lin_PV liniaExtPed)
        {
            PRECIOSLINEA.PreciosLinea precioslinea = _PreciosLinea != null ? _PreciosLinea : PRECIOSLINEA._PreciosLinea;
            if (!precioslinea._MantenerPrecios)
                return;

            obveVanLinPED liniaped = (obveVanLinPED)liniaExtPed._LineaDocumento;

            liniaped._Precio = precioslinea._Precio;
            liniaped._PrecioDivisa = precioslinea._PrecioDivisa;
            liniaped._PrecioDivisaIva = precioslinea._PrecioDivisaIva;
            liniaped._PrecioIva = precioslinea._PrecioIva;
            liniaped._Dto1 = precioslinea._Dto1;
            liniaped._Dto2 = precioslinea._Dto2;
            // si pones directamente los puntos verdes
            // va por detrás disminuyéndolos porque cuando llega el cero en unidades borra todos los puntos verdes
            if (liniaped._Unidades == precioslinea._Unidades)
            {
                liniaped._PuntoVerde = precioslinea._PuntoVerde;
            }
            liniaped._Coste = precioslinea._Coste;
        }

        //asigna unidades a la línea, sin tocar los precios
        public void _SetUnidadesLinea(obveVanLinPED liniaped, decimal unidades, bool mantenerprecios = false)
        {
            // Sets units through the change events of the target line, with price capture before
            // and restore after; the mantenerprecios argument is not read.
            _Extension_Lin_PV liniaped_ext = (_Extension_Lin_PV)_Parent._Get_Linea_Ext(liniaped);
            _LetPreciosLinea(liniaped_ext);
            liniaped_ext._NoBloquearUnidades = true;
            liniaped_ext._Set_LineaDocumento_Property_Value("_Unidades", unidades);
            liniaped_ext._NoBloquearUnidades = true;
            _SetPreciosLinea(liniaped_ext);
        }

        //asigna cajas a la línea, sin tocar los precios
        public void _SetCajasLinea(obveVanLinPED liniaped, decimal cajas, bool mantenerprecios = false)
        {
            // Unlike _SetUnidadesLinea, this leaves _NoBloquearUnidades untouched.
            _Extension_Lin_PV liniaped_ext = (_Extension_Lin_PV)_Parent._Get_Linea_Ext(liniaped);

            _LetPreciosLinea(liniaped_ext);
            liniaped_ext._Set_LineaDocumento_Property_Value("_Cajas", cajas);
            _SetPreciosLinea(liniaped_ext);
        }

        public override void _ExisteLineaOrigen(ref bool permitircontinuar)
        {
            // For lines linked to an origin document, the base may continue only when unit locking
            // has been lifted.
            if (_ocumentoLineaPEDIDO._Doc == 3) // solo si hay relación con el pedido
                permitircontinuar = _NoBloquearUnidades;
        }

        public override bool _ActualizarDocumentoOrigen()
        {
            // Linked lines update their origin document only while units are locked; unlinked
            // lines always do.
            if (_ocumentoLineaPEDIDO._Doc == 3) // solo si hay relación con el pedido
                return !_NoBloquearUnidades;

            return true;
        }

        //asigna el ID de la ficha de usuario (sin código de api o de tml) a la línea creada
        public void _AsignarUsuarioGAPedLinea()
        {
            // Writes the user name from the global "wc_usuario" with "_GAPED" appended straight
            // into the D_PEDIVE row. The row is found by company, number, letter and line, outside
            // the in-memory document.
            string nombreusuariogaped = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_GAPED";
            DB.SQLExec("Update " + DB.SQLDatabase("GESTION", "D_PEDIVE") + " Set usuario = " + DB.SQLString(nombreusuariogaped) + " Where " +
                "empresa = " + DB.SQLString(_LineaDocumento._Empresa) + " and numero = " + DB.SQLString(_LineaDocumento._Numero) +
                " and letra = " + DB.SQLString(_LineaDocumento._Letra) + " and linia = " + DB.SQLString(_LineaDocumento._Linea));
        }
        #region Pedido de Compra
        /// <summary>
        /// Finds the linked purchase order line and unlinks both sides before deleting it. The
        /// purchase header goes only if that delete succeeded. With no linked line nothing changes
        /// and the result is true.
        /// </summary>
        public bool _BorrarLinea_PedidoDeCompra()
        {
            bool resultado = true;
            ewDocCompraPEDIDO pedidocompra = null;
            _Extension_Lin_PC pedidocompralinext = GAPED._GetPedCompraExtLin(this, ref pedidocompra);
            if (pedidocompralinext != null)
            {
                _BorrarEnlace_PedidoDeCompra(pedidocompralinext);
                resultado = ((ewDocCompraLinPEDIDO)pedidocompralinext._LineaDocumento)._Delete(false, false, false);

                if (resultado)
                    pedidocompra._Borrar_Capsalera(true); // lo borra en base de datos si no tiene más líneas
            }

            return resultado;
        }

        /// <summary>
        /// Unlinks the purchase line, saving it, and then clears this line's link fields. The
        /// result is always true; the purchase line is looked up when none is passed in.
        /// </summary>
        public bool _BorrarEnlace_PedidoDeCompra(_Extension_Lin_PC pedidoCompraLinExt = null)
        {
            bool resultado = true;
            ewDocCompraPEDIDO pedidocompra = null;
            if (pedidoCompraLinExt == null)
                pedidoCompraLinExt = GAPED._GetPedCompraExtLin(this, ref pedidocompra);

            // Desenlazar pedido en el albarán
            pedidoCompraLinExt._DesenlazarLinea();
            ((ewDocCompraLinPEDIDO)pedidoCompraLinExt._LineaDocumento)._Save();

            // Desenlazar albarán del pedido de venta
            _DesenlazarLinea();

            return resultado;
        }

        /// <summary>
        /// Raises _borrandoRelacion, which _Save clears in its After phase, then blanks every link
        /// field. The article is blanked as well, as the existing note explains; the result is
        /// always true.
        /// </summary>
        public bool _DesenlazarLinea()
        {
            bool retcode = true;
            _Estado._borrandoRelacion = true;
            _Ejer_Rel_d_pedivees = "";
            _Pdc_Pro_d_pedivees = "";
            _Relacion_d_pedivees = "";
            _Rel_Num_d_pedivees = "";
            _Almacen_d_pedivees = "";
            _Articulo_d_pedivees = ""; // obliga a que se calcule el estado y no siempre a que sea el nuevo
            return retcode;
        }
        #endregion

        /// <summary>
        /// False for articles that ignore stock and for lines with an IVA type but no article code;
        /// reads _oArticulo, so a document line must be attached.
        /// </summary>
        public bool _PuedoCalcularEstado()
        {
            bool puedoCalcularEstado = true;

            if (_oArticulo._NoTenerEnCuentaStock || (string.IsNullOrWhiteSpace(_LineaDocumento._Articulo) && !string.IsNullOrWhiteSpace(_ocumentoLineaPEDIDO._TipoIva)))
                puedoCalcularEstado = false;

            return puedoCalcularEstado;
        }

        /// <summary>
        /// Same decision with a reason for the user. Checks run in order and the first match sets
        /// the message; for example, a kit line without IVA type gets the kit message even if its
        /// article also ignores stock. When all checks pass, lcMessage is left unchanged.
        /// </summary>
        public bool _PuedoCalcularEstado(ref string lcMessage)
        {
            bool puedoCalcularEstado = true;

            if (!string.IsNullOrWhiteSpace(_ocumentoLineaPEDIDO._Escandal) && string.IsNullOrWhiteSpace(_ocumentoLineaPEDIDO._TipoIva))
            {
                puedoCalcularEstado = false;
                lcMessage = "Opción no disponible para líneas de escandallo sin control de stock";
            }
            else if (string.IsNullOrWhiteSpace(_LineaDocumento._Articulo) && string.IsNullOrWhiteSpace(_ocumentoLineaPEDIDO._TipoIva))
            {
                puedoCalcularEstado = false;
                lcMessage = "Opción no disponible para líneas comentario";
            }
            else if (_oArticulo._NoTenerEnCuentaStock)
            {
                puedoCalcularEstado = false;
                lcMessage = "Opción no disponible para artículos sin control de stock";
            }
            else if (string.IsNullOrWhiteSpace(_LineaDocumento._Articulo) && !string.IsNullOrWhiteSpace(_ocumentoLineaPEDIDO._TipoIva))
            {
                puedoCalcularEstado = false;
                lcMessage = "Opción no disponible para líneas sin código";
            }

            return puedoCalcularEstado;
        }

        /// <summary>
        /// Recalculates a batch of lines. First all are reset to the empty state and saved with
        /// servidas handling off. Then each line captures its prices and is recalculated with the
        /// shared snapshot locked. The result is true only if every line succeeded, and a null or
        /// empty list returns true.
        /// </summary>
        public static bool _RecalcularEstado(List<_Extension_Lin_PV> lineasExtendidas)
        {
            if (lineasExtendidas == null || lineasExtendidas.Count() == 0) return true;


            bool result = true;

            lineasExtendidas.ForEach(lineaExt =>
            {
                lineaExt._GetGestionarServidas = false;
                lineaExt._Estado_d_pedivees = ""; // Tomará el estado "Ninguno"
                lineaExt._Estado._SetEstadoPorCodigo("");
                ((obveVanLin)lineaExt._LineaDocumento)._Save();
            });

            foreach (_Extension_Lin_PV lineaExtendida in lineasExtendidas)
            {
                lineaExtendida._LetPreciosLinea();
                _Extension_Lin_PV.PRECIOSLINEA._PreciosLinea._MantenerPrecios = true;
                // The recalculation is placed before the && so that it still runs for every line
                // after an earlier failure.
                result = lineaExtendida._RecalcularEstado(true) && result;
                _Extension_Lin_PV.PRECIOSLINEA._PreciosLinea._MantenerPrecios = false;
            }

            lineasExtendidas.ForEach(lineaExt => lineaExt._GetGestionarServidas = true);

            return result;
        }

        /// <summary>
        /// Resets the line and works out its state again. Lines linked to a purchase take their
        /// state from the purchase line: served gives "DI", a printed header "PE", otherwise "PC".
        /// Without a purchase line, or without a link, forzarunidades reassigns the current units
        /// so the full change handler runs; otherwise only _Calcular_Estado is called.
        /// </summary>
        public bool _RecalcularEstado(bool forzarunidades = true)
        {
            _Estado._SetEstadoPorCodigo(""); // Pone la línea a Nueva para volver a Calcularla
            if (!string.IsNullOrWhiteSpace(_Relacion_d_pedivees)) // Si está relacionado por compras
            {
                ewDocCompraPEDIDO pdc = null;
                _Extension_Lin_PC linPdc = GAPED._GetPedCompraExtLin(this, ref pdc);
                if (linPdc != null)
                {
                    if (((ewDocCompraLinPEDIDO)linPdc._LineaDocumento)._Servidas != 0)
                        _Estado._SetEstadoPorCodigo("DI"); //ya ha sido servido
                    else if (pdc._Cabecera._Impreso) //impreso --> Preparado Compra/Venta
                        _Estado._SetEstadoPorCodigo("PE");
                    else
                        _Estado._SetEstadoPorCodigo("PC"); //Preparado Compra
                }
                else if (forzarunidades)
                {
                    // Assigning the line's own units still fires the handler, because
                    // _AssignarUnidadesLineaPedido passes through 0 first.
                    _AssignarUnidadesLineaPedido(this, "_Unidades", _LineaDocumento._Unidades);
                }
                else
                {
                    _Estado._Calcular_Estado();
                }
            }
            else
            {
                if (forzarunidades)
                {
                    _AssignarUnidadesLineaPedido(this, "_Unidades", _LineaDocumento._Unidades);
                }
                else
                {
                    _Estado._Calcular_Estado();
                }
            }
            // Whichever branch ran, the manager's final code is stored and the line saved, and the
            // save result is returned.
            _Estado_d_pedivees = _Estado.CodigoEstado;
            return _ocumentoLineaPEDIDO._Save();
        }

        public override bool _Validar_Articulo(Articulo toArticulo, ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras, ref string tcAgrupacion, ref decimal tnUnidAgrup)
        {
            // The base validation runs first; a state that forbids changing the article then turns
            // the result to false and shows the reason.
            bool retcode = base._Validar_Articulo(toArticulo, ref tnUnidades, ref tnPeso, ref tnUniCaja, ref tlEsCodigoBarras, ref tcAgrupacion, ref tnUnidAgrup);
            IResultadoCambioEstado res = _Estado._PuedoCambiarArticulo();
            if (!res.Resultado)
            {
                _Parent._Mensaje_Error = res.Motivo;
                _Parent._Documento._MessageBox(res.Motivo, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                retcode = false;
            }
            return retcode;
        }

        public override bool _Delete(bool tlCabecera = true, bool tlUltimo = false, bool tlForzar = false)
        {
            bool ret = base._Delete(tlCabecera, tlUltimo, tlForzar);
            return ret;
        }

        /// <summary>
        /// In the Before phase, resynchronises the component lines of a kit principal itself and
        /// returns false, so the base does not insert them. Component lines in "DI", "PP" or the
        /// empty state are zeroed with their prices kept. Each component then gets the uniescan2
        /// quantity from its row: missing units go onto a reusable line, and surplus units are
        /// taken from existing lines. The After phase always returns true.
        /// </summary>
        public override bool _Insertar_Articulos_Escandallo(DataTable componentes, ref DialogResult respuesta)
        {
            bool resultado = true;

            // Antes porque después no tenemos unidades en la linea añadida, ahora algo útil Después
            if (_eBeforeAfter == TipoExecute.Before)
            {
                if (_Traspasando)
                    return false;
                // The default answer comes from respuestamodescandall: Yes during changes made by
                // code, None during user edits.
                respuesta = respuestamodescandall;
                obveVanLinPED lineapedido = (obveVanLinPED)_LineaDocumento;

                // Nothing to expand: true lets the base proceed, and a line without a code is
                // marked for the component pass in _Unidades_Change.
                if (componentes.Rows.Count == 0 || string.IsNullOrWhiteSpace(lineapedido._Articulo) || string.IsNullOrWhiteSpace(lineapedido._Escandal))
                {
                    NuevaLineaEscandallo = string.IsNullOrWhiteSpace(lineapedido._Escandal);
                    return true;
                }
                // Gift, extended and component lines are not expanded here.
                if (lineapedido._Escandal.Contains("REG") || lineapedido._Escandal.Contains("AMP") || lineapedido._Escandal.Contains("LIN"))
                    return true;

                string mensajegestionescandallo;
                // The same code as the last prompt reuses its answer without asking again.
                if (lineapedido._Escandal.Equals(lastEscandallId))
                {
                    respuesta = lastEscandallResult;
                }
                else if (respuesta == DialogResult.None)
                {
                    respuesta = _Parent._Documento._MessageBox(mensajegestionescandallo = "Este producto dispone de desglose en venta." +
                                                                           "\n¿Desea actualizar los productos asociados?", MessageBoxButtons.YesNo,
                                                                           MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                    lastEscandallId = lineapedido._Escandal;
                    lastEscandallResult = respuesta;
                }



                // Only a user-driven change records a refusal for later use by
                // _Duplicar_Linia_Pedido.
                if (respuestamodescandall == DialogResult.None)
                {
                    nodesglosarescandallo = respuesta == DialogResult.No;
                }

                if (respuesta == DialogResult.No || nodesglosarescandallo) return false; // process 0 ends here

                string escandalcomplin = lineapedido._Escandal.Trim() + "LIN";

                foreach (obveVanLinPED lin in _Parent._Documento._Lineas)
                {
                    string estadolinea = ((_Extension_Lin_PV)_Parent._Get_Linea_Ext(lin)).
                                              _Estado_d_pedivees.Trim();
                    // Each zeroed component keeps its linked units and prices, and gets this
                    // principal's origin link if it had none.
                    if (lin._Escandal.Trim() == escandalcomplin)
                    // filtrar por artículo también no... si partimos de un escandallo y ponemos el resto de líneas a 0 pero sin borrarlas
                    {
                        // for safety! (not to touch stock locked lines)
                        if (estadolinea == "DI" || estadolinea == "PP" || estadolinea == "")
                        {
                            decimal loldavailabledata = lin._Doc_Unid;
                            _Extension_Lin_PV.PRECIOSLINEA.PreciosLinea precioslinea = new _Extension_Lin_PV.PRECIOSLINEA.PreciosLinea();
                            _Extension_Lin_PV.PRECIOSLINEA._LetPreciosLinea(lin, precioslinea);
                            precioslinea._MantenerPrecios = true;
                            _SetUnidadesLinea(lin, 0);
                            lin._Doc_Unid = loldavailabledata;
                            if (string.IsNullOrEmpty(lin._Doc_Num))
                            {
                                lin._Doc = lineapedido._Doc;
                                lin._Doc_Lin = lineapedido._Doc_Lin;
                                lin._Doc_Num = lineapedido._Doc_Num;
                            }
                            _Extension_Lin_PV.PRECIOSLINEA._SetPreciosLinea(lin, precioslinea);
                            precioslinea = null;
                        }
                    }
                }

                // Components are refilled only when the principal has units; a principal at 0
                // leaves them all zeroed.
                if (lineapedido._Unidades != 0)
                {
                    foreach (DataRow r in componentes.Rows)
                    {
                        decimal lnUnidadesEscandallo = Convert.ToDecimal(r["uniescan2"]);
                        string lcArtcomp = Convert.ToString(r["componente"]).Trim();
                        string lcTalla = Convert.ToString(r["talla"]).Trim();
                        string lcColor = Convert.ToString(r["color"]).Trim();

                        var comps = ((BindingList<obveVanLinPED>)((dynamic)_Documento)._Lineas).Where(lin => lin._Escandal.Trim() == escandalcomplin &&
                            lin._Articulo.Trim() == lcArtcomp);

                        if (comps.Any())
                        {
                            // Only lines left unzeroed still count here. For example, with 6
                            // required and a locked line holding 2, the sum is 2 and the
                            // difference is 4.
                            decimal lnUQ = comps.Sum(lin => lin._Unidades);
                            decimal lnDif = lnUnidadesEscandallo - lnUQ;
                            if (lnDif > 0)
                            {
                                List<string> lcEstados = new List<string>();
                                lcEstados = new List<string>();
                                lcEstados.Add("DI");
                                lcEstados.Add("PP");
                                lcEstados.Add("");
                                // Missing units go onto one reusable component line in "DI", "PP"
                                // or the empty state; if none is found, nothing is added.
                                obveVanLinPED lineanueva = ((ExtPediven_GAPed)_Parent)._AprovecharLinea(lcArtcomp, lcTalla, lcColor, escandalcomplin, null, lcEstados);
                                if (lineanueva != null)
                                {
                                    _Extension_Lin_PV lineanuevaext = (_Extension_Lin_PV)_Parent._Get_Linea_Ext(lineanueva);
                                    lineanuevaext._PreciosLinea = new _Extension_Lin_PV.PRECIOSLINEA.PreciosLinea();
                                    _Extension_Lin_PV.PRECIOSLINEA._LetPreciosLinea(lineanueva, lineanuevaext._PreciosLinea);
                                    lineanuevaext._PreciosLinea._MantenerPrecios = true;
                                    _SetUnidadesLinea(lineanueva, lineanueva._Unidades + lnDif);
                                    _Extension_Lin_PV.PRECIOSLINEA._SetPreciosLinea(lineanueva, lineanuevaext._PreciosLinea);
                                    lineanuevaext._PreciosLinea = null;
                                }
                            }
                            // Surplus units are removed line by line from components in "", "PP",
                            // "PC" or "DI". A line holding less than what remains is zeroed and
                            // deleted, and the rest is taken from the next one. For example, a
                            // surplus of 5 with lines of 3 and 4 leaves 0 and 2. The previous line
                            // is passed back to _AprovecharLinea on each call.
                            if (lnDif < 0)
                            {
                                lnDif = lnDif * -1;
                                List<string> lcEstados = new List<string>();
                                lcEstados = new List<string>();
                                lcEstados.Add("");
                                lcEstados.Add("PP");
                                lcEstados.Add("PC");
                                lcEstados.Add("DI");
                                obveVanLinPED lineanueva = null;
                                do
                                {
                                    lineanueva = ((ExtPediven_GAPed)_Parent)._AprovecharLinea(lcArtcomp, lcTalla, lcColor, escandalcomplin, lineanueva, lcEstados);
                                    if (lineanueva != null)
                                    {
                                        _Extension_Lin_PV lineanuevaext = (_Extension_Lin_PV)_Parent._Get_Linea_Ext(lineanueva);
                                        lineanuevaext._PreciosLinea = new _Extension_Lin_PV.PRECIOSLINEA.PreciosLinea();
                                        _Extension_Lin_PV.PRECIOSLINEA._LetPreciosLinea(lineanueva, lineanuevaext._PreciosLinea);
                                        lineanuevaext._PreciosLinea._MantenerPrecios = true;

                                        if (lineanueva._Unidades < lnDif)
                                        {
                                            lnDif -= lineanueva._Unidades;
                                            _SetUnidadesLinea(lineanueva, 0);
                                        }
                                        else
                                        {
                                            // Here the units are reduced directly on the line
                                            // rather than through _SetUnidadesLinea.
                                            lineanueva._Unidades = lineanueva._Unidades - lnDif;
                                            lnDif = 0;
                                        }
                                        lineanuevaext._PreciosLinea = null;
                                        if (lineanueva._Unidades == 0)
                                            lineanueva._Delete(false, false, false);
                                    }
                                } while (lineanueva != null && lnDif > 0);
                            }
                        }
                    }
                }

                resultado = false; // do not do base. do not update stocks (it will be updated as each component is inserted later)
            }
            else // After base code but anyway before saving to database 
            {
                resultado = true;

            }
            return resultado;

        }

        /// <summary>
        /// In the After phase, marks the gift as added and recalculates the state of every line
        /// sharing the gift code. That code drops the first three characters of this line's code
        /// and appends "REG", so "REG45" becomes "45REG". In the Before phase it returns false
        /// while duplicating or once a gift was added, which skips the base.
        /// </summary>
        public override bool _Insertar_Articulos_Oferta(DataTable componentes, ref DialogResult respuesta, bool tlModifUnid)
        {
            bool resultado = true;

            obveVanLinPED lineapedido = (obveVanLinPED)_LineaDocumento;
            if (_eBeforeAfter == TipoExecute.After) // after base code
            {
                _RegaloAnadido = true;
                if (componentes.Rows.Count == 0 || string.IsNullOrWhiteSpace(lineapedido._Articulo) || string.IsNullOrWhiteSpace(lineapedido._Escandal))
                {
                    NuevaLineaEscandallo = string.IsNullOrWhiteSpace(lineapedido._Escandal);
                    return true;
                }
                if (!lineapedido._Escandal.Contains("REG"))
                    return true;

                string escandalcomplinoferta = lineapedido._Escandal.Substring(3).Trim() + "REG";

                new List<obveVanLinPED>(_Parent._Documento._Lineas).
                    Where(loLin => loLin._Escandal.Trim() == escandalcomplinoferta)
                    .Select(loLin => _Parent._Get_Linea_Ext(loLin) as _Extension_Lin_PV).ToList()
                    .ForEach(f => f?._RecalcularEstado());
            }
            else if (_DuplicandoLinea || _RegaloAnadido)
                return false;

            return resultado;
        }

        // Líneas añadidas a un pedido desde un escandallo
        public bool _EsPrincipalEscandallo()
        {
            // A line with a code is a principal when the code does not contain "LIN". For extended
            // definitions the rule changes: "AMP7" is a principal, while "7AMP" is not.
            bool result = false;
            obveVanLinPED lin;

            lin = (obveVanLinPED)_LineaDocumento;

            if (lin != null)
            {
                if (!string.IsNullOrWhiteSpace(lin._Escandal))
                {
                    if (EsEscandalloDeDefinicionAmpliada(lin._Escandal))
                        result = lin._Escandal.Trim().ToUpper().StartsWith("AMP");
                    else
                        result = !lin._Escandal.Contains("LIN");
                }

            }

            return result;
        }

        // Líneas añadidas a un pedido desde un escandallo
        public bool _EsComponenteEscandallo()
        {
            // The mirror of _EsPrincipalEscandallo: extended codes ending in "AMP" are components,
            // and other codes are components when they contain "LIN"; lines without a code are
            // neither.
            var lin = (obveVanLinPED)_LineaDocumento;

            if (lin != null)
            {
                if (!string.IsNullOrWhiteSpace(lin._Escandal))
                {
                    if (EsEscandalloDeDefinicionAmpliada(lin._Escandal))
                        return lin._Escandal.TrimEnd().ToUpper().EndsWith("AMP");

                    return lin._Escandal.Contains("LIN");

                }

            }

            return false;
        }

        private bool EsEscandalloDeDefinicionAmpliada(string tcEscandal)
        {
            // Case-insensitive: a code beginning or ending with "AMP" counts as an extended
            // definition.
            return tcEscandal.ToUpper().EndsWith("AMP") || tcEscandal.ToUpper().StartsWith("AMP");
        }

        /// <summary>
        /// Static price snapshot helpers. _PreciosLinea is the one snapshot shared by every line
        /// that has no per-line snapshot of its own.
        /// </summary>
        public static class PRECIOSLINEA
        {
            public static _Extension_Lin_PV.PRECIOSLINEA.PreciosLinea _PreciosLinea = new PreciosLinea();

            public static PreciosLinea _GetNewPreciosLinea()
            {
                return new PreciosLinea();
            }
            /// <summary>
            /// Holds the captured prices, discounts, punto verde, cost and units; _MantenerPrecios
            /// is the lock that switches the helpers from capturing to restoring.
            /// </summary>
            public class PreciosLinea
            {
                // clase para no traspasar precios
                public decimal _Precio { get; set; }
                public decimal _PrecioDivisa { get; set; }

                public decimal _PrecioDivisaIva { get; set; }
                public decimal _PrecioIva { get; set; }
                public decimal _Dto1 { get; set; }
                public decimal _Dto2 { get; set; }
                public decimal _PuntoVerde { get; set; }
                public decimal _Coste { get; set; }
                public decimal _Unidades { get; set; }

                public bool _MantenerPrecios { get; set; }
            }

            /// <summary>
            /// Returns at once when the shared snapshot is locked; otherwise it captures the line's
            /// values into the shared snapshot.
            /// </summary>
            public static void _LetPreciosLinea(_Extension_Lin_PV liniaExtPed, _Extension_Lin_PV.PRECIOSLINEA.PreciosLinea precioslinea = null)
            {
                if (_PreciosLinea._MantenerPrecios)
                    return;

                _LetPreciosLinea((obveVanLinPED)liniaExtPed._LineaDocumento, null);
            }

            /// <summary>
            /// A null snapshot means the shared one; a locked snapshot is left as captured.
            /// </summary>
            public static void _LetPreciosLinea(obveVanLinPED liniaped, PRECIOSLINEA.PreciosLinea precioslinea = null)
            {
                if (precioslinea == null) precioslinea = _PreciosLinea;
                if (precioslinea._MantenerPrecios)
                    return;

                precioslinea._Precio = liniaped._Precio;
                precioslinea._PrecioDivisa = liniaped._PrecioDivisa;
                precioslinea._PrecioDivisaIva = liniaped._PrecioDivisaIva;
                precioslinea._PrecioIva = liniaped._PrecioIva;
                precioslinea._Dto1 = liniaped._Dto1;
                precioslinea._Dto2 = liniaped._Dto2;
                precioslinea._PuntoVerde = liniaped._PuntoVerde;
                precioslinea._Coste = liniaped._Coste;
                precioslinea._Unidades = liniaped._Unidades;
            }

            /// <summary>
            /// Restores only a locked snapshot, the shared one when none is given.
            /// </summary>
            public static void _SetPreciosLinea(_Extension_Lin_PV liniaExtPed, _Extension_Lin_PV.PRECIOSLINEA.PreciosLinea precioslinea = null)
            {
                if (precioslinea == null) precioslinea = _PreciosLinea;
                if (!precioslinea._MantenerPrecios)
                    return;

                _SetPreciosLinea((obveVanLinPED)liniaExtPed._LineaDocumento, precioslinea);
            }

            /// <summary>
            /// Unlike the instance _SetPreciosLinea, punto verde is always written back here,
            /// whatever the line's units.
            /// </summary>
            public static void _SetPreciosLinea(obveVanLinPED liniaped, _Extension_Lin_PV.PRECIOSLINEA.PreciosLinea precioslinea = null)
            {
                if (precioslinea == null) precioslinea = _PreciosLinea;
                if (!precioslinea._MantenerPrecios)
                    return;

                liniaped._Precio = precioslinea._Precio;
                liniaped._PrecioDivisa = precioslinea._PrecioDivisa;
                liniaped._PrecioDivisaIva = precioslinea._PrecioDivisaIva;
                liniaped._PrecioIva = precioslinea._PrecioIva;
                liniaped._Dto1 = precioslinea._Dto1;
                liniaped._Dto2 = precioslinea._Dto2;
                liniaped._PuntoVerde = precioslinea._PuntoVerde;
                liniaped._Coste = precioslinea._Coste;
            }
        }
    }
}
