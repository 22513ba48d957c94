/*
 * Handles one line of a transformation delivery note. Each property setter checks its new value,
 * records it in an ewCampo old/new pair, saves the line through guardarLinea and, for most fields,
 * recalculates the main document's totals. The parent detail collection (loParent) holds the
 * shared state. While _bIsLoading is set, setters only store values. _llIsEscandallo is raised
 * around each guardarLinea call in this file, so setters running during a save skip their checks.
 * An article change passes a delegated pre-check, an article search and a field check before cost,
 * weight and units are recalculated. _Update_Stock later turns the ewCampo pairs and the finished
 * flag into the inputs of an Update_Stocks posting.
 */
namespace CallaBex.S50.Fabricacion.Negocio.Documentos {
    using System;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using Microsoft.VisualBasic;
    using brinoria.articulo;
    using brinoria.@global;
    using velnetor;
    using brinoria.ewbase;
    using CallaBex.S50.Fabricacion.Negocio.Clases;
    using brinoria.db;
    using Microsoft.VisualBasic.CompilerServices;
    public partial class AlbaranTransformacion : DocumentoBase, brinoria.interficies.IDocLineaFabricacion, brinoria.interficies.IDocumentLinea {
        public partial class AlbaranTransformacionDetalle : ewManteTRel<AlbaranTransformacionDetalle.Linia, AlbaranTransformacionDetalle.Clave> {
            public partial class Linia : brinoria.interficies.ILinTRel, brinoria.interficies.IDocLineaFabricacion, brinoria.interficies.IDocumentLinea {
                // <ew:Info>Clase de línea para Albarán de transformación</ew:Info>
                // <ew:Type>Class</ew:Type>
                // <ew:NameSpace>CallaBex.S50.Fabricacion.Negocio.Documentos</ew:NameSpace>
                // Inicio - CallaBex.S50.Fabricacion.ManCom - ResultadoFabricacionLin - Declaración Variables
                [DocumentoBase.ReportProperty("Articulo", "", "Artículo")]
                public string _Articulo {
                    get {
                        return _privateArticulo;
                    }
                    // An article change runs in this order: the refusal and save-state checks,
                    // validation and search, storing, then resetting dependent fields, default
                    // units, saving and totals.
                    set {
                        var loTemp1 = _privateArticulo;
                        var loTemp2 = value;
                        // The comparison uses trimmed text, so a code that differs only in
                        // surrounding spaces counts as no change and nothing below runs.
                        if (loTemp1.Trim() != (loTemp2 != null ? loTemp2.Trim() : null)) {
                            // Outside loading and saving, a line that already has an article and
                            // non-zero units keeps its article. The refusal is reported through
                            // the main document's _Error_Message, not an exception.
                            if (!loParent._bIsLoading == true && loParent._llIsEscandallo == false && !string.IsNullOrWhiteSpace(_privateArticulo) && _Unidades != 0) {
                                // Devolvemos el método sin asignar el nuevo artículo
                                var loTemp3 = (AlbaranTransformacion)(object)loParent._ewMantePrincipal;
                                loTemp3._Error_Message = "No se puede modificar el artículo de la línea, porque existen unidades asignadas.";
                                value = _privateArticulo;
                                return;
                            }
                            // During a save, an article is accepted only on a line that has none,
                            // and it is stored at once, before validation. A line that already has
                            // an article ignores the new code.
                            if (loParent._llIsEscandallo == true) {
                                if (string.IsNullOrWhiteSpace(_privateArticulo)) {
                                    _privateArticulo = value;
                                }
                                else {
                                    return;
                                }
                            }
                            else if (!_ValorCorrectoArticulo(value)) return;
                            // These receive what the article search reports: default units,
                            // weight, units per box, whether the code read was a bar code, and the
                            // article name.
                            var lcArticulo = value.Trim();
                            var lcNombreArticulo = string.Empty;
                            var lnUnidades = 0.0M;
                            var lnPeso = 0.0M;
                            decimal lnUniCaja = 0.0M;
                            bool llEsCodigoBarras = false;
                            if (!(loParent == null)) {
                                // The search rejects the value only when it returns an error while
                                // the document is neither finished nor loading. On success, value
                                // becomes the code that _oArticulo holds after the search, which
                                // may differ from the text typed.
                                if (!_Validar_Articulo(ref lnUnidades, ref lnPeso, ref lnUniCaja, ref llEsCodigoBarras, ref lcNombreArticulo, this, lcArticulo)) {
                                    value = _privateArticulo;
                                    return;
                                }
                                else {
                                    value = _oArticulo._Codigo;
                                }

                                object vValor = value;
                                // CamposTRel_Validar_Valor returning true means the field check
                                // failed, so the previous article is kept.
                                if (loParent.CamposTRel_Validar_Valor("_Articulo", vValor, this)) {
                                    value = _privateArticulo;
                                    return;
                                }
                            }
                            // Valor inicial del campo OldValue
                            _privateArticulo = value;
                            // A null old value becomes empty text so that _Update_Stock can read
                            // it with ToString. The new value is always the accepted code.
                            if (_cArticulo._OldVal == null) _cArticulo._OldVal = string.Empty;
                            _cArticulo._NewVal = value;
                            // Recalcular coste y reiniciar talla, color y acabado
                            if (!loParent._bIsLoading) {
                                _Recalcular_Coste();
                                _Talla = string.Empty;
                                _Color = string.Empty;
                                _Acabado = false;
                            }

                            // Si se han obtenido las unidades al validar el artículo.
                            if (!loParent._bIsLoading && loParent._llIsEscandallo == false && lnUnidades != 0) {
                                _privateUnidades = lnUnidades;
                                _nUnidades._NewVal = lnUnidades;

                                // Si el artículo tiene peso definido.
                                if (_oArticulo._Peso != 0) {
                                    lnPeso = lnUnidades * _oArticulo._Peso;
                                }
                                _privatePeso = lnPeso;
                                _nPeso._NewVal = lnPeso;

                                // recalcular totales en base al número de unidades establecidas
                                var lcUnidades = string.Empty;
                                // After the delegated units handling, the ewCampo pairs are copied
                                // again from _Unidades and _Peso, so they reflect whatever values
                                // that call left in place.
                                ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Unidades(this, lnUnidades, ref lcUnidades);
                                _nUnidades._NewVal = _Unidades;
                                _nPeso._NewVal = _Peso;
                            }

                            // The line is saved only when the setter is not already running inside
                            // a save. _Exportar_Null runs first, and the flag stays raised for the
                            // whole of guardarLinea.
                            if (!(loParent == null) && !loParent._llIsEscandallo) {
                                loParent._Exportar_Null();
                                loParent._llIsEscandallo = true;
                                guardarLinea();
                                loParent._llIsEscandallo = false;
                            }
                            // The main document's totals are recalculated after every accepted
                            // article change outside loading.
                            if (!loParent._bIsLoading) {
                                var loTemp4 = (AlbaranTransformacion)(object)loParent._ewMantePrincipal;
                                loTemp4._CalcularTotales();
                            }
                        }
                    }
                }
                /// <summary>
                /// Backing fields start as empty strings because the setters call Trim on the old
                /// value the first time they compare.
                /// </summary>
                private string _privateEmpresa = "";
                private string _privateNumero = "";
                private string _privateArticulo = "";
                /// <summary>
                /// Setting the name makes sure an Articulo object exists. A non-blank name on a
                /// line whose article has no code clears the warehouse through the _Almacen setter,
                /// which can save the line.
                /// </summary>
                [DocumentoBase.ReportProperty("Nombre", "", "Definición")]
                public string _Nombre {
                    get {
                        return _privateNombre;
                    }
                    set {
                        if (_oArticulo == null) {
                            _oArticulo = new Articulo();
                        }

                        _privateNombre = value;
                        if (String.IsNullOrWhiteSpace(_oArticulo._Codigo) && !String.IsNullOrWhiteSpace(value)) {
                            // Vaciar el almacen
                            _Almacen = string.Empty;
                        }
                    }
                }
                /// <summary>
                /// The size setter works in three steps. Outside loading it calls Validar_Talla. It
                /// then runs the parent's field check, where true means rejected and the old size
                /// is kept. Finally it stores the value only if the trimmed text really differs.
                /// </summary>
                [DocumentoBase.ReportProperty("Talla", "", "Talla")]
                public string _Talla {
                    get {
                        return _privateTalla;
                    }
                    set {
                        if (!(loParent == null) && !loParent._bIsLoading == true && !Validar_Talla(value)) {
                            value = _privateTalla;
                            return;
                        }

                        var loTemp1 = _privateTalla;
                        var loTemp2 = value;
                        // A failed field check does not return. value is reset instead, so the
                        // comparison below finds no change.
                        if ((loTemp1.Trim() != (loTemp2 != null ? loTemp2.Trim() : null)) && !(loParent == null) && loParent.CamposTRel_Validar_Valor("_Talla", value, this)) {
                            value = _privateTalla;
                        }

                        var loTemp3 = _privateTalla;
                        var loTemp4 = value;
                        if (loTemp3.Trim() != (loTemp4 != null ? loTemp4.Trim() : null)) {
                            // The size goes into the line, its ewCampo pair, _oArticulo and the
                            // article's _Stock, and then the line is saved when it has a parent.
                            _privateTalla = value;
                            _cTalla._NewVal = value;
                            _oArticulo._Talla = value;
                            _oArticulo._Stock._Talla = value;

                            if (!(loParent == null)) {
                                loParent._Exportar_Null();
                                loParent._llIsEscandallo = true;
                                guardarLinea();
                                loParent._llIsEscandallo = false;
                            }
                        }
                    }
                }
                /// <summary>
                /// Colour works the same way as size: validation outside loading, the parent's
                /// field check, then storage in the line, the ewCampo pair, the article and its
                /// stock, followed by a save.
                /// </summary>
                [DocumentoBase.ReportProperty("Color", "", "Color")]
                public string _Color {
                    get {
                        return _privateColor;
                    }
                    set {
                        if (!(loParent == null) && !loParent._bIsLoading == true && !Validar_Color(value)) {
                            value = _privateColor;
                            return;
                        }

                        var loTemp5 = _privateColor;
                        var loTemp6 = value;
                        if ((loTemp5.Trim() != (loTemp6 != null ? loTemp6.Trim() : null)) && !(loParent == null) && loParent.CamposTRel_Validar_Valor("_Color", value, this)) {
                            value = _privateColor;
                        }

                        var loTemp7 = _privateColor;
                        var loTemp8 = value;
                        if (loTemp7.Trim() != (loTemp8 != null ? loTemp8.Trim() : null)) {
                            _privateColor = value;
                            _cColor._NewVal = value;
                            _oArticulo._Color = value;
                            _oArticulo._Stock._Color = value;

                            if (!(loParent == null)) {
                                loParent._Exportar_Null();
                                loParent._llIsEscandallo = true;
                                guardarLinea();
                                loParent._llIsEscandallo = false;
                            }
                        }
                    }
                }
                [DocumentoBase.ReportProperty("Almacen", "", "Almacén")]
                public string _Almacen {
                    get {
                        return _privateAlmacen;
                    }
                    set {
                        var loTemp9 = _privateAlmacen;
                        var loTemp10 = value;
                        // A failed field check resets value to the current warehouse, so the block
                        // below is skipped.
                        if ((loTemp9.Trim() != (loTemp10 != null ? loTemp10.Trim() : null)) && !(loParent == null) && loParent.CamposTRel_Validar_Valor("_Almacen", value, this)) {
                            value = _privateAlmacen;
                        }

                        var loTemp11 = _privateAlmacen;
                        var loTemp12 = value;
                        if (loTemp11.Trim() != (loTemp12 != null ? loTemp12.Trim() : null)) {
                            // With an article and non-zero units outside loading, the change is
                            // refused with an error message on the main document. value goes back
                            // to the current warehouse, so the assignments below store the
                            // unchanged value and the line is still saved.
                            if (!loParent._bIsLoading == true && !string.IsNullOrWhiteSpace(_Articulo) && _Unidades != 0) {
                                // Devolvemos el método sin asignar el nuevo almacén
                                var loTemp13 = (AlbaranTransformacion)(object)loParent._ewMantePrincipal;
                                loTemp13._Error_Message = "No se puede modificar el almacén de la línea, porque existen unidades asignadas.";
                                value = _privateAlmacen;
                            }

                            _privateAlmacen = value;
                            _cAlmacen._NewVal = value;

                            if (!(loParent == null)) {
                                loParent._Exportar_Null();
                                loParent._llIsEscandallo = true;
                                guardarLinea();
                                loParent._llIsEscandallo = false;
                            }
                        }
                    }
                }
                /// <summary>
                /// The forecast has no comparison or validation. Every assignment, even of the same
                /// number, stores the value and saves the line when it has a parent.
                /// </summary>
                [DocumentoBase.ReportProperty("Prevision", "wc_unidades", "Previstas")]
                public decimal _Prevision {
                    get {
                        return _privatePrevision;
                    }
                    set {
                        _privatePrevision = value;

                        if (!(loParent == null)) {
                            loParent._Exportar_Null();
                            loParent._llIsEscandallo = true;
                            guardarLinea();
                            loParent._llIsEscandallo = false;
                        }
                    }
                }
                /// <summary>
                /// The units setter drives weight, delegated unit handling, cost, saving and
                /// totals. It is the only setter here that rescales weight.
                /// </summary>
                [DocumentoBase.ReportProperty("Entrada", "wc_unidades", "Unidades")]
                public decimal _Unidades {
                    get {
                        return _privateUnidades;
                    }

                    set {
                        // Si se está cargando el fichero, realizar asignaciones simples, sin ejecutar código
                        if (loParent._bIsLoading || loParent._llIsEscandallo) {
                            if (!loParent._bIsLoading) {
                                _privateUnidades = _Unidades;
                            }
                            else {
                                _privateUnidades = value;
                            }
                            _nUnidades._NewVal = _privateUnidades;
                            return;
                        }
                        // Variable con la información del peso y unidades del artículo informado
                        Dictionary<string, object> loValoresArticulo = new Dictionary<string, object>();
                        // The dictionary collects private-field assignments for _UpdateSilent. The
                        // new units go into both the backing field and the ewCampo before anything
                        // else reads them.
                        _privateUnidades = value;
                        _nUnidades._NewVal = value;
                        // For an article with colours, in a document that uses colours, a missing
                        // size or colour calls _Show_Unidades_Tallas_Colores. When that returns
                        // false, the units are read again from _nUnidades._NewVal as it stands
                        // after the call.
                        if ((string.IsNullOrWhiteSpace(_Talla) || string.IsNullOrWhiteSpace(_Color)) && (loParent._oDocument._llColor && (string.IsNullOrEmpty(_oArticulo._Codigo) ? false : System.Convert.ToBoolean(_oArticulo._Campo("lcolor"))) && !_Show_Unidades_Tallas_Colores(false))) {
                            value = System.Convert.ToDecimal(_nUnidades._NewVal);
                            _privateUnidades = System.Convert.ToDecimal(_nUnidades._NewVal);
                        }

                        // INICIO - Actualizar peso
                        if (((AlbaranTransformacion)(object)loParent._ewMantePrincipal)._llPeso == true) {
                            // The weight is rescaled only when the main document tracks weight
                            // (_llPeso).
                            var ltPesoUnico = 0.0M;

                            // Per-unit weight: when no weight is set yet, it comes from the
                            // article's "peso" field, any ',' taken as the decimal separator and
                            // parsed culture-independently. An empty field gives 0. Otherwise it
                            // is the current weight divided by the previous unit count, e.g. weight 12
                            // over 4 old units gives 3 per unit. With zero old units the whole
                            // weight is kept as the per-unit value.
                            ltPesoUnico = _Peso == 0 ? (string.IsNullOrWhiteSpace(_oArticulo._Codigo) ? "" : (Convert.ToString(_oArticulo._Campo("peso"))).Trim()).Length == 0 ? 0 : System.Convert.ToDecimal((Convert.ToString(_oArticulo._Campo("peso")).Trim()).Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture) : System.Convert.ToDecimal(_nUnidades._OldVal) != decimal.Zero ? _Peso / System.Convert.ToDecimal(_nUnidades._OldVal) : _Peso;

                            // Establecer el peso en base a las unidades
                            loValoresArticulo.Clear();
                            // The new weight is the per-unit weight times the new units; for
                            // example, 3 per unit and 5 units give 15. It is written into
                            // _privatePeso through _UpdateSilent, so the _Peso setter and its
                            // delegated handling do not run.
                            loValoresArticulo.Add("_privatePeso", ltPesoUnico * System.Convert.ToDecimal(_nUnidades._NewVal));
                            _UpdateSilent(loValoresArticulo);
                        }

                        // Recalcular totales en base al número de unidades establecidas
                        var lcUnidades = string.Empty;
                        // Delegated unit handling runs with the recorded units. The cost is then
                        // recalculated, and the ewCampo pair is re-read from _Unidades, so the
                        // value the delegated call left is the one that gets saved.
                        ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Unidades(this, Convert.ToDecimal(_nUnidades._NewVal), ref lcUnidades);

                        _Recalcular_Coste();
                        _nUnidades._NewVal = _Unidades;
                        if (!(loParent == null)) {
                            loParent._Exportar_Null();
                            loParent._llIsEscandallo = true;
                            guardarLinea();
                            loParent._llIsEscandallo = false;
                        }
                        // Totals of the main document are recalculated only outside loading.
                        if (loParent._bIsLoading == false) {
                            var loTemp1 = (AlbaranTransformacion)(object)loParent._ewMantePrincipal;
                            loTemp1._CalcularTotales();
                        }
                    }
                }
                /// <summary>
                /// A new date is recorded in _dFecha and the parent's export is reset, but this
                /// setter does not save the line.
                /// </summary>
                [DocumentoBase.ReportProperty("Fecha", "dd/MM/yyyy", "Fecha")]
                public DateTime _Fecha {
                    get {
                        return _privateFecha;
                    }
                    set {
                        if (_privateFecha != value) {
                            _privateFecha = value;
                            _dFecha._NewVal = value;

                            if (!(loParent == null)) {
                                loParent._Exportar_Null();
                            }
                        }
                    }
                }
                /// <summary>
                /// While loading, only the backing field is set and _nPeso keeps its previous
                /// value. Otherwise the pair is updated and the delegated weight handling runs.
                /// Neither branch saves the line or recalculates totals.
                /// </summary>
                [DocumentoBase.ReportProperty("Peso", "wc_mascarapeso", "Peso")]
                public decimal _Peso {
                    get {
                        return _privatePeso;
                    }
                    set {
                        if (loParent._bIsLoading) {
                            _privatePeso = value;
                        }
                        else {
                            _privatePeso = value;
                            _nPeso._NewVal = value;
                            // recalcular totales en base al peso establecido
                            var lcPeso = string.Empty;
                            ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Peso(this, value, ref lcPeso);
                        }
                    }
                }
                [DocumentoBase.ReportProperty("Coste", "wc_precioven", "Coste")]
                public decimal _Coste {
                    get {
                        return _privateCoste;
                    }
                    set {
                        // The change flag is taken before storing, because after the assignment
                        // the old value can no longer be read.
                        var lbModificado = _Coste != value;
                        _privateCoste = value;

                        // While loading, the cost is only stored. Otherwise the delegated price
                        // handling and the save run only on a real change, while totals are
                        // recalculated on every assignment.
                        if (!loParent._bIsLoading) {

                            if (lbModificado) {
                                // Establecer nuevo precio
                                var lcPrecio = string.Empty;
                                ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Precio(this, value, ref lcPrecio);
                            }

                            // Gestionar los totales.
                            var loTemp1 = (AlbaranTransformacion)(object)loParent._ewMantePrincipal;
                            loTemp1._CalcularTotales();

                            // Exportar el null para todas las acciones del campo precio
                            if (lbModificado && !(loParent == null)) {
                                loParent._Exportar_Null();
                                loParent._llIsEscandallo = true;
                                guardarLinea();
                                loParent._llIsEscandallo = false;
                            }
                        }
                    }
                }
                [DocumentoBase.ReportProperty("Acabado", "", "Acabado")]
                public bool _Acabado {
                    get {
                        return _privateAcabado;
                    }

                    set {
                        // Si la línea es normal
                        _lAcabadoCambiado = false;
                        if (!loParent._bIsLoading) {
                            // The new state is stored before __Update_Extendido runs, so the
                            // extended line handling sees the updated flag.
                            _lAcabadoCambiado = !(_privateAcabado == value);
                            _privateAcabado = value;

                            // Actualizar la información de la línea extendida
                            ExtensionesFabricacionExt.__Update_Extendido(this);
                        }

                        // The value is stored again outside the branch so that loading also keeps
                        // it.
                        _privateAcabado = value;
                    }
                }
                /// <summary>
                /// Reports the line date as the finishing date. Assignments are discarded.
                /// </summary>
                public Nullable<DateTime> _Fecha_Acabado {
                    get {
                        return Convert.ToDateTime(_Fecha);
                    }

                    set {
                    }
                }
                #region variables ampliación emp v2.00 (Extensiones)
                /// <summary>
                /// The line date starts as today, matching the initial _dFecha values set in the
                /// constructor.
                /// </summary>
                private DateTime _privateFecha = DateTime.Today;
                #endregion
                /// <summary>
                /// These old/new pairs cover the fields that affect stock. _Update_Stock fills them
                /// and passes them to _oUpdateStock as its inputs.
                /// </summary>
                protected internal ewCampo _nUnidades = new ewCampo();
                protected internal ewCampo _nPeso = new ewCampo();
                protected internal ewCampo _cTalla = new ewCampo();
                protected internal ewCampo _cColor = new ewCampo();
                protected internal ewCampo _cArticulo = new ewCampo();
                protected internal ewCampo _dFecha = new ewCampo();
                protected internal ewCampo _cAlmacen = new ewCampo();
                /// <summary>
                /// _dCoste holds the line amount, units times cost, not the unit cost. The
                /// constructor does not initialise it.
                /// </summary>
                protected internal ewCampo _dCoste = new ewCampo();
                /// <summary>
                /// Each line has one Update_Stocks object, which is reconfigured on every
                /// _Update_Stock call.
                /// </summary>
                protected internal Update_Stocks _oUpdateStock = new Update_Stocks();
                private string _privateNombre = "";
                private string _privateTalla = "";
                private string _privateColor = "";
                private string _privateAlmacen = "";

