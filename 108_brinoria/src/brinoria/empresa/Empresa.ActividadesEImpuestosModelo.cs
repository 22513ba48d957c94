/*
 * Holds the nested data classes of Empresa. Three of them are grid-line collections derived from
 * ewManteTRel: the activity lines of a model, the tax-type lines of a model (Gestion.modtipo) and
 * the SII authorisation codes (Comunes.siiautoriz). Each collection's constructor sets the
 * structure and its key values, and CrearEstructura declares which columns map to fields, which
 * are shown or editable, and how one column is validated. Each row object reaches its collection
 * through _Parent: tax-type rows use it to validate a new code, and authorisation-code rows use it
 * to keep a single default. ConfigTPV exposes typed properties that read and write the _NewVal of
 * entries in two keyed dictionaries.
 */
using System;
using System.CodeDom;
using System.Reflection;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Xml.Serialization;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Linq.Expressions;
using brinoria.interficies;
using brinoria.contabilidad;

namespace brinoria.empresa
{
    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa, IGestionTipoIVA
    {
        #region ActividadesModelo
        /// <summary>
        /// Esta clase es la que interviene en el manejo de los datos de las actividades.
        /// </summary>
        public partial class ActividadesModelo : ewManteTRel<Empresa.ActividadesModelo.ActividadModelo, Empresa.ActividadesModelo.Clave>
        {
            #region ActividadModelo
            public partial class ActividadModelo : ILinTRel
            {
                /// <summary>
                /// Propiedad que expone y valida la información de Regimen Combo.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Regimen Combo.
                /// </remarks>
                public string _RegimenCombo
                {
                    get
                    {
                        // Only an integer that matches a member of
                        // eRegimenesActividadesModelosCanarias is turned into its description. Any
                        // other stored number, such as one no member has, yields "" instead of
                        // reaching the description helper.
                        if (Enum.IsDefined(typeof(eRegimenesActividadesModelosCanarias), _nRegimen))
                        {
                            return FUNCTIONS._GetEnumDescription((eRegimenesActividadesModelosCanarias)_nRegimen);
                        }
                        else
                        {
                            return "";
                        }
                    }
                    set
                    {
                        // A null coming from the combo is turned into "" so that the description
                        // lookup always receives a string; Ordinario is passed to that lookup as
                        // its second argument.
                        if (value == null)
                            value = "";
                        eRegimenesActividadesModelosCanarias lTemporal;
                        lTemporal = FUNCTIONS._GetEnumFromDescription<eRegimenesActividadesModelosCanarias>(value, eRegimenesActividadesModelosCanarias.Ordinario);
                        // The regimen is kept only as its integer, so this text property and the
                        // numeric field are one piece of state: the getter above reads back from
                        // this same _nRegimen.
                        this._nRegimen = (int)lTemporal;
                    }
                }

                /// <summary>
                /// Propiedad que expone y valida la información de Definicion.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Definicion.
                /// </remarks>
                public string _Definicion
                {
                    get
                    {
                        return this._cDefinicion;
                    }
                    set
                    {
                        this._cDefinicion = value;
                    }
                }
                public int _Linea { get { return this._nLinea; } set { this._nLinea = value; } }
                public bool _Deleted { get { return _lDeleted; } set { _lDeleted = value; } }
                /// <summary>
                /// The cast throws InvalidCastException for any object that is not an
                /// ActividadesModelo, while null is accepted and simply clears the parent.
                /// </summary>
                public object _Parent { get { return _oParent; } set { _oParent = (ActividadesModelo)value; } }

                #region >>>>>>>>>>>>>>>>>>>>>> ZonaInformacion
                /// <summary>
                /// Evalua si la línea esta rellena o no.
                /// </summary>
                /// <returns>Es vàlida o no</returns>
                #endregion ZonaInformacion
                public bool Fila_Plena()
                {
                    // A line counts as filled when either the definition or the epigraph has
                    // visible text. For example, definition "   " with epigraph "A" gives true,
                    // and both null, empty or whitespace gives false.
                    return !(string.IsNullOrWhiteSpace(this._cDefinicion) && string.IsNullOrWhiteSpace(this._cEpigrafe));
                }
            }
            #endregion
        }
        #endregion

        #region TiposImpuestosModelo
        /// <summary>
        /// Esta clase es la que interviene en el manejo de los datos de los tipos de iva del modelo.
        /// </summary>
        public class TiposImpuestosModelo : ewManteTRel<Empresa.TiposImpuestosModelo.TipoImpuestoModelo, Empresa.TiposImpuestosModelo.Clave>
        {
            /// <summary>
            /// Chooses between the IGIC and IVA wording in captions and error messages. Only the
            /// three-argument constructor sets it, so rows built through the default constructor
            /// use the IVA texts.
            /// </summary>
            private bool _lIgic;

            #region ZonaInformacion

            #region >>>>>>>>>>>>>>>>>>>>>> Constructor
            /// <summary>
            /// Constructor Basico de la clase.
            /// </summary>
            /// <returns>Nuevo TiposImpuestosModelo</returns>
            #endregion
            #endregion
            public TiposImpuestosModelo()
            {
                // _lIgic is still false here, so every caption and message built by
                // CrearEstructura says IVA.
                this.CrearEstructura();
            }
            /// <summary>
            /// _lIgic must be assigned before CrearEstructura runs, because the structure copies
            /// DescripcionTipoIva into fixed strings. If the order were reversed, an IGIC model
            /// would still show "Tipo de IVA". The empresa and modelo values are stored into the
            /// keys that Clave marks as filters.
            /// </summary>
            public TiposImpuestosModelo(string tcEmpresa, string tcModelo, bool tlIgic)
            {
                this._lIgic = tlIgic;
                this.CrearEstructura();
                this._Claves._Empresa._Valor = tcEmpresa;
                this._Claves._Modelo._Valor = tcModelo;
            }
            /// <summary>
            /// Returns the tax name used in the grid caption and both error texts; with tlIgic true
            /// the caption becomes "Tipo de IGIC".
            /// </summary>
            private string DescripcionTipoIva()
            {
                if (this._lIgic)
                {
                    return "IGIC";
                }
                else
                {
                    return "IVA";
                }
            }
            #region >>>>>>>>>>>>>>>>>>>>>> CrearEstructura
            /// <summary>
            /// Es la encargada de crear la estructura de la clase.
            /// </summary>
            /// <returns></returns>
            #endregion
            private void CrearEstructura()
            {
                // Lines are read from and written to the modtipo table of the Gestion database,
                // with no extra condition beyond the key filters.
                this._DataBase = "Gestion";
                this._Tabla = "modtipo";
                this._Condicion = "";

                // The four key-like columns are hidden and not editable, but updatable, so their
                // values are still written with each line.
                this._AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Modelo", "Modelo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Tipo", "Tipo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");

                // This is the only editable column. The returned column object is kept so that its
                // duplicate and lookup settings can be adjusted below.
                ewCampoTRel lcol = this._AddCampoTRel("_Tipo_Iva", "Tipo_Iva", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Tipo de " + DescripcionTipoIva());
                // With duplicates disabled, the same tax code cannot appear on two lines of one
                // model; _Error_Duplicados below supplies the message for that case.
                lcol._PermiteDuplicados = false;

                // These lookup settings point the column at the Tipo_Iva table in Gestion, with
                // Codigo as key and Nombre as the field. _Definicion is named as the column to
                // receive the value, also while loading.
                lcol._Validar_Dato_BaseDatos = "Gestion";
                lcol._Validar_Dato_Tabla = "Tipo_Iva";
                lcol._Validar_Dato_Clave = "Codigo";
                lcol._Validar_Dato_Campos = "Nombre";
                lcol._Validar_Asignar_Cargando = true;
                lcol._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                lcol._Error_Validar_Dato = "El código de " + DescripcionTipoIva() + " indicado no existe.";
                // The column gets a tax-type browser and a maintenance button tied to the TIPO_IVA
                // maintenance screen.
                lcol._Browser = new btBrowTipoIva();
                lcol._Mante = new btMante();
                lcol._Mante._NombreManteNet = "TIPO_IVA";
                lcol._Error_Duplicados = "Este código de " + DescripcionTipoIva() + " ya se ha entrado previamente.";

                // Unlike every column above, _Definicion is registered with an empty field name
                // and Updatable.No. It is visible but read-only in the grid.
                this._AddCampoTRel("_Definicion", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Definición");
            }

            #region Clases
            #region Clave
            /// <summary>
            /// Key of the tax-type collection. Empresa and Modelo are filter keys, and _Linea is
            /// marked as the line-number key rather than a filter. No key is declared for the _Tipo
            /// column.
            /// </summary>
            public class Clave : IClaves
            {
                /// <summary>
                /// Propiedad que expone y valida la información de Empresa.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Empresa.
                /// </remarks>
                public ClaveTRel _Empresa { get; set; }
                /// <summary>
                /// Propiedad que expone y valida la información de Modelo.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Modelo.
                /// </remarks>
                public ClaveTRel _Modelo { get; set; }
                /// <summary>
                /// Propiedad que expone y valida la información de Linea.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Linea.
                /// </remarks>
                public ClaveTRel _Linea { get; set; }
                public Clave()
                {
                    this._Empresa = new ClaveTRel();
                    this._Empresa._EsFiltro = true;

                    this._Modelo = new ClaveTRel();
                    this._Modelo._EsFiltro = true;
                    // Modelo starts as "", while Empresa is left without a value until the
                    // three-argument constructor assigns both.
                    this._Modelo._Valor = "";

                    this._Linea = new ClaveTRel();
                    this._Linea._EsFiltro = false;
                    this._Linea._EsCampoLinea = true;
                }
            }
            #endregion
            #region TipoImpuestoModelo
            public class TipoImpuestoModelo: ILinTRel
            {
                /// <summary>
                /// Back-reference to the owning collection, set through _Parent. While it is null,
                /// _Tipo_Iva accepts any value without validation.
                /// </summary>
                private Empresa.TiposImpuestosModelo loParent;

                private string _cEmpresa = "";
                private string _cModelo = string.Empty;
                private string _cTipo = string.Empty;
                private string _cTipo_Iva = string.Empty;
                private string _cDefinicion = "";
                /// <summary>
                /// New lines start at line number 1 until the collection assigns another through
                /// _Linea.
                /// </summary>
                private int _nLinea = 1;

                #region >>>>>>>>>>>>>>>>>>>>>> Constructor
                /// <summary>
                /// Constructor Basico de la clase.
                /// </summary>
                /// <returns>Nuevo TipoImpuestoModelo</returns>
                #endregion
                public TipoImpuestoModelo()
                {

                }
                #region >>>>>>>>>>>>>>>>>>>>>> ZonaInformacion

                /// <summary>
                /// Propiedad que expone y valida la información de Empresa.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Empresa.
                /// </remarks>
                public string _Empresa
                {
                    get
                    {
                        return this._cEmpresa;
                    }
                    set
                    {
                        this._cEmpresa = value;
                    }
                }

                /// <summary>
                /// Propiedad que expone y valida la información de Modelo.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Modelo.
                /// </remarks>
                public string _Modelo
                {
                    get
                    {
                        return this._cModelo;
                    }
                    set
                    {
                        this._cModelo = value;
                    }
                }

                /// <summary>
                /// Propiedad que expone y valida la información de Tipo.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Tipo.
                /// </remarks>
                public string _Tipo { get { return _cTipo; } set { _cTipo = value; } }

                /// <summary>
                /// Propiedad que expone y valida la información de Tipo Iva.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Tipo Iva.
                /// </remarks>
                public string _Tipo_Iva
                {
                    get
                    {

                        return this._cTipo_Iva;
                    }
                    set
                    {
                        // Validation runs only when the code actually changes, so assigning the
                        // current value again never calls the parent's validator.
                        if (this._cTipo_Iva != value)
                        { 
                            // A true result from CamposTRel_Validar_Valor is treated as a
                            // rejection: the incoming value is replaced with the current one. For
                            // example, current "03", new "99" and a true result leave the field at
                            // "03".
                            if(this.loParent != null && loParent.CamposTRel_Validar_Valor("_Tipo_Iva", value, this))
                            {
                                value = this._cTipo_Iva; 
                            }
                        }
                        // After a rejection, value equals the stored code again, so this check
                        // leaves the field untouched. Otherwise it stores the new code.
                        if (this._cTipo_Iva != value)
                        {
                            this._cTipo_Iva = value;
                        }

                    }


                }

                /// <summary>
                /// Propiedad que expone y valida la información de Definicion.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Definicion.
                /// </remarks>
                public string _Definicion
                {
                    get
                    {
                        return this._cDefinicion;
                    }
                    set
                    {
                        this._cDefinicion = value;
                    }
                }
                public int _Linea { get { return this._nLinea; } set { this._nLinea = value; } }
                /// <summary>
                /// Stores the owner for validation. The cast throws InvalidCastException for any
                /// non-TiposImpuestosModelo object, and null detaches the line.
                /// </summary>
                public object _Parent { get { return loParent; } set { loParent = (TiposImpuestosModelo)value; } }
                #endregion
                #region >>>>>>>>>>>>>>>>>>>>>> ZonaInformacion
                /// <summary>
                /// Evalua si la línea esta rellena o no.
                /// </summary>
                /// <returns>Es vàlida o no</returns>
                #endregion ZonaInformacion
                public bool Fila_Plena()
                {
                    // Only the exact empty string counts as unfilled. Unlike the activity lines, a
                    // code of spaces still makes the row count as filled.
                    return this._Tipo_Iva != "";
                }
            }
            #endregion
            #endregion
        }
        #endregion

        #region CodigosAutorizacionSII
        /// <summary>
        /// Esta clase es la que interviene en el manejo de los datos de los códigos de autorización del SII.
        /// </summary>
        public class CodigosAutorizacionSII : ewManteTRel<Empresa.CodigosAutorizacionSII.CodigoAutorizacion, Empresa.CodigosAutorizacionSII.Clave>
        {
            #region >>>>>>>>>>>>>>>>>>>>>> Constructor
            /// <summary>
            /// Constructor Basico de la clase.
            /// </summary>
            /// <returns>Nuevo CodigosAutorizacionSII</returns>
            #endregion
            public CodigosAutorizacionSII()
            {
                this.CrearEstructura();
            }
            /// <summary>
            /// The structure is built first, then the empresa and territory values are placed into
            /// the two filter keys. The territory is an int, matching the Clave default of 0.
            /// </summary>
            public CodigosAutorizacionSII(string tcEmpresa, int tnTerritorio)
            {
                this.CrearEstructura();
                this._Claves._Empresa._Valor = tcEmpresa;
                this._Claves._Territorio._Valor = tnTerritorio;
            }

            #region >>>>>>>>>>>>>>>>>>>>>> CrearEstructura
            /// <summary>
            /// Es la encargada de crear la estructura de la clase.
            /// </summary>
            /// <returns></returns>
            #endregion
            private void CrearEstructura()
            {
                // Authorisation codes live in the siiautoriz table of the Comunes database, not in
                // Gestion like the tax types.
                this._DataBase = "Comunes";
                this._Tabla = "siiautoriz";
                this._Condicion = "";

                this._AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Territorio", "Territorio", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                // The default flag is a narrow boolean column. Its exclusive behaviour is enforced
                // in CodigoAutorizacion._Predet, not here.
                ewCampoTRel columna = this._AddCampoTRel("_Predet", "Predet", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Predet.");
                columna._TipoColumna = gridColumnsTypes.Lógico;
                columna._AnchoColumna = 5;
                // The code column rejects duplicates with a two-line message and fills the
                // remaining grid width.
                columna = this._AddCampoTRel("_Codigo", "Codigo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Cód. Autorización");
                columna._PermiteDuplicados = false;
                columna._Error_Duplicados = "Este código de autorización ya se ha entrado previamente." + Environment.NewLine + "No se permiten códigos de autorización duplicados.";
                columna._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            }

            #region >>>>>>>>>>>>>>>>>>>>>> _ExisteCodigoAutorizacion
            /// <summary>
            /// Comprueba si el código aparece más de una vez en las líneas.
            /// </summary>
            /// <param name="tcCodigo">Código de autorización</param>
            /// <returns>True: está repetido. False: No está repetido.</returns>
            #endregion
            public bool _ExisteCodigoAutorizacion(string tcCodigo)
            {
                // Counts rows whose trimmed code equals the trimmed argument. The row being
                // checked normally matches itself once, so a single match means no repetition. For
                // example, rows "A1", " A1 " and "B2" checked with "A1" reach 2 and return true.
                // tcCodigo must not be null, since it is trimmed on every pass.
                int item = 0;
                foreach (ILinTRel row in this)
                {
                    // Every row is cast to CodigoAutorizacion, so the collection must hold only
                    // that row type.
                    if (((CodigoAutorizacion)row)._Codigo.Trim() == tcCodigo.Trim())
                    {
                        item++;
                        if (item > 1)
                        {
                            // Once two matches are found the answer cannot change, so the loop
                            // stops early.
                            break;
                        }
                    }
                }

                return item > 1;
            }
            /// <summary>
            /// Clears the default flag on every row whose code differs from tcCodigo. Rows with
            /// that exact code keep theirs. The comparison is untrimmed, so with tcCodigo "A1" a
            /// row " A1 " is treated as different and loses its flag. Each cleared row raises
            /// PropertyChanged for _Predet.
            /// </summary>
            public void _RevisarPredeterminado(string tcCodigo)
            {
                foreach (CodigoAutorizacion item in this)
                {
                    if (item._Predet && item._Codigo != tcCodigo)
                    {
                        item._Predet = false;
                    }
                }
            }
            #region Clases
            #region Clave
            /// <summary>
            /// Key of the authorisation-code collection: Empresa and Territorio filter the rows,
            /// and Codigo is a non-filter key starting as "".
            /// </summary>
            public class Clave : IClaves
            {
                /// <summary>
                /// Propiedad que expone y valida la información de Empresa.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Empresa.
                /// </remarks>
                public ClaveTRel _Empresa { get; set; }
                /// <summary>
                /// Propiedad que expone y valida la información de Codigo.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Codigo de autorización.
                /// </remarks>
                public ClaveTRel _Codigo { get; set; }
                public ClaveTRel _Territorio { get; set; }
                public Clave()
                {
                    this._Empresa = new ClaveTRel();
                    this._Empresa._EsFiltro = true;

                    this._Codigo = new ClaveTRel();
                    this._Codigo._EsFiltro = false;
                    this._Codigo._Valor = "";

                    this._Territorio = new ClaveTRel();
                    this._Territorio._EsFiltro = true;
                    // Territory defaults to 0 until the two-argument constructor assigns the real
                    // one.
                    this._Territorio._Valor = 0;
                }
            }
            #endregion

            #region CodigoAutorizacion
            /// <summary>
            /// One authorisation-code line. It implements INotifyPropertyChanged so that a bound
            /// grid sees the default flag change when another row takes it.
            /// </summary>
            public class CodigoAutorizacion : ILinTRel, System.ComponentModel.INotifyPropertyChanged
            {
                #region >>>>>>>>>>>>>>>>>>>>>> PropertyChanged
                public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
                #endregion

                /// <summary>
                /// Raises PropertyChanged with the given property name only if someone subscribed.
                /// Only _Predet calls it, so the other properties change silently.
                /// </summary>
                private void NotifyPropertyChanged(string info)
                {
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(info));
                    }
                }

                private string _cEmpresa = "";
                private string _cCodigo = "";

                private int _nTerritorio;
                private bool _lPredet;
                private Empresa.CodigosAutorizacionSII loParent;

                #region >>>>>>>>>>>>>>>>>>>>>> Constructor
                /// <summary>
                /// Constructor Basico de la clase.
                /// </summary>
                /// <returns>Nuevo CodigoAutorizacion</returns>
                #endregion

                public CodigoAutorizacion()
                {
                }
                #region >>>>>>>>>>>>>>>>>>>>>> ZonaInformacion
                /// <summary>
                /// Propiedad que expone y valida la información de Empresa.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Empresa.
                /// </remarks>
                public string _Empresa
                {
                    get
                    {
                        return this._cEmpresa;
                    }
                    set
                    {
                        this._cEmpresa = value;
                    }
                }

                /// <summary>
                /// Propiedad que expone y valida la información de Código de autorización.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Código de autorización.
                /// </remarks>
                public string _Codigo { get { return this._cCodigo; } set { this._cCodigo = value; } }

                /// <summary>
                /// Propiedad que expone y valida la información de Territorio.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Territorio.
                /// </remarks>
                public int _Territorio { get { return this._nTerritorio; } set { this._nTerritorio = value; } }
                /// <summary>
                /// Propiedad que expone y valida la información de Predet.
                /// </summary>
                /// <remarks>
                /// Esta propiedad se utiliza para gestionar Código de autorización predeterminado.
                /// </remarks>
                public bool _Predet
                {
                    get { return this._lPredet; }
                    set
                    {
                        // The change is detected before the field is written, so a later
                        // PropertyChanged fires only for a real change of value.
                        bool lNotify = value != this._lPredet;
                        // Exclusivity is enforced only when turning the flag on, with an owner set
                        // and the owner not loading. During a load, rows read with several
                        // defaults keep them as they are stored.
                        if (value &&  this.loParent != null && !loParent._bIsLoading)
                        {
                            // Setting another row to false re-enters this setter with value false,
                            // which skips this loop, so there is no recursion beyond one level.
                            // Rows sharing this row's code, including itself, are left alone. For
                            // example, X is default and Y is set true: X is cleared and notifies,
                            // then Y is stored and notifies.
                            foreach (CodigoAutorizacion item in (CodigosAutorizacionSII)_Parent)
                            {
                                if (item._Predet && item._Codigo != this._Codigo)
                                {
                                    item._Predet = false;
                                }
                            }
                        }
                        // The new value is stored only after the other rows are cleared, so during
                        // the loop this row still reports its old flag.
                        this._lPredet = value;
                        if (lNotify)
                        {
                            NotifyPropertyChanged("_Predet");
                        }
                    }
                }
                /// <summary>
                /// The cast throws InvalidCastException for any other owner type; null detaches the
                /// line and turns off default exclusivity.
                /// </summary>
                public object _Parent { get { return loParent; } set { loParent = (CodigosAutorizacionSII)value; } }
                #endregion

                #region >>>>>>>>>>>>>>>>>>>>>> ZonaInformacion
                /// <summary>
                /// Evalua si la línea esta rellena o no.
                /// </summary>
                /// <returns>Es vàlida o no</returns>
                #endregion ZonaInformacion
                public bool Fila_Plena()
                {
                    // A line is filled once its code is not the empty string; the default flag
                    // alone does not make it count.
                    return this._Codigo != "";
                }
            }
            #endregion
            #endregion
        }
        #endregion

        #region ConfigTPV
        /// <summary>
        /// Carga en memoria los campos de la configuración básica del TPV.
        /// </summary>
        public partial class ConfigTPV : ewManteExtended
        {
            private string _CodigoEmpresa;
            private int _nPayTefLocalPuerto;
            private bool _lOperTpv;
            #region >>>>>>>>>>>>>>>>>>>>>> Campos propiedad
            #region Datos de configuración TPV
            /// <summary>
            /// Every property here follows one pattern. The getter reads the entry's _NewVal under
            /// a fixed key and converts it, returning false, 0 or "" when the key is absent. The
            /// setter writes _NewVal only if the key exists, so assignments to missing keys are
            /// silently dropped. Convert.ToBoolean turns a null _NewVal into false and any non-zero
            /// number into true.
            /// </summary>
            public bool _VentaEnCredito { get { return this._lisCamposConfTpv.ContainsKey("CREDITO") ? Convert.ToBoolean(_lisCamposConfTpv["CREDITO"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("CREDITO")) _lisCamposConfTpv["CREDITO"]._NewVal = value; } }
            public bool _AbrirCajaEnCobrosPagos { get { return this._lisCamposConfTpv.ContainsKey("COBCAJA") ? Convert.ToBoolean(_lisCamposConfTpv["COBCAJA"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("COBCAJA")) _lisCamposConfTpv["COBCAJA"]._NewVal = value; } }
            public bool _AbrirCajaEnImpresion { get { return this._lisCamposConfTpv.ContainsKey("ABCAJA") ? Convert.ToBoolean(_lisCamposConfTpv["ABCAJA"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("ABCAJA")) _lisCamposConfTpv["ABCAJA"]._NewVal = value; } }
            public bool _CtaContableEnPantallaCobros { get { return this._lisCamposConfTpv.ContainsKey("CTASCON") ? Convert.ToBoolean(_lisCamposConfTpv["CTASCON"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("CTASCON")) _lisCamposConfTpv["CTASCON"]._NewVal = value; } }
            public bool _TraspasoAutomaticoStock { get { return this._lisCamposConfTpv.ContainsKey("STOCK") ? Convert.ToBoolean(_lisCamposConfTpv["STOCK"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("STOCK")) _lisCamposConfTpv["STOCK"]._NewVal = value; } }
            /// <summary>
            /// Uses the same IMPTICENT entry as _ImprimirTicketEntregaCta, so writing either
            /// property changes what both return.
            /// </summary>
            public bool _ImprimirTicketsEnEntregasACta { get { return this._lisCamposConfTpv.ContainsKey("IMPTICENT") ? Convert.ToBoolean(_lisCamposConfTpv["IMPTICENT"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("IMPTICENT")) _lisCamposConfTpv["IMPTICENT"]._NewVal = value; } }
            public string _FicheroAviso { get { return this._lisCamposConfTpv.ContainsKey("F_AVISO") ? Convert.ToString(_lisCamposConfTpv["F_AVISO"]._NewVal) : string.Empty; } set { if (_lisCamposConfTpv.ContainsKey("F_AVISO")) _lisCamposConfTpv["F_AVISO"]._NewVal = value; } }
            /// <summary>
            /// Shares the IMPTICVAL entry with _ImprimirTicketVales; the two always hold the same
            /// value.
            /// </summary>
            public bool _ImprimirTicketsEnVales { get { return this._lisCamposConfTpv.ContainsKey("IMPTICVAL") ? Convert.ToBoolean(_lisCamposConfTpv["IMPTICVAL"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("IMPTICVAL")) _lisCamposConfTpv["IMPTICVAL"]._NewVal = value; } }
            /// <summary>
            /// Shares the IMPABO entry with _DescuentoEnTicket; a change through one is seen
            /// through the other.
            /// </summary>
            public bool _DtoAparecerEnTickets { get { return this._lisCamposConfTpv.ContainsKey("IMPABO") ? Convert.ToBoolean(_lisCamposConfTpv["IMPABO"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("IMPABO")) _lisCamposConfTpv["IMPABO"]._NewVal = value; } }
            public bool _NoGenerarAsientosCuentasPuente { get { return this._lisCamposConfTpv.ContainsKey("NOASIENTOS") ? Convert.ToBoolean(_lisCamposConfTpv["NOASIENTOS"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("NOASIENTOS")) _lisCamposConfTpv["NOASIENTOS"]._NewVal = value; } }
            public bool _NoGenerarAsientosEntregas { get { return this._lisCamposConfTpv.ContainsKey("NOASIVAR") ? Convert.ToBoolean(_lisCamposConfTpv["NOASIVAR"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("NOASIVAR")) _lisCamposConfTpv["NOASIVAR"]._NewVal = value; } }
            public bool _PresentarFichaClientesVarios { get { return this._lisCamposConfTpv.ContainsKey("CLIVARIOS") ? Convert.ToBoolean(_lisCamposConfTpv["CLIVARIOS"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("CLIVARIOS")) _lisCamposConfTpv["CLIVARIOS"]._NewVal = value; } }
            public bool _DesglosarFamiliasEnArqueos { get { return this._lisCamposConfTpv.ContainsKey("DESGFAM") ? Convert.ToBoolean(_lisCamposConfTpv["DESGFAM"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("DESGFAM")) _lisCamposConfTpv["DESGFAM"]._NewVal = value; } }
            public bool _TrabajarPayTef { get { return this._lisCamposConfTpv.ContainsKey("PAYLINK") ? Convert.ToBoolean(_lisCamposConfTpv["PAYLINK"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("PAYLINK")) _lisCamposConfTpv["PAYLINK"]._NewVal = value; } }
            public bool _PreguntarCajaEntrar { get { return this._lisCamposConfTpv.ContainsKey("PR_CAJA") ? Convert.ToBoolean(_lisCamposConfTpv["PR_CAJA"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("PR_CAJA")) _lisCamposConfTpv["PR_CAJA"]._NewVal = value; } }
            public bool _SoloVerTicketsCaja { get { return this._lisCamposConfTpv.ContainsKey("TICK_CAJA") ? Convert.ToBoolean(_lisCamposConfTpv["TICK_CAJA"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("TICK_CAJA")) _lisCamposConfTpv["TICK_CAJA"]._NewVal = value; } }
            public bool _PresentarColumnaDescuento { get { return this._lisCamposConfTpv.ContainsKey("DESCUEN") ? Convert.ToBoolean(_lisCamposConfTpv["DESCUEN"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("DESCUEN")) _lisCamposConfTpv["DESCUEN"]._NewVal = value; } }
            public bool _FacturasImpresionTickets { get { return this._lisCamposConfTpv.ContainsKey("FACT_TICK") ? Convert.ToBoolean(_lisCamposConfTpv["FACT_TICK"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("FACT_TICK")) _lisCamposConfTpv["FACT_TICK"]._NewVal = value; } }

            #region Datos para ticket
            /// <summary>
            /// Properties in this region read the ticket dictionary _lisCamposConfTicket instead of
            /// the TPV one, unless their code names _lisCamposConfTpv.
            /// </summary>
            public bool _ImprimirFormaCobroTickets { get { return this._lisCamposConfTicket.ContainsKey("COBRO") ? Convert.ToBoolean(_lisCamposConfTicket["COBRO"]._NewVal) : false; } set { if (_lisCamposConfTicket.ContainsKey("COBRO")) _lisCamposConfTicket["COBRO"]._NewVal = value; } }
            public bool _ImprimirEntregaCuentaTickets { get { return this._lisCamposConfTicket.ContainsKey("IMP_ENT") ? Convert.ToBoolean(_lisCamposConfTicket["IMP_ENT"]._NewVal) : false; } set { if (_lisCamposConfTicket.ContainsKey("IMP_ENT")) _lisCamposConfTicket["IMP_ENT"]._NewVal = value; } }
            /// <summary>
            /// Unlike its neighbours in this region, this property reads and writes
            /// _lisCamposConfTpv under IMP_DIR.
            /// </summary>
            public bool _ImprimirDireccionEnvioTickets { get { return this._lisCamposConfTpv.ContainsKey("IMP_DIR") ? Convert.ToBoolean(_lisCamposConfTpv["IMP_DIR"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("IMP_DIR")) _lisCamposConfTpv["IMP_DIR"]._NewVal = value; } }
            public bool _ImprimirAgruparLineasMismoArticuloTickets { get { return this._lisCamposConfTicket.ContainsKey("AGRUPART") ? Convert.ToBoolean(_lisCamposConfTicket["AGRUPART"]._NewVal) : false; } set { if (_lisCamposConfTicket.ContainsKey("AGRUPART")) _lisCamposConfTicket["AGRUPART"]._NewVal = value; } }
            /// <summary>
            /// These three properties reuse the IMPTICENT, IMPTICVAL and IMPABO entries of the TPV
            /// dictionary already exposed above.
            /// </summary>
            public bool _ImprimirTicketEntregaCta { get { return this._lisCamposConfTpv.ContainsKey("IMPTICENT") ? Convert.ToBoolean(_lisCamposConfTpv["IMPTICENT"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("IMPTICENT")) _lisCamposConfTpv["IMPTICENT"]._NewVal = value; } }
            public bool _ImprimirTicketVales { get { return this._lisCamposConfTpv.ContainsKey("IMPTICVAL") ? Convert.ToBoolean(_lisCamposConfTpv["IMPTICVAL"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("IMPTICVAL")) _lisCamposConfTpv["IMPTICVAL"]._NewVal = value; } }
            public bool _DescuentoEnTicket { get { return this._lisCamposConfTpv.ContainsKey("IMPABO") ? Convert.ToBoolean(_lisCamposConfTpv["IMPABO"]._NewVal) : false; } set { if (_lisCamposConfTpv.ContainsKey("IMPABO")) _lisCamposConfTpv["IMPABO"]._NewVal = value; } }
            /// <summary>
            /// Numeric setting converted with Convert.ToInt32. A null _NewVal or a missing IVA key
            /// both read as 0.
            /// </summary>
            public int _IVAEnTickets { get { return this._lisCamposConfTicket.ContainsKey("IVA") ? Convert.ToInt32(_lisCamposConfTicket["IVA"]._NewVal) : 0; } set { if (_lisCamposConfTicket.ContainsKey("IVA")) _lisCamposConfTicket["IVA"]._NewVal = value; } }

            #endregion

            #region Datos para Impresión
            /// <summary>
            /// Copy counts for each printed document, read as integers. A missing key reads as 0
            /// and assignments to it are ignored.
            /// </summary>
            public int _NumCopiasTickets { get { return this._lisCamposConfTpv.ContainsKey("COPIASTIC") ? Convert.ToInt32(_lisCamposConfTpv["COPIASTIC"]._NewVal) : 0; } set { if (_lisCamposConfTpv.ContainsKey("COPIASTIC")) _lisCamposConfTpv["COPIASTIC"]._NewVal = value; } }
            public int _NumImpresionEntregasCta { get { return this._lisCamposConfTpv.ContainsKey("COPIASENT") ? Convert.ToInt32(_lisCamposConfTpv["COPIASENT"]._NewVal) : 0; } set { if (_lisCamposConfTpv.ContainsKey("COPIASENT")) _lisCamposConfTpv["COPIASENT"]._NewVal = value; } }
            public int _NumImpresionVales { get { return this._lisCamposConfTpv.ContainsKey("COPIASVAL") ? Convert.ToInt32(_lisCamposConfTpv["COPIASVAL"]._NewVal) : 0; } set { if (_lisCamposConfTpv.ContainsKey("COPIASVAL")) _lisCamposConfTpv["COPIASVAL"]._NewVal = value; } }
            public int _NumImpresionCobrosVarios { get { return this._lisCamposConfTpv.ContainsKey("COPIASVAR") ? Convert.ToInt32(_lisCamposConfTpv["COPIASVAR"]._NewVal) : 0; } set { if (_lisCamposConfTpv.ContainsKey("COPIASVAR")) _lisCamposConfTpv["COPIASVAR"]._NewVal = value; } }
            public int _NumImpresionComprobantes { get { return this._lisCamposConfTpv.ContainsKey("COPIASCOMP") ? Convert.ToInt32(_lisCamposConfTpv["COPIASCOMP"]._NewVal) : 0; } set { if (_lisCamposConfTpv.ContainsKey("COPIASCOMP")) _lisCamposConfTpv["COPIASCOMP"]._NewVal = value; } } 
            #endregion

            #region Datos para botones de Interfaz
            public string _DefinicionTraspasoTicketAlb { get { return this._lisCamposConfTpv.ContainsKey("TICKALB") ? Convert.ToString(_lisCamposConfTpv["TICKALB"]._NewVal) : string.Empty; } set { if (_lisCamposConfTpv.ContainsKey("TICKALB")) _lisCamposConfTpv["TICKALB"]._NewVal = value; } }
            /// <summary>
            /// The incoming time goes through CheckHora before being stored, and only when HORA_INI
            /// exists. The getter returns the stored text unchanged, or "" if the key is missing.
            /// </summary>
            public string _HoraInicial { get { return this._lisCamposConfTpv.ContainsKey("HORA_INI") ? Convert.ToString(_lisCamposConfTpv["HORA_INI"]._NewVal) : string.Empty; } set { if (_lisCamposConfTpv.ContainsKey("HORA_INI")) _lisCamposConfTpv["HORA_INI"]._NewVal = CheckHora(value); } }
            /// <summary>
            /// Same handling as _HoraInicial, using the HORA_FIN entry.
            /// </summary>
            public string _HoraFinal { get { return this._lisCamposConfTpv.ContainsKey("HORA_FIN") ? Convert.ToString(_lisCamposConfTpv["HORA_FIN"]._NewVal) : string.Empty; } set { if (_lisCamposConfTpv.ContainsKey("HORA_FIN")) _lisCamposConfTpv["HORA_FIN"]._NewVal = CheckHora(value); } }
            #endregion
            #region Datos para control WIN32
            /// <summary>
            /// The maximum line amount is read with Convert.ToDecimal and falls back to 0 when
            /// IMPMAXLIN is not loaded.
            /// </summary>
            public decimal _ImporteMaximoLinea { get { return this._lisCamposConfTpv.ContainsKey("IMPMAXLIN") ? Convert.ToDecimal(_lisCamposConfTpv["IMPMAXLIN"]._NewVal) : 0; } set { if (_lisCamposConfTpv.ContainsKey("IMPMAXLIN")) _lisCamposConfTpv["IMPMAXLIN"]._NewVal = value; } }
            #endregion

            #endregion

            #endregion
        } 
        #endregion
    }
}
