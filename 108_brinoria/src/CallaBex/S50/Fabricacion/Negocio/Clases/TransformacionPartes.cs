/*
 * Manages the grid of cost-part lines attached to a transformation document. It reads rows of
 * d_partes with Tipo_alb = 2 for the company and number of the principal document. Each Linia
 * fills its cost type, cost name and operation name through a data-access object, and stores the
 * answers in dictionaries held by the parent, so all lines share them until _Load sees a different
 * document. Editing a line's start time, end time or duration recalculates its hours-based units
 * and duration text, then calls the parent's CalcularTotales. CalcularTotales adds Coste times
 * Unidades over the loaded lines into the document's parts cost and asks the document to recompute
 * its own totals. Validation problems are reported either as a message in the document's
 * _Mensaje_Error or through the _Error_Validar_transformacionPartes event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.ewbase.Attributes;
using brinoria.botones;
using brinoria.@global;
using CallaBex.S50.Fabricacion.DataAccess;
using CallaBex.S50.Fabricacion.Negocio.Documentos;

namespace CallaBex.S50.Fabricacion.Negocio.Clases
{
    /// <summary>
    /// Grid maintenance over Linia rows keyed by Clave. The constructor defines the columns, and
    /// _Load binds the rows to whatever document _ewMantePrincipal currently holds.
    /// </summary>
    public class TransformacionPartes : ewManteTRel<TransformacionPartes.Linia,TransformacionPartes.Clave>
    {
        /// <summary>
        /// Document that the line setters write error messages into, and whose _LinkForm flag
        /// decides whether bad hour input is refused. The hour setters check it for null first. The
        /// operation setter's empty-value branch reads it directly, so it must be set before an
        /// operation can be cleared.
        /// </summary>
        public AlbaranTransformacion _AlbaranTransformacion;

        #region VARIABLES

        /// <summary>
        /// Company code read from the global variable wc_empresa once, when the instance is
        /// created, and trimmed; later changes to that global are not seen by this instance.
        /// </summary>
        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

        /// <summary>
        /// One data-access object per maintenance. Lines reach it through loParent for every
        /// cost-type, part and operation lookup that misses the shared caches.
        /// </summary>
        private readonly ITransformacionPartesDA _transformacionPartesDA = new TransformacionPartesDA();

        // Cache por número de parte: [numero] = (tipoCoste, nombreCoste)
        internal Dictionary<string, Tuple<string, string>> _dicCachePartes = new Dictionary<string, Tuple<string, string>>();

        // Cache por código de operación: [operacion] = nombre
        internal Dictionary<string, string> _dicCacheOperacion = new Dictionary<string, string>();

        // Cache por código de coste: [tipoCoste] = bool calculo
        internal Dictionary<string, bool> _dicCacheTipoCoste = new Dictionary<string, bool>();

        #endregion

        #region CAMPOS

        /// <summary>
        /// The three masks are static, so they are built once from the global mask dictionary when
        /// the type is first used and shared by every instance. _oMascaraCoste also formats the
        /// Total column and rounds the hours-derived units in RecalcularUnidadesHoras.
        /// </summary>
        static ewMascara _oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal));
        static ewMascara _oMascaraCoste = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
        static ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));

        #endregion

        #region ATRIBUTOS

        /// <summary>
        /// Key set for the maintenance. _Empresa and _Albaran are marked as filters, and _Load
        /// fills both from the principal document, which limits the loaded rows to that document.
        /// _Numero and _Linea are not filters, and _Linea is also excluded from the key.
        /// </summary>
        public class Clave : IClaves
        {
            public ClaveTRel _Empresa { get; set; }
            public ClaveTRel _Numero { get; set; }
            public ClaveTRel _Albaran { get; set; } // Por si tenemos varios albaranes con el mismo número en proveedores diferentes
            public ClaveTRel _Linea { get; set; }

            public Clave()
            {
                _Empresa = new ClaveTRel();
                _Empresa._EsFiltro = true;

                _Numero = new ClaveTRel();
                _Numero._EsFiltro = false;

                _Albaran = new ClaveTRel();
                _Albaran._EsFiltro = true;
                _Albaran._EsClave = false;

                _Linea = new ClaveTRel();
                _Linea._EsFiltro = false;
                _Linea._EsClave = false;
            }

        }

        /// <summary>
        /// One cost-part row whose setters cascade: _Numero fills _TipoCoste and _NombreCoste,
        /// _TipoCoste decides whether hours can be edited, and _Operacion fills _Nombre. The hour
        /// fields recompute each other, _Unidades and the document totals. All of those lookups go
        /// through loParent, so a row needs its parent assigned before those setters run.
        /// </summary>
        public class Linia : ILinTRel
        {
            private string _privateEmpresa = "";
            [FieldName("Empresa")]
            [DisplayName("EMPRESA")]
            [DefaultValue("")]
            [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
            public string _Empresa
            {
                get { return _privateEmpresa; }
                set { _privateEmpresa = value; }
            }

            private string _privateAlbaran = "";
            [FieldName("Albaran")]
            [DisplayName("ALBARAN")]
            [DefaultValue("")]
            [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
            public string _Albaran
            {
                get { return _privateAlbaran; }
                set { _privateAlbaran = value; }
            }

            private string _privateNumero = "";
            [FieldName("Numero")]
            [DisplayName("Número")]
            [brinoria.ewbase.DocumentoBase.ReportProperty("Numero", "", "Número:")]
            [DefaultValue("")]
            [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
            public string _Numero
            {
                get { return _privateNumero; }
                set
                {
                    // The number is stored right-aligned in ten characters after trailing spaces
                    // are trimmed, so "123  " becomes seven spaces followed by "123". The cost
                    // lookup runs only when this normalised form differs from the stored one, so
                    // reassigning the same number, padded or not, causes no query.
                    if (_privateNumero != value.TrimEnd().PadLeft(10))
                    {
                        // The lookup runs before the field is updated, which is why the new padded
                        // number is passed as an argument instead of being read back from _Numero.
                        _AsignarTipoCoste(value.TrimEnd().PadLeft(10));
                    }
                    _privateNumero = value.TrimEnd().PadLeft(10);
                }
            }

            private int _privateLinea;
            public int _Linea
            {
                get { return _privateLinea; }
                set
                {
                    _privateLinea = value;
                }
            }
            
            private string _privateTipoCoste = "";
            [FieldName("TipoCoste")]
            [DisplayName("Tipo Coste")]
            [brinoria.ewbase.DocumentoBase.ReportProperty("TipoCoste", "", "Tipo Coste:")]
            [DefaultValue("")]
            [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
            public string _TipoCoste
            {
                get
                {
                    return _privateTipoCoste;
                }
                set
                {
                    _privateTipoCoste = value;
                    // Every assignment, even of the same code, refreshes lbTipoCalculo from the
                    // parent's cost-type cache. A change of part number therefore immediately
                    // switches whether start and end times accept edits.
                    lbTipoCalculo = CalculoTipoCoste(_privateTipoCoste);
                }
            }

            private string _privateNombreCoste = "";
            [FieldName("NombreCoste")]
            [DisplayName("Nombre Coste")]
            [brinoria.ewbase.DocumentoBase.ReportProperty("NombreCoste", "", "Nombre Coste:")]
            [DefaultValue("")]
            [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
            public string _NombreCoste
            {
                get
                {
                    return _privateNombreCoste;
                }
                set
                {
                    _privateNombreCoste = value;
                }
            }

            /// <summary>
            /// Defaults to the current date and time at construction. The time part is removed only
            /// once the property is assigned, because the setter keeps just value.Date: 14:35 on a
            /// given day becomes midnight of that day.
            /// </summary>
            private DateTime _privateFecha = DateTime.Now;
            [FieldName("Fecha")]
            [DisplayName("Fecha")]
            [brinoria.ewbase.DocumentoBase.ReportProperty("Fecha", "dd/MM/yyyy", "Fecha:")]
            public DateTime _Fecha
            {
                get { return _privateFecha; }
                set { _privateFecha = value.Date; }
            }

            private string _privateOperacion = "";
            [FieldName("Operacion")]
            [DisplayName("Operacion")]
            [brinoria.ewbase.DocumentoBase.ReportProperty("Operacion", "", "Operación:")]
            [DefaultValue("")]
            [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
            public string _Operacion
            {
                get
                {
                    return _privateOperacion;
                }
                set
                {
                    // Clearing an operation that already has a value is refused: the message goes
                    // to the document's _Mensaje_Error and the stored code stays as it was,
                    // because this branch never writes the field. This branch reads loParent and
                    // its document without a null check.
                    if (!string.IsNullOrEmpty(_privateOperacion.Trim()) && string.IsNullOrEmpty(value.Trim()))
                    {
                        loParent._AlbaranTransformacion._Mensaje_Error = "Debe de indicar 'Operación' en las líneas de detalle del parte.";
                        value = _privateOperacion;
                    }
                    else
                    {
                        // When the code changes and the parent's CamposTRel_Validar_Valor returns
                        // true for it, the previous code is put back before assignment. An
                        // unchanged code, or a row with no parent, takes the value as given.
                        if (_privateOperacion.Trim() != value.Trim() && loParent != null && loParent.CamposTRel_Validar_Valor("_Operacion", value, this))
                        {
                            value = _privateOperacion;
                        }
                        _privateOperacion = value;
                        // The name lookup runs after every accepted assignment, including an
                        // unchanged code, and uses the parent's operation cache.
                        _AsignarNombreOperacion(value);
                    }
                }
            }

            private string _privateNombre = "";
            [FieldName("Nombre")]
            [DisplayName("Nombre")]
            [brinoria.ewbase.DocumentoBase.ReportProperty("Nombre", "", "Nombre:")]
            [DefaultValue("")]
            [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
            public string _Nombre
            {
                get { return _privateNombre; }
                set
                {
                    _privateNombre = value;
                }
            }


            private string _privateHoras = "";
            [FieldName("Horas")]
            [DisplayName("Horas")]
            [brinoria.ewbase.DocumentoBase.ReportProperty("Horas", "", "Horas")]
            public string _Horas
            {
                get { return _privateHoras; }
                set
                {
                    // A value that is only the ":" separator of the 99:99 mask is skipped.
                    // Otherwise the setter runs for any non-empty value, even one equal to the
                    // stored value. It runs for an empty value only when that value clears a
                    // non-empty one.
                    if (value.Trim() != ":" && (!string.IsNullOrEmpty(value.Trim()) || value.Trim() != _privateHoras.Trim()))
                    {

                        var loExpresion = new ExpresionesRegulares();

                        // Bad hour formats are refused only while a document is set and linked to
                        // a form (_LinkForm true). With no document, or no form link, the text is
                        // stored unchecked.
                        if (!(loExpresion._Validate(brinoria.enumerations.FormatoExpresionRegular.Hora, value))
                             && loParent._AlbaranTransformacion != null && loParent._AlbaranTransformacion._LinkForm)
                        {
                            loParent._AlbaranTransformacion._Mensaje_Error = "La hora inicial del parte de coste " + value.Trim() + " no tiene un formato correcto.";
                            return;
                        }

                        // The previous value is kept; clearing the hours leaves the end time as it
                        // is.
                        _Horas_old = _Horas;
                        _privateHoras = value;
                        // The parent's _Exportar_Null is called on each accepted change, before
                        // the end time is derived.
                        loParent._Exportar_Null();
                        // While the parent is loading rows, the duration is stored as read and no
                        // end time is derived, so loaded start, end and duration values are not
                        // recomputed against each other.
                        if (loParent._bIsLoading == false)
                        {
                            // The end time is start plus duration, formatted HH:mm: start "08:30"
                            // with duration "02:15" gives "10:45". The _Hora_Fin setter then
                            // recalculates units and writes _Horas back as "02:15". That re-entry
                            // derives "10:45" again, which equals the stored end time, so the
                            // chain stops. When lbTipoCalculo is true, the end-time setter ignores
                            // the value.
                            if (!string.IsNullOrEmpty(_Hora_Ini) && !string.IsNullOrEmpty(_Horas))
                            {
                                var ldHoraIni = Convert.ToDateTime(_Hora_Ini);
                                var ldIntervalos = TimeSpan.Parse(_Horas);
                                var ldT = ldHoraIni.Add(ldIntervalos);
                                _Hora_Fin = ldT.ToString("HH:mm");
                            }
                        }
                    }
                }
            }

            private string _privateHora_Ini = "";
            [FieldName("Hora_Ini")]
            [DisplayName("Hora Ini")]
            [brinoria.ewbase.DocumentoBase.ReportProperty("Hora_Ini", "", "Hora inicio")]
            public string _Hora_Ini
            {
                get { return _privateHora_Ini; }
                set
                {
                    // The start time cannot change when the cost type is a calculated one
                    // (lbTipoCalculo true). An unchanged value or a bare ":" is also ignored.
                    if (lbTipoCalculo == false && value.Trim() != ":" && value.Trim() != _privateHora_Ini.Trim())
                    {
                        var loExpresion = new ExpresionesRegulares();

                        if (!(loExpresion._Validate(brinoria.enumerations.FormatoExpresionRegular.Hora, value))
                             && loParent._AlbaranTransformacion != null && loParent._AlbaranTransformacion._LinkForm)
                        {
                            loParent._AlbaranTransformacion._Mensaje_Error = "La hora inicial del parte de coste " + value.Trim() + " no tiene un formato correcto.";
                            return;
                        }

                        // A start later than the current end is refused with a message; like the
                        // format check, this applies only when the document is linked to a form.
                        // Both strings are parsed with Convert.ToDateTime, so they are compared as
                        // times on the same day: start 08:00 with end 07:30 is refused.
                        if (!string.IsNullOrEmpty(_privateHora_Fin) && DateTime.Compare(Convert.ToDateTime(_privateHora_Fin), Convert.ToDateTime(value)) < 0
                             && loParent._AlbaranTransformacion != null && loParent._AlbaranTransformacion._LinkForm)
                        {
                            loParent._AlbaranTransformacion._Mensaje_Error = "La hora inicial del parte de coste " + value.Trim() + " no puede ser superior a la hora final.";
                            return;
                        }

                        _privateHora_Ini = value;
                        loParent._Exportar_Null();

                        // Units are recalculated only once an end time exists. With only a start
                        // time, units and duration keep their previous values.
                        if (!string.IsNullOrEmpty(_Hora_Fin))
                        {
                            RecalcularUnidadesHoras(_Hora_Ini, _Hora_Fin);
                        }
                    }
                }
            }

            private string _Horas_old = string.Empty;

            private string _privateHora_Fin = "";
            [FieldName("Hora_Fin")]
            [DisplayName("Hora Fin")]
            [brinoria.ewbase.DocumentoBase.ReportProperty("Hora_Fin", "", "Hora fin")]
            public string _Hora_Fin
            {
                get { return _privateHora_Fin; }
                set
                {
                    // Same gating as the start time: the value is ignored for calculated cost
                    // types, for a bare ":" and for an unchanged value.
                    if (lbTipoCalculo == false && value.Trim() != ":" && value.Trim() != _privateHora_Fin.Trim())
                    {
                        var loExpresion = new ExpresionesRegulares();

                        if (!(loExpresion._Validate(brinoria.enumerations.FormatoExpresionRegular.Hora, value))
                             && loParent._AlbaranTransformacion != null && loParent._AlbaranTransformacion._LinkForm)
                        {
                            loParent._AlbaranTransformacion._Mensaje_Error = "La hora final del parte de coste " + value.Trim() + " no tiene un formato correcto.";
                            return;
                        }

                        _privateHora_Fin = value;
                        loParent._Exportar_Null();

                        // The recalculation is called even when the start time is empty;
                        // RecalcularUnidadesHoras then does nothing, because it needs both times.
                        RecalcularUnidadesHoras(_Hora_Ini, _Hora_Fin);
                    }
                }
            }

            private decimal _privateUnidades;
            [FieldName("Unidades")]
            [DisplayName("Unidades")]
            [brinoria.ewbase.DocumentoBase.ReportProperty("Unidades", "wc_unidades", "Unidades:")]
            public decimal _Unidades
            {
                get { return _privateUnidades; }
                set
                {
                    _privateUnidades = value;
                }
            }

            private decimal _privateCoste;
            [FieldName("Coste")]
            [DisplayName("Coste")]
            [brinoria.ewbase.DocumentoBase.ReportProperty("Coste", "wc_precioven", "Coste:")]
            public decimal _Coste
            {
                get { return _privateCoste; }
                set
                {
                    _privateCoste = value;
                }
            }

            private decimal _privateTotal;
            [FieldName("Total")]
            [DisplayName("Total")]
            [brinoria.ewbase.DocumentoBase.ReportProperty("Total", "wc_precioven", "Total:")]
            public decimal _Total
            {
                // The getter always returns Coste times Unidades, whatever was assigned to the
                // property: cost 12.50 with 2.5 units gives 31.25. CalcularTotales adds up this
                // value.
                get { return _Coste * _Unidades; }
                set
                {
                    _privateTotal = value;
                }
            }

            /// <summary>
            /// Owning maintenance. It holds the shared caches and the data-access object, and
            /// receives the total recalculations.
            /// </summary>
            public TransformacionPartes loParent;
            /// <summary>
            /// Untyped access for the framework. The setter casts, so assigning an object of any
            /// other type throws InvalidCastException, while null is accepted.
            /// </summary>
            public Object _Parent { get { return this.loParent; } set { this.loParent = (TransformacionPartes)value; } }

            /// <summary>
            /// True when the data layer reports the row's cost type as calculated. It is set only
            /// through the _TipoCoste setter, and while true it blocks edits of the start and end
            /// times, though not of _Horas.
            /// </summary>
            bool lbTipoCalculo;

            public Linia() { }

            /// <summary>
            /// A row counts as filled when its number holds any non-space character. A blank number
            /// is stored as ten spaces by the _Numero setter, so such a row still counts as empty.
            /// </summary>
            public bool Fila_Plena()
            {
                return !string.IsNullOrWhiteSpace(_Numero);
            }

            public bool _Save()
            {
                return false;
            }
            public bool _Delete()
            {
                return false;
            }
            public void _UpdateSilent(Dictionary<string, Object> toValores)
            {
            }

            /// <summary>
            /// The parameters shadow the properties of the same names; both callers pass the
            /// current property values.
            /// </summary>
            private void RecalcularUnidadesHoras(string _Hora_Ini, string _Hora_Fin)
            {
                if (_Hora_Ini != null && _Hora_Ini != string.Empty && _Hora_Fin != null && _Hora_Fin != string.Empty)
                {
                    // Units are the elapsed hours as a decimal, rounded with the cost mask. For
                    // example, 08:15 to 09:35 is 80 minutes, which is 1.3333 hours before
                    // rounding.
                    _Unidades = _oMascaraCoste.Redondeo(Convert.ToDecimal((Convert.ToDateTime(_Hora_Fin) - Convert.ToDateTime(_Hora_Ini)).TotalHours));

                    var ldHoraIni = Convert.ToDateTime(_Hora_Ini);
                    var ldHoraFin = Convert.ToDateTime(_Hora_Fin);

                    var ldT = ldHoraFin - ldHoraIni;
                    // The duration is written back as hh:mm, so 80 minutes becomes "01:20". This
                    // goes through the _Horas setter, which can reassign _Hora_Fin as described
                    // there.
                    _Horas = ldT.ToString("hh\\:mm");

                    // Totals are refreshed on every recalculation, so the document's parts cost
                    // follows each hour edit straight away.
                    loParent.CalcularTotales();
                }
            }

            /// <summary>
            /// A cache hit returns the stored flag; a miss asks the data layer and adds the answer.
            /// Each cost code is therefore queried at most once per parent, until _Load clears the
            /// cache.
            /// </summary>
            private bool CalculoTipoCoste(string lcCodigo)
            {
                bool llResul = false;

                if (loParent._dicCacheTipoCoste.ContainsKey(lcCodigo))
                {
                    loParent._dicCacheTipoCoste.TryGetValue(lcCodigo, out llResul);
                }
                else
                {
                    llResul = loParent._transformacionPartesDA.ObtenerTipoCalculoCoste(lcCodigo);
                    loParent._dicCacheTipoCoste.Add(lcCodigo, llResul);
                }
                return llResul;
            }

            /// <summary>
            /// Resolves the cost type and name for a padded part number through the parent's part
            /// cache.
            /// </summary>
            private void _AsignarTipoCoste(string numero)
            {

                string lcTipoCoste = string.Empty;
                string lcConcepto = string.Empty;

                if (loParent._dicCachePartes.ContainsKey(numero))
                {
                    // Reads the cached tuple by scanning the dictionary for the key; the
                    // ContainsKey check above guarantees that one entry matches.
                    var ldcache = loParent._dicCachePartes.Where(p => p.Key == numero).FirstOrDefault().Value;
                    lcTipoCoste = ldcache.Item1;
                    lcConcepto = ldcache.Item2;
                }

                // A cached entry whose cost type is blank counts as a miss; the data layer is then
                // asked again and the result replaces any entry under the same key.
                if (string.IsNullOrWhiteSpace(lcTipoCoste))
                {
                    var ldTipoCoste = loParent._transformacionPartesDA.ObtenerTipoCosteParte(numero);
                    lcTipoCoste = ldTipoCoste.Item1;
                    lcConcepto = ldTipoCoste.Item2;
                    loParent._dicCachePartes[numero] = new Tuple<string, string>(lcTipoCoste, lcConcepto);
                }

                // Assigning _TipoCoste also refreshes lbTipoCalculo, so whether the row's hours
                // can be edited follows the new part.
                _TipoCoste = lcTipoCoste;
                _NombreCoste = lcConcepto;
            }

            /// <summary>
            /// A name that is missing or empty in the cache leads to a new data-layer query, and
            /// the result is stored under the same code.
            /// </summary>
            private void _AsignarNombreOperacion(string lcOperacion)
            {
                string lcNombre;
                // On a miss, TryGetValue leaves lcNombre null, which the check below handles the
                // same way as a cached empty name.
                loParent._dicCacheOperacion.TryGetValue(lcOperacion, out lcNombre);

                if (string.IsNullOrEmpty(lcNombre))
                {
                    lcNombre = loParent._transformacionPartesDA.ObtenerNombreOperacion(lcOperacion);
                    loParent._dicCacheOperacion[lcOperacion] = lcNombre;
                }

                _Nombre = lcNombre;
            }
        }
        #endregion

        #region INICIO

        /// <summary>
        /// Rows loaded by _Load, pointing at the base _Items. CalcularTotales iterates this list,
        /// so it stays null until the first load.
        /// </summary>
        public BindingList<Linia> _Lineas { get; set; }

        /// <summary>
        /// Columns and the validation-error hook are set up once per instance.
        /// </summary>
        public TransformacionPartes()
        {
            CrearEstructura();
        }
        #endregion

        #region PRIVATE METHODS

        private void CrearEstructura()
        {
            // Base validation errors are routed through transformacionPartes__Error_Validar_Valor,
            // which re-raises them on this class's own event.
            this._Error_Validar_Valor += new ewManteTRel<Linia, Clave>._Error_Validar_Valor_Handler(transformacionPartes__Error_Validar_Valor);

            // _Condicion starts empty here, but _Load replaces it with the Tipo_alb filter on
            // every load.
            _DataBase = "GESTION";
            _Tabla = "d_partes";
            _Condicion = "";
            _Titulo_Browser = "Buscar parte";

            // The part number column is shown but not editable. Duplicates are allowed, so the
            // same part number can appear on several lines.
            ewCampoTRel loCampoNumero = base._AddCampoTRel("_Numero", "Numero", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoNumero._Editable = false;
            loCampoNumero._MinimumWidth = 60;
            loCampoNumero._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoNumero._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoNumero._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoNumero._ExpandirPunto = false;
            loCampoNumero._FormatString = "";
            loCampoNumero._PermiteDuplicados = true;
            loCampoNumero._TipoColumna = gridColumnsTypes.Texto;
            loCampoNumero._Titulo = "Nº parte";
            loCampoNumero._Updatable = true;
            loCampoNumero._Validar_Asignar_Cargando = false;
            loCampoNumero._Validar_Dato_BaseDatos = "";
            loCampoNumero._Validar_Dato_Campos = "";
            loCampoNumero._Validar_Dato_CampoTRel_Asignar = "";
            loCampoNumero._Validar_Dato_Clave = "";
            loCampoNumero._Validar_Dato_Tabla = "";
            loCampoNumero._Visible = true;

            // This column and the cost name column below (and _Nombre further down) pass no column
            // name and are not updatable. Their values come from the lookups in Linia.
            ewCampoTRel loCampoTipoCoste = base._AddCampoTRel("_TipoCoste", "", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoTipoCoste._Editable = false;
            loCampoTipoCoste._MinimumWidth = 70;
            loCampoTipoCoste._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoTipoCoste._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoTipoCoste._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoTipoCoste._ExpandirPunto = false;
            loCampoTipoCoste._FormatString = "";
            loCampoTipoCoste._PermiteDuplicados = true;
            loCampoTipoCoste._TipoColumna = gridColumnsTypes.Texto;
            loCampoTipoCoste._Titulo = "Tipo coste";
            loCampoTipoCoste._Updatable = false;
            loCampoTipoCoste._Validar_Asignar_Cargando = false;
            loCampoTipoCoste._Validar_Dato_BaseDatos = "";
            loCampoTipoCoste._Validar_Dato_Campos = "";
            loCampoTipoCoste._Validar_Dato_CampoTRel_Asignar = "";
            loCampoTipoCoste._Validar_Dato_Clave = "";
            loCampoTipoCoste._Validar_Dato_Tabla = "";
            loCampoTipoCoste._Visible = true;

            ewCampoTRel loCampoNombreCoste = base._AddCampoTRel("_NombreCoste", "", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoNombreCoste._Editable = false;
            loCampoNombreCoste._MinimumWidth = 150;
            loCampoNombreCoste._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoNombreCoste._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoNombreCoste._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoNombreCoste._ExpandirPunto = false;
            loCampoNombreCoste._FormatString = "";
            loCampoNombreCoste._PermiteDuplicados = true;
            loCampoNombreCoste._TipoColumna = gridColumnsTypes.Texto;
            loCampoNombreCoste._Titulo = "Nombre";
            loCampoNombreCoste._Updatable = false;
            loCampoNombreCoste._Validar_Asignar_Cargando = false;
            loCampoNombreCoste._Validar_Dato_BaseDatos = "";
            loCampoNombreCoste._Validar_Dato_Campos = "";
            loCampoNombreCoste._Validar_Dato_CampoTRel_Asignar = "";
            loCampoNombreCoste._Validar_Dato_Clave = "";
            loCampoNombreCoste._Validar_Dato_Tabla = "";
            loCampoNombreCoste._Visible = true;

            // Added as text, but then given the date column type. The column is editable and
            // updatable.
            ewCampoTRel loCampoFecha = base._AddCampoTRel("_Fecha", "Fecha", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoFecha._Editable = true;
            loCampoFecha._MinimumWidth = 60;
            loCampoFecha._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoFecha._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoFecha._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoFecha._ExpandirPunto = false;
            loCampoFecha._FormatString = "";
            loCampoFecha._PermiteDuplicados = true;
            loCampoFecha._TipoColumna = gridColumnsTypes.Fecha;
            loCampoFecha._Titulo = "Fecha";
            loCampoFecha._Updatable = true;
            loCampoFecha._Validar_Asignar_Cargando = false;
            loCampoFecha._Validar_Dato_BaseDatos = "";
            loCampoFecha._Validar_Dato_Campos = "";
            loCampoFecha._Validar_Dato_CampoTRel_Asignar = "";
            loCampoFecha._Validar_Dato_Clave = "";
            loCampoFecha._Validar_Dato_Tabla = "";
            loCampoFecha._Visible = true;

            // This is the only column validated against another table: codes are checked against
            // CODIGO in the operacion table of GESTION, and NOMBRE is returned. A browser and the
            // OPERACION maintenance are attached for picking a code. Unlike the other columns,
            // validation also runs while loading (_Validar_Asignar_Cargando true).
            ewCampoTRel loCampoOperacion = base._AddCampoTRel("_Operacion", "Operacion", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoOperacion._MinimumWidth = 70;
            loCampoOperacion._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoOperacion._Editable = true;
            loCampoOperacion._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoOperacion._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoOperacion._ExpandirPunto = false;
            loCampoOperacion._FormatString = "";
            loCampoOperacion._PermiteDuplicados = true;
            loCampoOperacion._TipoColumna = gridColumnsTypes.Texto;
            loCampoOperacion._Titulo = "Operación";
            loCampoOperacion._Updatable = true;
            loCampoOperacion._Validar_Dato_BaseDatos = "GESTION";
            loCampoOperacion._Validar_Dato_Campos = "NOMBRE";
            loCampoOperacion._Validar_Asignar_Cargando = true;
            loCampoOperacion._Validar_Dato_Clave = "CODIGO";
            loCampoOperacion._Validar_Dato_Tabla = "operacion";
            loCampoOperacion._Visible = true;
            loCampoOperacion._Browser = new btBrowser();
            loCampoOperacion._Browser._Campos = "Codigo,Nombre";
            loCampoOperacion._Browser._Campo_Predet = "Codigo";
            loCampoOperacion._Browser._Clave = "CODIGO";
            loCampoOperacion._Browser._DataBase = "GESTION";
            loCampoOperacion._Browser._Tabla = "operacion";
            loCampoOperacion._Browser._Titulo = "Buscar Operación";
            loCampoOperacion._Browser._Titulos_Campos = "Código,Nombre";
            loCampoOperacion._Mante = new btMante();
            loCampoOperacion._Mante._NombreManteNet = "OPERACION";

            ewCampoTRel loCampoNombre = base._AddCampoTRel("_Nombre", "", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoNombre._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoNombre._MinimumWidth = 150;
            loCampoNombre._Editable = false;
            loCampoNombre._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoNombre._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoNombre._ExpandirPunto = false;
            loCampoNombre._FormatString = "";
            loCampoNombre._PermiteDuplicados = true;
            loCampoNombre._TipoColumna = gridColumnsTypes.Texto;
            loCampoNombre._Titulo = "Nombre";
            loCampoNombre._Updatable = false;
            loCampoNombre._Validar_Asignar_Cargando = false;
            loCampoNombre._Validar_Dato_BaseDatos = "";
            loCampoNombre._Validar_Dato_Campos = "";
            loCampoNombre._Validar_Dato_CampoTRel_Asignar = "";
            loCampoNombre._Validar_Dato_Clave = "";
            loCampoNombre._Validar_Dato_Tabla = "";
            loCampoNombre._Visible = true;

            // The start, end and duration columns are formatted text with the 99:99 mask. The
            // Linia setters skip a value that is only its ":" separator.
            ewCampoTRel loCampoHoraIni = base._AddCampoTRel("_Hora_Ini", "Hora_ini", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoHoraIni._MinimumWidth = 70;
            loCampoHoraIni._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoHoraIni._Editable = true;
            loCampoHoraIni._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoHoraIni._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoHoraIni._ExpandirPunto = false;
            loCampoHoraIni._PermiteDuplicados = true;
            loCampoHoraIni._TipoColumna = gridColumnsTypes.TextoFormateado;
            loCampoHoraIni._Titulo = "Hora inicio";
            loCampoHoraIni._Updatable = true;
            loCampoHoraIni._Validar_Asignar_Cargando = false;
            loCampoHoraIni._Validar_Dato_BaseDatos = "";
            loCampoHoraIni._Validar_Dato_Campos = "";
            loCampoHoraIni._Validar_Dato_CampoTRel_Asignar = "";
            loCampoHoraIni._Validar_Dato_Clave = "";
            loCampoHoraIni._Validar_Dato_Tabla = "";
            loCampoHoraIni._Visible = true;
            loCampoHoraIni._FormatString = "99:99";

            ewCampoTRel loCampoHoraFin = base._AddCampoTRel("_Hora_Fin", "Hora_fin", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoHoraFin._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoHoraFin._MinimumWidth = 70;
            loCampoHoraFin._Editable = true;
            loCampoHoraFin._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoHoraFin._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoHoraFin._ExpandirPunto = false;
            loCampoHoraFin._PermiteDuplicados = true;
            loCampoHoraFin._TipoColumna = gridColumnsTypes.TextoFormateado;
            loCampoHoraFin._Titulo = "Hora fin";
            loCampoHoraFin._Updatable = true;
            loCampoHoraFin._Validar_Asignar_Cargando = false;
            loCampoHoraFin._Validar_Dato_BaseDatos = "";
            loCampoHoraFin._Validar_Dato_Campos = "";
            loCampoHoraFin._Validar_Dato_CampoTRel_Asignar = "";
            loCampoHoraFin._Validar_Dato_Clave = "";
            loCampoHoraFin._Validar_Dato_Tabla = "";
            loCampoHoraFin._Visible = true;
            loCampoHoraFin._FormatString = "99:99";

            ewCampoTRel loCampoHoraDif = base._AddCampoTRel("_Horas", "Horas", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoHoraDif._MinimumWidth = 60;
            loCampoHoraDif._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoHoraDif._Editable = true;
            loCampoHoraDif._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoHoraDif._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoHoraDif._ExpandirPunto = false;
            loCampoHoraDif._PermiteDuplicados = true;
            loCampoHoraDif._TipoColumna = gridColumnsTypes.TextoFormateado;
            loCampoHoraDif._Titulo = "Horas";
            loCampoHoraDif._Updatable = true;
            loCampoHoraDif._Validar_Asignar_Cargando = false;
            loCampoHoraDif._Validar_Dato_BaseDatos = "";
            loCampoHoraDif._Validar_Dato_Campos = "";
            loCampoHoraDif._Validar_Dato_CampoTRel_Asignar = "";
            loCampoHoraDif._Validar_Dato_Clave = "";
            loCampoHoraDif._Validar_Dato_Tabla = "";
            loCampoHoraDif._Visible = true;
            loCampoHoraDif._FormatString = "99:99";

            // Units and cost are editable numbers formatted by the static masks. Units are
            // displayed with the units mask, although the hour recalculation rounds them with the
            // cost mask.
            ewCampoTRel loCampoUnidades = base._AddCampoTRel("_Unidades", "Unidades", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoUnidades._MinimumWidth = 70;
            loCampoUnidades._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoUnidades._Editable = true;
            loCampoUnidades._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoUnidades._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoUnidades._ExpandirPunto = false;
            loCampoUnidades._FormatString = "";
            loCampoUnidades._PermiteDuplicados = true;
            loCampoUnidades._TipoColumna = gridColumnsTypes.Número;
            loCampoUnidades._Titulo = "Unidades";
            loCampoUnidades._Updatable = true;
            loCampoUnidades._Validar_Asignar_Cargando = false;
            loCampoUnidades._Validar_Dato_BaseDatos = "";
            loCampoUnidades._Validar_Dato_Campos = "";
            loCampoUnidades._Validar_Dato_CampoTRel_Asignar = "";
            loCampoUnidades._Validar_Dato_Clave = "";
            loCampoUnidades._Validar_Dato_Tabla = "";
            loCampoUnidades._Visible = true;
            loCampoUnidades._Mascara = _oMascaraUnidades;

            ewCampoTRel loCampoCoste = base._AddCampoTRel("_Coste", "Coste", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoCoste._MinimumWidth = 70;
            loCampoCoste._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoCoste._Editable = true;
            loCampoCoste._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoCoste._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoCoste._ExpandirPunto = false;
            loCampoCoste._FormatString = "";
            loCampoCoste._PermiteDuplicados = true;
            loCampoCoste._TipoColumna = gridColumnsTypes.Número;
            loCampoCoste._Titulo = "Coste";
            loCampoCoste._Updatable = true;
            loCampoCoste._Validar_Asignar_Cargando = false;
            loCampoCoste._Validar_Dato_BaseDatos = "";
            loCampoCoste._Validar_Dato_Campos = "";
            loCampoCoste._Validar_Dato_CampoTRel_Asignar = "";
            loCampoCoste._Validar_Dato_Clave = "";
            loCampoCoste._Validar_Dato_Tabla = "";
            loCampoCoste._Visible = true;
            loCampoCoste._Mascara = _oMascaraCoste;

            // Total is read-only in the grid and sized to its header. Its value is the Linia
            // getter, Coste times Unidades.
            ewCampoTRel loCampoTotal = base._AddCampoTRel("_Total", "Total", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoTotal._AnchoColumna = new decimal(7);
            loCampoTotal._MinimumWidth = 80;
            loCampoTotal._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.ColumnHeader;
            loCampoTotal._Editable = false;
            loCampoTotal._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoTotal._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoTotal._ExpandirPunto = false;
            loCampoTotal._FormatString = "";
            loCampoTotal._PermiteDuplicados = true;
            loCampoTotal._TipoColumna = gridColumnsTypes.Número;
            loCampoTotal._Titulo = "Total coste";
            loCampoTotal._Updatable = true;
            loCampoTotal._Validar_Asignar_Cargando = false;
            loCampoTotal._Validar_Dato_BaseDatos = "";
            loCampoTotal._Validar_Dato_Campos = "";
            loCampoTotal._Validar_Dato_CampoTRel_Asignar = "";
            loCampoTotal._Validar_Dato_Clave = "";
            loCampoTotal._Validar_Dato_Tabla = "";
            loCampoTotal._Visible = true;
            loCampoTotal._Mascara = _oMascaraCoste;

            // The company, document number and line columns are hidden. Company and document
            // number come from the keys that _Load fills.
            ewCampoTRel loCampoEmpresa = base._AddCampoTRel("_Empresa", "Empresa", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoEmpresa._Editable = false;
            loCampoEmpresa._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoEmpresa._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoEmpresa._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoEmpresa._ExpandirPunto = false;
            loCampoEmpresa._FormatString = "";
            loCampoEmpresa._PermiteDuplicados = true;
            loCampoEmpresa._TipoColumna = gridColumnsTypes.Texto;
            loCampoEmpresa._Titulo = "Empresa";
            loCampoEmpresa._Updatable = true;
            loCampoEmpresa._Validar_Asignar_Cargando = false;
            loCampoEmpresa._Validar_Dato_BaseDatos = "";
            loCampoEmpresa._Validar_Dato_Campos = "";
            loCampoEmpresa._Validar_Dato_CampoTRel_Asignar = "";
            loCampoEmpresa._Validar_Dato_Clave = "";
            loCampoEmpresa._Validar_Dato_Tabla = "";
            loCampoEmpresa._Visible = false;

            ewCampoTRel loCampoAlbaran = base._AddCampoTRel("_Albaran", "Albaran", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoEmpresa._Editable = false;
            loCampoEmpresa._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoAlbaran._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoAlbaran._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoAlbaran._ExpandirPunto = false;
            loCampoAlbaran._FormatString = "";
            loCampoAlbaran._PermiteDuplicados = true;
            loCampoAlbaran._TipoColumna = gridColumnsTypes.Texto;
            loCampoAlbaran._Titulo = "Albaran";
            loCampoAlbaran._Updatable = true;
            loCampoAlbaran._Validar_Asignar_Cargando = false;
            loCampoAlbaran._Validar_Dato_BaseDatos = "";
            loCampoAlbaran._Validar_Dato_Campos = "";
            loCampoAlbaran._Validar_Dato_CampoTRel_Asignar = "";
            loCampoAlbaran._Validar_Dato_Clave = "";
            loCampoAlbaran._Validar_Dato_Tabla = "";
            loCampoAlbaran._Visible = false;

            // The line number is a hidden integer column.
            ewCampoTRel loCampoLinea = base._AddCampoTRel("_Linea", "Linea", true, true, true, "", gridColumnsTypes.Texto, null, 0);
            loCampoLinea._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoLinea._Editable = true;
            loCampoLinea._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoLinea._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoLinea._ExpandirPunto = false;
            loCampoLinea._FormatString = "";
            loCampoLinea._PermiteDuplicados = true;
            loCampoLinea._TipoColumna = gridColumnsTypes.Entero;
            loCampoLinea._Titulo = "LINEA";
            loCampoLinea._Updatable = true;
            loCampoLinea._Validar_Asignar_Cargando = false;
            loCampoLinea._Validar_Dato_BaseDatos = "";
            loCampoLinea._Validar_Dato_Campos = "";
            loCampoLinea._Validar_Dato_CampoTRel_Asignar = "";
            loCampoLinea._Validar_Dato_Clave = "";
            loCampoLinea._Validar_Dato_Tabla = "";
            loCampoLinea._Visible = false;
        }

        /// <summary>
        /// Forwards the message and refreshes the grid only when something subscribes to
        /// _Error_Validar_transformacionPartes. With no subscriber, the message is dropped and no
        /// refresh happens.
        /// </summary>
        private void transformacionPartes__Error_Validar_Valor(string errorMessage)
        {
            if (_Error_Validar_transformacionPartes != null)
            {
                _Error_Validar_transformacionPartes(errorMessage);
                _Refresh("");
            }
        }
        #endregion

        #region OVERRIDE

        public override void _Load()
        {
            // When the principal document's company or number differs from the stored key values,
            // the three caches are cleared, so answers looked up for the previous document are not
            // reused. Reloading the same document keeps them.
            if (Convert.ToString(_Claves._Empresa._Valor) != ((AlbaranTransformacion)_ewMantePrincipal)._Empresa || Convert.ToString(_Claves._Albaran._Valor) != ((AlbaranTransformacion)_ewMantePrincipal)._Numero)
            {
                _dicCachePartes.Clear();
                _dicCacheOperacion.Clear();
                _dicCacheTipoCoste.Clear();
            }
            // The keys are then set from the document, so the base load reads only that document's
            // parts.
            _Claves._Empresa._Valor = ((AlbaranTransformacion)_ewMantePrincipal)._Empresa;
            _Claves._Albaran._Valor = ((AlbaranTransformacion)_ewMantePrincipal)._Numero;

            _Condicion = "d_partes.Tipo_alb = 2"; // De transformación
            base._Load();
            // _Lineas must point to the loaded items before CalcularTotales below, which iterates
            // it.
            _Lineas = _Items;

            if (_ManteGrid != null)
            {
                // The grid is made editable again on each load and locked only when the document
                // is finished (_Acabado) or transferred (_Traspasado).
                _ManteGrid._ReadOnly = false;
                if (((AlbaranTransformacion)_ewMantePrincipal)._Acabado == true || ((AlbaranTransformacion)_ewMantePrincipal)._Traspasado == true)
                {
                    _ManteGrid._ReadOnly = true;
                }
            }

            CalcularTotales();
        }

        /// <summary>
        /// Resets the document's parts cost, adds each line's _Total, then lets the document
        /// recompute its totals. For example, 2.5 units at 12.00 and 1 unit at 8.40 give 30.00 +
        /// 8.40 = 38.40. With no rows loaded, the parts cost is left at zero and the document's own
        /// recalculation is not called.
        /// </summary>
        public void CalcularTotales()
        {
            ((AlbaranTransformacion)_ewMantePrincipal)._Total_Coste_Partes = 0;
            if (_Lineas != null)
            {
                foreach (Linia loLinea in _Lineas)
                {
                    ((AlbaranTransformacion)_ewMantePrincipal)._Total_Coste_Partes += loLinea._Total;
                }
                ((AlbaranTransformacion)_ewMantePrincipal)._CalcularTotales();
            }
        }

        /// <summary>
        /// Totals are recalculated only when the base deletion succeeds; a failed delete leaves
        /// them unchanged.
        /// </summary>
        public override bool _DeleteItem(Linia toItem)
        {
            bool llResultado = base._DeleteItem(toItem);
            if (llResultado)
            {
                CalcularTotales();
            }
            return llResultado;
        }
        #endregion

        #region EVENTS

        /// <summary>
        /// Handler signature for validation messages forwarded from the base _Error_Validar_Valor
        /// event.
        /// </summary>
        public delegate void _Error_Validar_transformacionPartes_Handler(string tcErrorMessage);
        public event _Error_Validar_transformacionPartes_Handler _Error_Validar_transformacionPartes;
        #endregion
    }
}