                /// <summary>
                /// A plain stored flag, with no side effects on assignment.
                /// </summary>
                [DocumentoBase.ReportProperty("Actcostcom", "", "Actualizar coste artículo componente:")]
                public bool _ActualizarCosteArticuloComponente {
                    get {
                        return _privateActualizarCosteArticuloComponente;
                    }
                    set {
                        _privateActualizarCosteArticuloComponente = value;
                    }
                }

                #region Contructores
                /// <summary>
                /// Old and new values start equal (empty text, zero, today), so a first edit is
                /// compared against these defaults.
                /// </summary>
                public Linia() {
                    _cArticulo._NewVal = _cArticulo._OldVal = "";
                    _dFecha._NewVal = _dFecha._OldVal = System.DateTime.Today;
                    _cAlmacen._NewVal = _cAlmacen._OldVal = "";
                    _nUnidades._NewVal = _nUnidades._OldVal = 0;
                    _nPeso._NewVal = _nPeso._OldVal = 0;
                    _cTalla._NewVal = _cTalla._OldVal = "";
                    _cColor._NewVal = _cColor._OldVal = "";
                }
                #endregion

                /// <summary>
                /// Indica si una fila está plena para poder añadir.
                /// </summary>
                /// <returns></returns>
                /// <remarks></remarks>
                public bool Fila_Plena() {
                    // Una fila está plena si el campo Producto está informado.
                    return !string.IsNullOrWhiteSpace(_Nombre);
                }

                /// <summary>
                /// Obtiene si se puede acceder al detalle de la línea extendida
                /// </summary>
                /// <remarks></remarks>
                public bool _SePuedeAbrir(bool hayFormulario = false) {
                    // Lines that are not finished can always be opened. Only finished lines go
                    // through the extension check, which is also told whether a form is present.
                    bool llAbrir = true;
                    // Comprobar la línea extendida de entrada, para detectar errores en unidades
                    if (_Acabado) {
                        llAbrir = ExtensionesFabricacionExt.__ComprobarAperturaPermitidaExtensiones(this, hayFormulario);
                    }
                    return llAbrir;
                }

                /// <summary>
                /// UpdateSilent() - asigna valores a los campos privados sin pasar por las propiedades
                /// </summary>
                public void _UpdateSilent(Dictionary<string, object> toValores) {
                    // Scans the non-public instance fields of Linia and assigns each one whose
                    // name is a key of toValores. Keys that match no field are ignored. No setter
                    // runs, so no validation, save or totals follow.
                    foreach (FieldInfo loField in typeof(AlbaranTransformacionDetalle.Linia).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)) {
                        if (toValores.ContainsKey(loField.Name)) {
                            try {
                                // _nUnidades is not replaced. Its value must be an ewCampo: that
                                // object's new value becomes the current one, and the previous new
                                // value moves to OldVal. A value of any other type leaves the
                                // field unchanged.
                                if (loField.Name == "_nUnidades") {
                                    var loCampo = toValores[loField.Name] as ewCampo;
                                    if (!(loCampo == null)) {
                                        _nUnidades._OldVal = _nUnidades._NewVal;
                                        _nUnidades._NewVal = Convert.ToDecimal(loCampo._NewVal);
                                    }
                                }
                                else {
                                    // Other fields receive the value as given. A type mismatch
                                    // throws, the error is logged through the parent's data
                                    // access, and the loop continues with the next field.
                                    loField.SetValue(this, toValores[loField.Name]);
                                }
                            }
                            catch (Exception loEx) {
                                loParent._transformacionDA.Registrar_Error(loEx);
                            }
                        }
                    }
                }

                /// <summary>
                /// Stock is posted only for lines that have an article object with a code.
                /// </summary>
                protected internal void _Update_Stock() {
                    if (_oArticulo == null) return;
                    if (string.IsNullOrWhiteSpace(_oArticulo._Codigo)) return;
                    // A flip of the finished flag moves the whole line into or out of stock.
                    // Becoming finished posts units from 0 to _Unidades, the date from the line
                    // date to the document's finishing date, and the amount from 0 to units times
                    // cost; for example, 10 units at 2.5 give 25. Becoming unfinished reverses
                    // this back to zero, with the date going from the document's previous
                    // finishing date to the line date.
                    if (this._lAcabadoCambiado) {
                        // Si se ha pasado a acabado.
                        if (this._Acabado) {
                            this._nUnidades._OldVal = decimal.Zero;
                            this._nUnidades._NewVal = _Unidades;

                            this._dFecha._OldVal = _Fecha;
                            this._dFecha._NewVal = this.loParent._oDocument._Fecha_Acabado;

                            this._dCoste._OldVal = decimal.Zero;
                            this._dCoste._NewVal = this._Unidades * this._Coste;
                        }
                        else {
                            // Si se ha pasado a no acabado
                            this._nUnidades._OldVal = this._Unidades;
                            this._nUnidades._NewVal = 0M;

                            this._dFecha._OldVal = this.loParent._oDocument._lOldFechaAcabado;
                            this._dFecha._NewVal = this._Fecha;

                            this._dCoste._OldVal = (this._Unidades * this._Coste);
                            this._dCoste._NewVal = decimal.Zero;
                        }
                    }
                    else {
                        // With no transition, a finished line keeps the old values as last
                        // recorded and posts only the edits made since then, and an unfinished
                        // line posts zeros.
                        if (this._Acabado) {
                            // Artículo acabado
                            if (this._nUnidades._NewVal != null)
                                this._nUnidades._NewVal = (this._Unidades);

                            this._dFecha._NewVal = this._Fecha_Acabado;

                            // Both amounts are recomputed at the current cost. For example, old 4
                            // and new 6 units at a cost of 2 give 8 and 12.
                            this._dCoste._OldVal = Convert.ToDecimal(this._nUnidades._OldVal) * this._Coste;
                            this._dCoste._NewVal = Convert.ToDecimal(this._nUnidades._NewVal) * this._Coste;
                        }
                        else {
                            // Artículo no acabado
                            this._nUnidades._OldVal = decimal.Zero;
                            this._nUnidades._NewVal = decimal.Zero;

                            this._dFecha._OldVal = (this._Fecha);
                            this._dFecha._NewVal = (this._Fecha);

                            this._dCoste._OldVal = this._dCoste._NewVal = decimal.Zero;
                        }
                    }
                    // The line's ewCampo pairs go to the stock updater. Both amounts take the same
                    // line amount, and the coefficient is fixed at 1.
                    this._oUpdateStock._Documento = Update_Stocks._TipoDocumento.TransformacionDetalle;
                    this._oUpdateStock._Almacen = this._cAlmacen;
                    this._oUpdateStock._Fecha = this._dFecha;
                    this._oUpdateStock._Articulo = this._cArticulo;
                    this._oUpdateStock._oArticulo = this._oArticulo;
                    this._oUpdateStock._Color = this._cColor;
                    this._oUpdateStock._Talla = this._cTalla;
                    this._oUpdateStock._Unidades = this._nUnidades;
                    this._oUpdateStock._Importe1 = this._dCoste;
                    this._oUpdateStock._Importe2 = this._dCoste;
                    this._oUpdateStock._Coef = new ewCampo(1);
                    // The posting runs only when the article code is non-blank before or after the
                    // change. A null old code is first turned into empty text so that ToString can
                    // be called on it.
                    if (_oUpdateStock._Articulo._OldVal == null) _oUpdateStock._Articulo._OldVal = string.Empty;
                    if (!string.IsNullOrWhiteSpace(this._oUpdateStock._Articulo._OldVal.ToString()) || !string.IsNullOrWhiteSpace(this._oUpdateStock._Articulo._NewVal.ToString())) {
                        this._oUpdateStock._Update();
                    }
                    // Records the posted values and resets the flag so that they are not posted twice.
                    this._UpdateEwCampos();
                }

                /// <summary>
                /// Read-only state, operator and _LinkForm all come from the main document, reached
                /// through the parent.
                /// </summary>
                public bool _Solo_Lectura {
                    get {
                        return ((AlbaranTransformacion)(object)loParent._ewMantePrincipal)._Solo_Lectura;
                    }
                }

                public string _Operario {
                    get {
                        return ((AlbaranTransformacion)(object)loParent._ewMantePrincipal)._Operario;
                    }
                }

                /// <summary>
                /// These fixed answers identify the line type to the interfaces: a line rather than
                /// a header, of fabrication and transformation, not production.
                /// </summary>
                public bool _EsCabecera
                {
                    get
                    {
                        return false;
                    }
                }

                public bool _EsFabricacion
                {
                    get
                    {
                        return true;
                    }
                }

                public bool _EsProduccion
                {
                    get
                    {
                        return false;
                    }
                }

                public bool _EsTransformacion
                {
                    get
                    {
                        return true;
                    }
                }

                public object _Parent {
                    get {
                        return loParent;
                    }
                    set {
                        // Inicializamos cAlmacen al que pone el Almacen de la Cabecera si es que no está inicializado ya
                        loParent = (AlbaranTransformacionDetalle)value;
                        // The value must be an AlbaranTransformacionDetalle, or the cast throws.
                        // Unless the main document is loading, an empty warehouse defaults to the
                        // header's warehouse, and that assignment runs the _Almacen setter, which
                        // can save the line.
                        if (!((AlbaranTransformacion)(object)loParent._ewMantePrincipal)._IsLoading && ((string.IsNullOrWhiteSpace(this._Almacen)))) {
                            this._Almacen = ((AlbaranTransformacion)(object)loParent._ewMantePrincipal)._Almacen;
                        }
                    }
                }

                /// <summary>
                /// Lot use depends on the line date. Without an article, the line uses no lots.
                /// </summary>
                public bool _UsaLotes {
                    get {
                        return ((_oArticulo != null && _oArticulo._Con_Lotes(this._Fecha)));
                    }
                }

                public bool _LinkForm {
                    get {
                        return ((AlbaranTransformacion)(object)loParent._ewMantePrincipal)._LinkForm;
                    }
                }

                /// <summary>
                /// Serial-number use comes from the article. Assignments are discarded.
                /// </summary>
                public bool _UsaSeries {
                    get {
                        return _oArticulo != null && _oArticulo._UsaSeries;
                    }
                    set {
                    }
                }

                /// <summary>
                /// The real line number is the same value as _Linea.
                /// </summary>
                public int _LineaReal {
                    get {
                        return _Linea;
                    }
                }

                /// <summary>
                /// No letter, box count or document number applies to these lines, so fixed empty
                /// or zero values are returned.
                /// </summary>
                public string _Letra {
                    get {
                        return string.Empty;
                    }
                }

                public string _NombreArticulo {
                    get {
                        return this._Nombre;
                    }
                }

                public decimal _Cajas {
                    get {
                        return 0;
                    }
                }

                public int _Doc {
                    get {
                        return 0;
                    }
                }

                /// <summary>
                /// Price is always 0 and assignments are discarded. The stock amount is built from
                /// _Coste instead.
                /// </summary>
                public decimal _Precio {
                    get {
                        return 0;
                    }
                    set {
                    }
                }

                /// <summary>
                /// The six discount properties are plain storage with no side effects.
                /// </summary>
                public decimal _Dto1 {
                    get {
                        return _privateDto1;
                    }
                    set {
                        _privateDto1 = value;
                    }
                }

                public decimal _Dto2 {
                    get {
                        return _privateDto2;
                    }
                    set {
                        _privateDto2 = value;
                    }
                }

                public decimal _Dto3 {
                    get {
                        return _privateDto3;
                    }
                    set {
                        _privateDto3 = value;
                    }
                }

                public decimal _Dto4 {
                    get {
                        return _privateDto4;
                    }
                    set {
                        _privateDto4 = value;
                    }
                }

                public decimal _Dto5 {
                    get {
                        return _privateDto5;
                    }
                    set {
                        _privateDto5 = value;
                    }
                }

                public decimal _Dto6 {
                    get {
                        return _privateDto6;
                    }
                    set {
                        _privateDto6 = value;
                    }
                }

                /// <summary>
                /// _Asi is plain storage and starts empty.
                /// </summary>
                private string _privateAsi = string.Empty;
                public string _Asi {
                    get {
                        return _privateAsi;
                    }
                    set {
                        _privateAsi = value;
                    }
                }
                // Final - CallaBex.S50.Fabricacion.ManCom - ResultadoFabricacionLin - Declaración Variables


                // Inicio - CallaBex.S50.Fabricacion.ManCom - AlbaranCompraLinFab - AddLinea
                protected internal void _AddLinia(string tcArticulo, string tcTalla, string tcColor, decimal tnUnidades, decimal tnPeso) {
                    // Builds the line from the given values by writing backing fields and new
                    // values directly, so no setter validation, weight rescaling or totals run.
                    // _Almacen and _Fecha must already hold the values the cost is read for.
                    this._privateArticulo = tcArticulo;
                    this._oArticulo = new Articulo(tcArticulo, "", "");
                    this._privateTalla = tcTalla;
                    this._cTalla._NewVal = tcTalla;
                    this._privateColor = tcColor;
                    this._cColor._NewVal = tcColor;
                    this._privateUnidades = tnUnidades;
                    this._nUnidades._NewVal = tnUnidades;
                    this._privatePeso = tnPeso;
                    this._nPeso._NewVal = tnPeso;

                    // Establecer el coste del artículo inicial
                    _privateCoste = _oArticulo._Coste(_Almacen, _Fecha);

                    // The save runs with _llIsEscandallo raised, as in the setters, which makes
                    // the _Unidades setter keep the current units during it.
                    loParent._llIsEscandallo = true;
                    guardarLinea();
                    loParent._llIsEscandallo = false;
                }
                // Final - CallaBex.S50.Fabricacion.ManCom - AlbaranCompraLinFab - AddLinea

                // Inicio - CallaBex.S50.Fabricacion.ManCom - AlbaranCompraLinFab - Asignar_Unidades_Peso
                protected internal void _Asignar_Unidades_Peso(decimal tnUnidades, decimal tnPeso) {
                    // Sets units and weight together with their ewCampo new values only. No save,
                    // cost or totals follow.
                    this._privateUnidades = tnUnidades;
                    this._nUnidades._NewVal = tnUnidades;
                    this._privatePeso = tnPeso;
                    this._nPeso._NewVal = tnPeso;
                }
                // Final - CallaBex.S50.Fabricacion.ManCom - AlbaranCompraLinFab - Asignar_Unidades_Peso
                #region Ext
                private bool _ValorCorrectoArticulo(string value) {
                    // Runs the delegated before-check for the article field. A rejection copies
                    // its message to the document's error.
                    string lcError = "";
                    var lbRetVal = ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Articulo_Before_Check(this, brinoria.interficies.eCampoDocumentLinea.Articulo, value, ref lcError);
                    if (!lbRetVal) {
                        loParent._oDocument._Error_Message = lcError;
                    }
                    return lbRetVal;
                }
                #endregion
                #region Validar Articulo
                /// <summary>
                /// Searches for the candidate code, filling the ref values with what the article
                /// provides. A search error rejects the article only when the document is neither
                /// finished nor loading; otherwise the article is accepted despite the error.
                /// </summary>
                private bool _Validar_Articulo(ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras, ref string tcNombreArticulo, brinoria.interficies.IDocLineaFabricacion toLinea, string tcCodigoCandidato = "") {
                    var llReturn = true;
                    var lcError = "";
                    // When no article object exists, a new one is created without setting its
                    // code. Otherwise the candidate code is set on it first. The candidate is
                    // passed to the search in both cases.
                    if (_oArticulo == null) {
                        _oArticulo = new Articulo();

                    }
                    else {
                        _oArticulo._Codigo = tcCodigoCandidato;
                    }
                    lcError = _oArticulo._Buscar_Articulo(ref tnUnidades, ref tnPeso, ref tnUniCaja, ref tlEsCodigoBarras, ref tcNombreArticulo, toLinea, tcCodigoCandidato);
                    if (!loParent._oDocument._Acabado && !loParent._bIsLoading && !string.IsNullOrWhiteSpace(lcError)) {
                        llReturn = false;
                        loParent._oDocument._Error_Message = lcError;
                    }
                    return llReturn;
                }
                #region Unidades
                /// <summary>
                /// Weight is written to both the old and new values, so it does not count as a
                /// change. Units go through the _Unidades setter, which rescales weight,
                /// recalculates cost and saves. A zero leaves the matching field untouched, and the
                /// result tells whether units were set.
                /// </summary>
                private bool Asignar_Unidades_Articulo(decimal tnUnidades, decimal tnPeso, decimal tnUniCaja) {
                    bool toReturn = false;

                    if (tnPeso != 0) {
                        _nPeso._NewVal = _nPeso._OldVal = tnPeso;
                    }

                    // Solo actualizamos las unidades si viene informado
                    if (tnUnidades != 0) {
                        _Unidades = tnUnidades;
                        toReturn = true;
                    }

                    return toReturn;
                }

                /// <summary>
                /// Indica si se deben asignar por defecto las unidades para el artículo actual.
                /// </summary>
                /// <remarks></remarks>
                protected virtual bool _Asignar_Unidades_Por_Defecto() {
                    // Default units need both a linked form on the main document and the company
                    // option _InformarUnidadesDefecto.
                    return ((AlbaranTransformacion)(object)loParent._ewMantePrincipal)._LinkForm && EW_GLOBAL._Empresa._InformarUnidadesDefecto;
                }

                /// <summary>
                /// Without the default option, a line with zero units gets no default and false is
                /// returned. Otherwise one box is proposed when the wl_cajas variable is on and the
                /// article has units per box, or else one unit, and true is returned.
                /// </summary>
                private bool Asignar_Unidades_Por_Defecto(ref decimal tnUnidades, ref decimal tnUniCaja) {
                    if (!_Asignar_Unidades_Por_Defecto()) {
                        if (this._Unidades == decimal.Zero)
                            return false;
                    }
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) && Convert.ToDecimal(_oArticulo._Campo("unicaja")) > decimal.Zero) {
                        tnUniCaja = decimal.One;
                    }
                    else {
                        tnUnidades = decimal.One;
                    }
                    return true;
                }
                #endregion
                #endregion
            }
        }
    }
}
