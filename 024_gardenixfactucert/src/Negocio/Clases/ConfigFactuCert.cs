/*
 * Keeps the per-company settings of the certified-invoicing add-on in table cfg_addon of the
 * FACTUCERT database. It also keeps a nested configuration stored as JSON in MODELOS, and
 * grid-edited lists of authorization and agreement codes. _Load clears every field, reads the row
 * for the key and falls back to ValoresPorDefecto when there is none. _Save runs the form's checks
 * in the Before phase and Comprobaciones_Save in the After phase, then writes cfg_addon, records
 * history and events, and saves the nested configuration, the fc_cont_br relation and the user
 * control. cfg_addonresult holds the stored row as last read; the checks and the Comprobar*
 * methods compare it with the edited properties to detect activations, system changes and
 * de-registrations. A handler on a shared log controller turns log events for draft invoices and
 * tickets into certification-register entries while the add-on is active.
 */
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using sage._50;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Mantes;
using gardenix.factucert.Visual.UserControls;
using brinoria.db;
using brinoria.empresa;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.ewbase.Forms;
using brinoria.ewbase.Attributes;
using brinoria.@global;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tpv.Clases;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Configuration record keyed by Empresa; the table, database and key are set in the
    /// parameterless constructor. Each override does its field work only when the inherited
    /// _eBeforeAfter is After, except the Before-phase form validation in _Save.
    /// </summary>
    public class ConfigFactuCert : ConfigModulo
    {
        #region Defines

        /// <summary>
        /// Datatable Cfg_addon
        /// </summary>
        private DataTable cfg_addonresult;

        /// <summary>
        /// Datos para la genración, envío y presentación de los modelos.
        /// </summary>
        private ConfigFactuCertModelo _oConfigFactuCertModelo;

        /// <summary>
        /// Datos de contabilidad 
        /// </summary>
        public fc_cont_br fc_cont_br = null;

        /// <summary>
        /// The numeric value is stored as the hidden Tipo key of Acuerdos, so both agreement lists
        /// share table VERIFAUTOR and are told apart by this number.
        /// </summary>
        public enum TiposAcuerdosConfiguracion
        {
            [Description("Acuerdos de facturación")]
            RegistrosAcuerdosFacturacion = 0,
            [Description("Acuerdos de sistema informático")]
            RegistrosAcuerdosSistemaInformatico = 1
        }

        /// <summary>
        /// When false, Comprobaciones_Save skips the whole confirmation step of an immediate
        /// activation: no dialog, no _Fec_Alta_Verifactu update and no call to
        /// _ValoresPorDefectoS50ActivarAddon in that branch.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        public bool _LinkForm { get; set; } = true;
        /// <summary>
        /// Evaluated once when the instance is created; it only decides whether validation messages
        /// say "facturas/tickets" or "facturas".
        /// </summary>
        private bool TPVActivo = EW_GLOBAL._ModuloActivo("TPV");

        /// <summary>
        /// Display titles of the three systems, copied from FACTUCERT and used only to build the
        /// error messages of Comprobaciones_Save.
        /// </summary>
        private string _TituloTBaiVeriFactu = FACTUCERT._TituloTBaIVeriFactu;
        private string _TituloVeriFactu = FACTUCERT._TituloVeriFactu;
        private string _TituloTicketBai = FACTUCERT._TituloTicketBai;

        #endregion

        #region Variables

        private string _privateEmpresa = string.Empty;
        private bool _privateActivar;
        private bool _privateActivarAFuturo;
        private bool _privateNo_cert;
        /// <summary>
        /// Date fields start at today and their property setters drop the time part. Equality
        /// checks against stored dates in Comprobaciones_Save therefore compare whole days.
        /// </summary>
        private DateTime _privateFec_Alta = DateTime.Today;
        private int _privateSistema;
        private int _privateTerritorio;
        private string _privateLetra_Nc = string.Empty;
        private decimal _privateTipo_Doc;
        private bool _privateBaja;
        private bool _privateBajaNV;
        private DateTime _privateFec_Baja = DateTime.Today;
        private bool _privateEnv_Auto;
        private decimal _privateFre_Env;
        private DateTime _privateFec_Ini = DateTime.Today;
        /// <summary>
        /// Starts true, and _Load and _New reset it to true as well.
        /// </summary>
        private bool _enc_Disp = true;
        private int _nEntornoEnvio;
        private bool _lSII;
        /// <summary>
        /// The nullable dates stay null until set and are written as null by _Save. _Load only
        /// overwrites them when the stored column is not DBNull.
        /// </summary>
        private DateTime? _dFechaSII;
        private bool _privateFecha_ant;
        private DateTime? _privateFec_Alta_Verifactu;
        private DateTime? _privateFec_Baja_Verifactu;
        private DateTime? _privateFec_Baja_NV;
        private int _privateNSistema;
        private DateTime? _privateFec_Envio_Baja_Verifactu;
        private string _cMotivoNoFu = string.Empty;
        private bool _lCertSage;
        private bool _lCertEmp;
        private bool _lPresentAse;
        private string _cNIFReprese = "";
        private string _cNRepresen = "";
        private string _cContrato = string.Empty;

        /// <summary>
        /// Optional hosting form. When set, _Load refreshes it, and _Save and the validations hand
        /// extra checks and post-save work to it.
        /// </summary>
        public frmEmpresaFactuCert _FrmEmpresaFactuCert = null;

        /// <summary>
        /// When true, _Activar also depends on _Fec_Alta against the period of the company open in
        /// the session; see the _Activar getter.
        /// </summary>
        public bool _EsInstanciaGlobal = false;
        /// <summary>
        /// Date written into HISCAMBIO by RegistrarHistoricoCambios when a stored Baja is undone,
        /// then cleared there.
        /// </summary>
        public DateTime? oldFechaBajaVerifactu = null;
        public bool _ImportarFacturasCertAsistente = false;
        #endregion

        #region ClaseConfigFactuCertModelo
        /// <summary>
        /// Per-company configuration serialized with Newtonsoft into column CONFIG of
        /// FACTUCERT.MODELOS, with the model code kept separately in MODELO. Members marked
        /// JsonIgnore, and private ones, stay out of the JSON. The three code lists live in their
        /// own tables and are saved and deleted together with the MODELOS row.
        /// </summary>
        public class ConfigFactuCertModelo
        {
            #region variables

            private string _cCodigoEmpresa;

            private brinoria.empresa.Empresa _oEmpresa;

            private CodigosAutorizacion _oCodigosAutorizacion;

            private Acuerdos _oAcuerdosFacturacion;

            private Acuerdos _oAcuerdosSistemaInformatico;

            private int _nModeloPresentar;

            /// <summary>
            /// SinDefinir means "not yet resolved"; the _Plazo getter replaces it on first read.
            /// </summary>
            private PlazoEnvio _oPlazo = PlazoEnvio.SinDefinir;

            /// <summary>
            /// _Load resets it to this same default before reading, so a company without a stored
            /// row keeps it.
            /// </summary>
            public DateTime? _FechaAlta { get; set; } = new DateTime(2022, 1, 1);

            public bool _EnvioAutomatico { get; } = true;

            #endregion

            #region propiedades

            public bool _BajaPresentacion { get; set; }

            public DateTime? _FechaBaja { get; set; }

            public string _RutaExportacion { get; set; }

            public string _CNom { get; set; }

            public string _CEmi { get; set; }

            public string _IAE { get; set; }

            /// <summary>
            /// Plazo de envío
            /// </summary>
            public PlazoEnvio _Plazo
            {
                get
                {
                    // The first read resolves an undefined value and caches it: SII when the
                    // company has SII and no SII de-registration, Trimestral otherwise. This
                    // getter loads the Empresa through _Empresa. JsonConvert.SerializeObject in
                    // _Save reads it too, so the stored JSON holds the resolved value.
                    if (_oPlazo == PlazoEnvio.SinDefinir)
                    {
                        _oPlazo = _Empresa._SII && !_Empresa._SIIBaja ? PlazoEnvio.SII : PlazoEnvio.Trimestral;
                    }
                    // Model 140 always reports Trimestral, whatever is cached. For example, with
                    // _Modelo "140" and an SII company the cache becomes SII but the getter
                    // returns Trimestral.
                    if (_ModeloPresentar == (int)ModeloPresentar.Modelo140)
                    {
                        return PlazoEnvio.Trimestral;
                    }

                    return _oPlazo;
                }
                set => _oPlazo = value;
            }
            public DateTime? _FechaDatos { get; set; }

            #endregion

            /// <summary>
            /// Public and not JsonIgnore, so it goes into the CONFIG JSON. _Load does not copy it
            /// back from the stored copy; the constructor argument decides it.
            /// </summary>
            public string _CodigoEmpresa
            {
                get
                {
                    return _cCodigoEmpresa;
                }
                set
                {
                    _cCodigoEmpresa = value;
                }
            }

            [JsonIgnore]
            public Empresa _Empresa
            {
                // The company object is loaded by code on first access and cached. Once cached, a
                // later change of _CodigoEmpresa does not reload it.
                get { if (_oEmpresa == null) _oEmpresa = Empresa._NewEmpresa(_cCodigoEmpresa); return _oEmpresa; }
                // Assigning the object keeps the code in step with it: a null company leaves an
                // empty code, which makes _Save skip writing.
                set { _oEmpresa = value; _cCodigoEmpresa = value?._Codigo ?? ""; }
            }

            /// <summary>
            /// Holds DB.Error_Message after a failed statement, or the message of an exception
            /// caught in _Save or _Load.
            /// </summary>
            [JsonIgnore]
            public string _ErrorMessage { get; private set; }

            /// <summary>
            /// Chooses UPDATE over INSERT in _Save. _Load sets it when a row is found, and _Save
            /// sets it while building the first INSERT so later saves update. Being private,
            /// Newtonsoft leaves it out of the JSON.
            /// </summary>
            private bool _bExisteRegistro { get; set; }

            private string _cModelo = "";

            [JsonIgnore]
            public string _Modelo { get { return _cModelo; } set { _cModelo = value; } }

            [JsonIgnore]
            public int _ModeloPresentar
            {
                get
                {
                    // Recomputed from _cModelo on every read, so the stored model string is the
                    // source of truth: "140" gives 1, "240" gives 2 and any other text gives 0.
                    _nModeloPresentar = _cModelo == "140" ? 1 : (_cModelo == "240" ? 2 : 0);
                    return _nModeloPresentar;
                }
                set
                {
                    _nModeloPresentar = value;
                    // Inverse mapping: 1 stores "140", 2 stores "240" and any other number stores
                    // an empty model, which then reads back as 0.
                    _cModelo = _nModeloPresentar == 1 ? "140" : _nModeloPresentar == 2 ? "240" : "";
                }
            }

            [JsonIgnore]
            public CodigosAutorizacion _CodigosAutorizacion
            {
                get
                {
                    // Loaded from its table on first access only. Because _Save and _Delete go
                    // through this getter, an untouched list is loaded at that moment and then
                    // saved or deleted.
                    if (_oCodigosAutorizacion == null)
                    {
                        _oCodigosAutorizacion = new CodigosAutorizacion(_CodigoEmpresa, 0);
                        _oCodigosAutorizacion._Load();
                    }
                    return _oCodigosAutorizacion;
                }
            }

            [JsonIgnore]
            public Acuerdos _AcuerdosFacturacion
            {
                get
                {
                    if (_oAcuerdosFacturacion == null)
                    {
                        // The Tipo argument becomes a filter key, so this instance reads and
                        // writes only the invoicing agreements. The system agreements below use
                        // the other enum value over the same table.
                        _oAcuerdosFacturacion = new Acuerdos(_CodigoEmpresa, TiposAcuerdosConfiguracion.RegistrosAcuerdosFacturacion);
                        _oAcuerdosFacturacion._Load();
                    }
                    return _oAcuerdosFacturacion;
                }
            }

            [JsonIgnore]
            public Acuerdos _AcuerdosSistemaInformatico
            {
                get
                {
                    if (_oAcuerdosSistemaInformatico == null)
                    {
                        _oAcuerdosSistemaInformatico = new Acuerdos(_CodigoEmpresa, TiposAcuerdosConfiguracion.RegistrosAcuerdosSistemaInformatico);
                        _oAcuerdosSistemaInformatico._Load();
                    }
                    return _oAcuerdosSistemaInformatico;
                }
            }

            public string _AcuerdoFacturacionPredet
            {
                get
                {
                    // Falls back to a blank string of 15 spaces when no row is flagged as default.
                    // Otherwise it returns the code of the first flagged row in list order.
                    var codigo = new string(' ', 15);
                    var acuerdoPredet = _AcuerdosFacturacion._Items.Where(x => x._Predet)?.FirstOrDefault();
                    if (acuerdoPredet != null)
                    {
                        codigo = acuerdoPredet._Codigo;
                    }
                    return codigo;
                }
            }

            public string _AcuerdoSistemaInformaticoPredet
            {
                get
                {
                    // Same lookup over the system agreements, but the blank fallback is 16 spaces
                    // long.
                    var codigo = new string(' ', 16);
                    var acuerdoPredet = _AcuerdosSistemaInformatico._Items.Where(x => x._Predet)?.FirstOrDefault();
                    if (acuerdoPredet != null)
                    {
                        codigo = acuerdoPredet._Codigo;
                    }
                    return codigo;
                }
            }

            #region constructor

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="tcCodigoEmpresa">Empresa</param>
            public ConfigFactuCertModelo(string tcCodigoEmpresa)
            {
                // Only stores the code; nothing is read until _Load or a lazy getter runs.
                this._CodigoEmpresa = tcCodigoEmpresa;
            }

            /// <summary>
            /// Constructor
            /// </summary>
            public ConfigFactuCertModelo() { }

            #endregion

            public bool _Save()
            {
                // Without a company code there is nothing to key the rows on, so the method
                // reports success without writing anything.
                if (string.IsNullOrWhiteSpace(_CodigoEmpresa))
                {
                    return true;
                }

                DataTable loTable = new DataTable();
                try
                {
                    // The JSON carries every public member not marked JsonIgnore: the company
                    // code, the dates, the export path, the three text fields, _BajaPresentacion,
                    // _EnvioAutomatico and the resolved _Plazo.
                    string json = JsonConvert.SerializeObject(this);

                    string tcSql;

                    // UPDATE also refreshes MODIFIED with CURRENT_TIMESTAMP; INSERT leaves that
                    // column to the database.
                    if (_bExisteRegistro)
                    {
                        tcSql = "UPDATE "
                            + DB.SQLDatabase("FACTUCERT", "MODELOS") + " SET CONFIG = "
                            + DB.SQLString(json) + ", MODELO = "
                            + DB.SQLString(_Modelo) + ", MODIFIED = CURRENT_TIMESTAMP WHERE EMPRESA = "
                            + DB.SQLString(_CodigoEmpresa) + " ";
                    }
                    else
                    {
                        tcSql = "INSERT INTO "
                            + DB.SQLDatabase("FACTUCERT", "MODELOS")
                            + " (EMPRESA, MODELO, CONFIG) VALUES ("
                            + DB.SQLString(_CodigoEmpresa) + ", "
                            + DB.SQLString(_Modelo) + " ,"
                            + DB.SQLString(json) + ")";
                        // The flag is set while the INSERT text is built, before it executes.
                        _bExisteRegistro = true;
                    }

                    // The three lists are saved only after the MODELOS statement succeeds. On
                    // failure the database error is kept and false is returned with the lists
                    // untouched.
                    if (DB.SQLExec(tcSql))
                    {
                        _CodigosAutorizacion._Save();
                        _AcuerdosFacturacion._Save();
                        _AcuerdosSistemaInformatico._Save();
                    }
                    else
                    {
                        _ErrorMessage = DB.Error_Message;
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from serialization, the statement or the list saves land here and
                    // only their message is kept in _ErrorMessage.
                    _ErrorMessage = ex.Message;
                }

                return true;
            }

            public bool _Delete()
            {
                // An empty company code deletes nothing and returns true.
                if (!String.IsNullOrEmpty(_CodigoEmpresa))
                {
                    // Si no existe empresa el Delete realmente no hace nada , así que borramos también el resto de tablas si la select borra registros
                    if (DB.SQLExec("DELETE FROM "
                        + DB.SQLDatabase("FACTUCERT", "MODELOS")
                        + " WHERE EMPRESA = "
                        + DB.SQLString(_CodigoEmpresa) + " ")
                        )
                    {
                        // The lists are cleared only when the DELETE statement itself succeeds.
                        // Each list deletes through its own company filter, and the agreement
                        // lists through their type filter as well.
                        _CodigosAutorizacion._Delete();
                        _AcuerdosFacturacion._Delete();
                        _AcuerdosSistemaInformatico._Delete();
                        return true;
                    }
                    else
                    {
                        _ErrorMessage = DB.Error_Message;
                        return false;
                    }

                }
                return true;
            }

            /// <summary>
            /// Resets the persisted fields to their defaults and then copies them from the JSON of
            /// the first MODELOS row of the company. With no row, or after an exception, the
            /// defaults stay and _bExisteRegistro is left as it was.
            /// </summary>
            public void _Load()
            {
                DataTable loTable = new DataTable();

                ConfigFactuCertModelo o = new ConfigFactuCertModelo(_CodigoEmpresa);
                try
                {
                    // Reset first so that values from a previously loaded company never remain
                    // when the new company has no row.
                    _IAE = string.Empty;
                    _CNom = string.Empty;
                    _CEmi = string.Empty;
                    _Plazo = PlazoEnvio.SinDefinir;
                    _FechaBaja = null;
                    _FechaAlta = new DateTime(2022, 1, 1);
                    _FechaDatos = null;
                    _RutaExportacion = string.Empty;
                    _BajaPresentacion = false;

                    // The SELECT passes 0 and false as extra arguments to DB.SQLExec. Any
                    // exception inside the try, including a JSON parse failure, ends in the catch
                    // below.
                    DB.SQLExec("SELECT * FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "MODELOS") + " WHERE EMPRESA = " + DB.SQLString(_CodigoEmpresa), ref loTable, 0, false);

                    if (loTable != null && loTable.Rows.Count > 0)
                    {
                        // _Modelo is JsonIgnore, so it comes from the MODELO column rather than
                        // from the JSON.
                        _Modelo = Convert.ToString(loTable.Rows[0]["modelo"]);
                        // The JSON goes into a temporary instance whose values are copied field by
                        // field. This keeps this instance's lazily loaded lists and cached Empresa
                        // intact.
                        o = JsonConvert.DeserializeObject<ConfigFactuCertModelo>(Convert.ToString(loTable.Rows[0]["CONFIG"]));
                        _bExisteRegistro = true;
                        this._IAE = o._IAE;
                        this._CNom = o._CNom;
                        this._CEmi = o._CEmi;
                        // Reading o._Plazo runs the getter on the temporary copy. A stored
                        // SinDefinir is resolved there through the company named in the JSON.
                        this._Plazo = o._Plazo;
                        this._FechaBaja = o._FechaBaja;
                        this._FechaAlta = o._FechaAlta;
                        this._FechaDatos = o._FechaDatos;
                        this._RutaExportacion = o._RutaExportacion;
                        this._BajaPresentacion = o._BajaPresentacion;
                    }
                }
                catch (Exception ex)
                {
                    _ErrorMessage = ex.Message;
                }
            }

            #region ManteTrelModelos

            #region Classes

            /// <summary>
            /// Códigos de autorización
            /// </summary>
            public class CodigosAutorizacion : ewManteTRel<CodigosAutorizacion.CodigoAutorizacion, CodigosAutorizacion.Clave>
            {
                #region Contructor

                /// <summary>
                /// Builds only the column layout; no company filter is set, so the key value stays
                /// unassigned.
                /// </summary>
                public CodigosAutorizacion()
                {
                    CrearEstructura();
                }

                /// <summary>
                /// Sets the Empresa key filter so that the base _Load, _Save and _Delete act only
                /// on that company's rows.
                /// </summary>
                public CodigosAutorizacion(string tcEmpresa, int tnTerritorio)
                {
                    CrearEstructura();
                    _Claves._Empresa._Valor = tcEmpresa;
                }

                #endregion

                #region creaestructura
                /// <summary>
                /// Declares table MOD140240A in FACTUCERT with a hidden Empresa column, a narrow
                /// Predet check column and a Codigo column that fills the remaining grid width.
                /// </summary>
                private void CrearEstructura()
                {
                    _DataBase = "FACTUCERT";
                    _Tabla = "MOD140240A";
                    _Condicion = "";

                    // Clave
                    _AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "");
                    // Shown as a logical (checkbox) column five units wide; the row's _Predet
                    // setter keeps at most one row checked.
                    ewCampoTRel loCheck = _AddCampoTRel("_Predet", "Predet", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Predet.");
                    loCheck._TipoColumna = gridColumnsTypes.Lógico;
                    loCheck._AnchoColumna = 5;

                    // Duplicates are refused by the framework with the message set below, because
                    // _PermiteDuplicados is false.
                    ewCampoTRel loCampo = _AddCampoTRel("_Codigo", "Codigo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Cód. Autorización");
                    loCampo._PermiteDuplicados = false;
                    loCampo._Error_Duplicados = "Este código de autorización ya se ha entrado previamente." + Environment.NewLine + "No se permiten códigos de autorización duplicados.";
                    loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                }
                #endregion

                #region funciones

                /// <summary>
                /// Comprueba si existe el código de autorización en el grid
                /// </summary>
                public bool _ExisteCodigoAutorizacion(string tcCodigo)
                {
                    // Counts rows whose trimmed code equals the trimmed argument and stops at the
                    // second hit. It returns true only when at least two rows match, meaning the
                    // code is repeated beyond the row being edited. For example, rows "A1", "A1 "
                    // and "B" with "A1" count 2 and give true; a single "A1" gives false.
                    int lnCont = 0;
                    foreach (ILinTRel lrParticipante in this)
                    {
                        if (((CodigoAutorizacion)lrParticipante)._Codigo.Trim() == tcCodigo.Trim())
                        {
                            lnCont++;
                            if (lnCont > 1)
                                break;
                        }
                    }

                    return lnCont > 1 ? true : false;
                }

                /// <summary>
                /// Clears the default flag on every other row whose code differs from the given
                /// one. Setting false never recurses, because the row setter only calls back when a
                /// value turns true.
                /// </summary>
                public void _RevisarPredeterminado(string tcCodigo)
                {
                    foreach (ILinTRel lrCodAuto in this)
                    {
                        var lCodAuto = (CodigoAutorizacion)lrCodAuto;
                        if (lCodAuto._Predet && lCodAuto._Codigo != tcCodigo)
                        {
                            lCodAuto._Predet = false;
                        }
                    }
                }
                #endregion

                #region ClavesManteTRelCodigosAutorizacion
                //CONJUNTO CLAVES CODIGOS AUTORIZACION
                public class Clave : IClaves
                {
                    public ClaveTRel _Empresa { get; set; }
                    public ClaveTRel _Codigo { get; set; }
                    public Clave()
                    {
                        // Only Empresa filters, so loading reads every code of the company. Codigo
                        // is a non-filter key with an empty initial value.
                        _Empresa = new ClaveTRel() { _EsFiltro = true };
                        _Codigo = new ClaveTRel() { _EsFiltro = false, _Valor = "" };
                    }
                }
                #endregion

                #region LinTrelCodigosAutorizacion
                //LINEA TRELL CODIGOS AUTORIZACION
                public class CodigoAutorizacion : ILinTRel, INotifyPropertyChanged
                {
                    private bool _lPredet;

                    public string _Empresa { get; set; } = "";

                    private CodigosAutorizacion loParent;

                    public event PropertyChangedEventHandler PropertyChanged;

                    private void NotifyPropertyChanged(string info)
                    {
                        PropertyChangedEventHandler handler = PropertyChanged;
                        if (handler != null)
                        {
                            handler(this, new PropertyChangedEventArgs(info));
                        }
                    }

                    /// <summary>
                    /// Turning the flag on while the parent is not loading first clears the flag on
                    /// rows with other codes, so one default remains. Rows sharing the same code
                    /// keep theirs. During a load the stored flags are taken as they are.
                    /// </summary>
                    public bool _Predet
                    {
                        get { return _lPredet; }
                        set
                        {
                            // PropertyChanged fires only when the value actually changes, so the
                            // clearing loop does not raise events for rows already false.
                            var notify = _lPredet != value ? true : false;

                            // A row with no parent attached skips the single-default rule.
                            if (value && loParent != null)
                            {
                                if (!loParent._bIsLoading)
                                {
                                    ((CodigosAutorizacion)this._Parent)._RevisarPredeterminado(this._Codigo);
                                }
                            }

                            _lPredet = value;
                            if (notify) NotifyPropertyChanged("_Predet");
                        }
                    }

                    public string _Codigo { get; set; } = "";

                    /// Tenemos el padre que será el manteTrel
                    public object _Parent
                    {
                        get { return loParent; }
                        // The value is cast to CodigosAutorizacion: null is accepted, and any
                        // other type throws InvalidCastException.
                        set { loParent = (CodigosAutorizacion)value; }
                    }

                    public CodigoAutorizacion()
                    {
                    }
                    /// Comprueba que la fila está completa
                    public bool Fila_Plena()
                    {
                        // A row counts as complete as soon as the code is not the empty string; a
                        // code of spaces also passes.
                        return _Codigo != "";
                    }
                }
                #endregion
            }

            /// <summary>
            /// Same grid pattern as CodigosAutorizacion, over table VERIFAUTOR. An extra hidden
            /// Tipo key keeps the invoicing and system agreement lists apart.
            /// </summary>
            public class Acuerdos : ewManteTRel<Acuerdos.Acuerdo, Acuerdos.Clave>
            {
                #region Contructor

                public Acuerdos()
                {
                    CrearEstructura();
                }

                public Acuerdos(string tcEmpresa, TiposAcuerdosConfiguracion tcTipoAcuerdo)
                {
                    CrearEstructura();
                    _Claves._Empresa._Valor = tcEmpresa;
                    // The enum is stored as its integer value; together with the Empresa filter it
                    // limits the list to one company and one agreement type.
                    _Claves._Tipo._Valor = (int)tcTipoAcuerdo;
                }

                #endregion

                #region creaestructura
                private void CrearEstructura()
                {
                    _DataBase = "FACTUCERT";
                    _Tabla = "VERIFAUTOR";
                    _Condicion = "";

                    // Clave
                    _AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "");
                    // Hidden and updatable, so new rows inherit the Tipo filter value when saved
                    // by the framework.
                    _AddCampoTRel("_Tipo", "Tipo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "");
                    ewCampoTRel loCheck = _AddCampoTRel("_Predet", "Predet", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Predet.");
                    loCheck._TipoColumna = gridColumnsTypes.Lógico;
                    loCheck._AnchoColumna = 5;

                    ewCampoTRel loCampo = _AddCampoTRel("_Codigo", "Codigo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Código Acuerdo");
                    loCampo._PermiteDuplicados = false;
                    loCampo._Error_Duplicados = "Este código de acuerdo ya se ha entrado previamente." + Environment.NewLine + "No se permiten códigos de acuerdo duplicados.";
                    loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                }
                #endregion

                #region funciones

                /// <summary>
                /// Comprueba si existe el código de acuerdo en el grid
                /// </summary>
                public bool _ExisteCodigoAcuerdo(string tcCodigo)
                {
                    // Same duplicate count as for authorization codes: true only when two or more
                    // rows carry the same trimmed code.
                    int lnCont = 0;
                    foreach (ILinTRel lrParticipante in this)
                    {
                        if (((Acuerdo)lrParticipante)._Codigo.Trim() == tcCodigo.Trim())
                        {
                            lnCont++;
                            if (lnCont > 1)
                                break;
                        }
                    }

                    return lnCont > 1 ? true : false;
                }

                /// <summary>
                /// Keeps a single default agreement by clearing the flag on rows with a different
                /// code.
                /// </summary>
                public void _RevisarPredeterminado(string tcCodigo)
                {
                    foreach (ILinTRel lrParticipante in this)
                    {
                        var lParticipante = (Acuerdo)lrParticipante;
                        if (lParticipante._Predet && lParticipante._Codigo != tcCodigo)
                        {
                            lParticipante._Predet = false;
                        }
                    }
                }
                #endregion

                #region ClavesManteTRelCodigosAutorizacion
                //CONJUNTO CLAVES CODIGOS AUTORIZACION
                public class Clave : IClaves
                {
                    public ClaveTRel _Empresa { get; set; }
                    public ClaveTRel _Codigo { get; set; }
                    public ClaveTRel _Tipo { get; set; }
                    public Clave()
                    {
                        _Empresa = new ClaveTRel() { _EsFiltro = true };
                        _Codigo = new ClaveTRel() { _EsFiltro = false, _Valor = "" };
                        // Unlike the authorization keys, Tipo is a filter too, so the table's two
                        // lists never mix on load.
                        _Tipo = new ClaveTRel() { _EsFiltro = true };
                    }
                }
                #endregion

                #region LinTrelCodigosAutorizacion
                //LINEA TRELL CODIGOS AUTORIZACION
                public class Acuerdo : ILinTRel, INotifyPropertyChanged
                {
                    private bool _lPredet;

                    public string _Empresa { get; set; } = "";

                    public int _Tipo { get; set; }
                    private Acuerdos loParent;

                    public event PropertyChangedEventHandler PropertyChanged;

                    private void NotifyPropertyChanged(string info)
                    {
                        PropertyChangedEventHandler handler = PropertyChanged;
                        if (handler != null)
                        {
                            handler(this, new PropertyChangedEventArgs(info));
                        }
                    }

                    /// <summary>
                    /// Same single-default behaviour as CodigoAutorizacion._Predet, delegating to
                    /// Acuerdos._RevisarPredeterminado unless the parent is loading.
                    /// </summary>
                    public bool _Predet
                    {
                        get { return _lPredet; }
                        set
                        {
                            var notify = _lPredet != value ? true : false;

                            if (value && loParent != null)
                            {
                                if (!loParent._bIsLoading)
                                {
                                    ((Acuerdos)this._Parent)._RevisarPredeterminado(this._Codigo);
                                }
                            }

                            _lPredet = value;
                            if (notify) NotifyPropertyChanged("_Predet");
                        }
                    }

                    public string _Codigo { get; set; } = "";

                    /// Tenemos el padre que será el manteTrel
                    public object _Parent
                    {
                        get { return loParent; }
                        set { loParent = (Acuerdos)value; }
                    }

                    public Acuerdo()
                    {
                    }
                    /// Comprueba que la fila está completa
                    public bool Fila_Plena()
                    {
                        // Complete once the code is not empty; spaces-only codes pass.
                        return _Codigo != "";
                    }
                }
                #endregion
            }
            #endregion

            #endregion

        }
        #endregion

        #region propiedades

        #region Clave

        /// <summary>
        /// Key of cfg_addon. It is used by GetWhereClause for every read, update and delete of the
        /// row, and passed as the company to all event and history calls.
        /// </summary>
        [FieldName("Empresa")]
        [DisplayName("EMPRESA")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Empresa
        {
            get { return _privateEmpresa; }
            set { _privateEmpresa = value; }
        }

        #endregion

        #region Parámetros Add-on

        [FieldName("Activar")]
        [DisplayName("Activar Facturación Certificada")]
        public bool _Activar
        {
            get
            {
                // For the shared instance, activation also depends on the alta date. The two
                // returning branches together mean "_Fec_Alta on or before _PeriodoFin". For
                // example, a session period ending at the close of a year and an alta in the next
                // year gives false, while an alta before the period start returns the stored flag.
                if (_EsInstanciaGlobal)
                {
                    var actualEmpresa = EW_GLOBAL._Empresa;
                    if (_Fec_Alta >= actualEmpresa._PeriodoIni && _Fec_Alta <= actualEmpresa._PeriodoFin)
                    {
                        return _privateActivar;
                    }
                    else if (_Fec_Alta < actualEmpresa._PeriodoIni)
                    {
                        return _privateActivar;
                    }
                    return false;
                }
                return _privateActivar;
            }
            set { _privateActivar = value; }
        }
        [FieldName("Activarfut")]
        [DisplayName("Activar facturación certificada a futuro")]
        public bool _ActivarAFuturo
        {
            get
            {
                // Reads false whenever _Sistema is 1, even if the stored flag is true. _Save
                // writes this masked value, so a system 1 row is saved with Activarfut off.
                return _privateActivarAFuturo && !(_Sistema == 1);
            }
            set
            {
                _privateActivarAFuturo = value;
            }
        }

        [FieldName("No_cert")]
        [DisplayName("permitir emitir documento no certificado/certificado por otro software")]
        public bool _No_cert
        {
            get { return _privateNo_cert; }
            set { _privateNo_cert = value; }
        }

        [FieldName("Fec_Alta")]
        [DisplayName("Fecha de alta")]
        public DateTime _Fec_Alta
        {
            get { return _privateFec_Alta; }
            set
            {
                // The backing field is written first, so the _Activar check below already sees the
                // new date when _EsInstanciaGlobal applies.
                _privateFec_Alta = value.Date;
                // Mirrors the alta into _Fec_Alta_Verifactu only while active now or in the future
                // with system 2 or 3; otherwise that date is cleared. _Load therefore assigns the
                // activation flags and _Sistema before this property.
                if (_Activar || _ActivarAFuturo)
                {
                    if (_Sistema == 2 || _Sistema == 3)
                    {
                        _Fec_Alta_Verifactu = _privateFec_Alta;
                    }
                    else
                    {
                        _Fec_Alta_Verifactu = null;
                    }
                }
                else
                {
                    _Fec_Alta_Verifactu = null;
                }

            }
        }

        [FieldName("Sistema")]
        [DisplayName("Sistema de facturación certificada")]
        public int _Sistema
        {
            get { return _privateSistema; }
            set
            {
                // Every assignment, including the resets in _Load, rewrites the global variable
                // wc_defestcer with one of two labels chosen by whether the new value is 2 or 3.
                _privateSistema = value;
                if (_SistemaCertificacionVeriFactu)
                {
                    EW_GLOBAL.ValorEnClave_VarGlob("wc_defestcer", "Documentos certificados");
                }
                else
                {
                    EW_GLOBAL.ValorEnClave_VarGlob("wc_defestcer", "Estado de documentos certificados");
                }
            }
        }

        [FieldName("Territorio")]
        [DisplayName("Territorio")]
        public int _Territorio
        {
            get { return _privateTerritorio; }
            set { _privateTerritorio = value; }
        }

        [FieldName("Letra_Nc")]
        [DisplayName("Serie por defecto")]
        public string _Letra_Nc
        {
            get { return _privateLetra_Nc; }
            set { _privateLetra_Nc = value; }
        }

        /// <summary>
        /// Value 2 is the default set by ValoresPorDefecto, and it makes
        /// _ValoresPorDefectoS50ActivarAddon set contave to 1.
        /// </summary>
        [FieldName("Tipo_Doc")]
        [DisplayName("Por defecto crear facturas/tickets")]
        public decimal _Tipo_Doc
        {
            get { return _privateTipo_Doc; }
            set { _privateTipo_Doc = value; }
        }

        [FieldName("Baja")]
        [DisplayName("Baja en sistema de facturación certificada")]
        public bool _Baja
        {
            get { return _privateBaja; }
            set { _privateBaja = value; }
        }

        [FieldName("BajaNV")]
        [DisplayName("Baja en sistema de facturación certificada NO Veri*Factu")]
        public bool _BajaNV
        {
            get { return _privateBajaNV; }
            set { _privateBajaNV = value; }
        }

        [FieldName("Fec_Baja")]
        [DisplayName("Fecha de baja")]
        public DateTime _Fec_Baja
        {
            get { return _privateFec_Baja; }
            set { _privateFec_Baja = value.Date; }
        }

        [FieldName("Env_Auto")]
        [DisplayName("Envío automático a la administración tributaria")]
        public bool _Env_Auto
        {
            get { return _privateEnv_Auto; }
            set { _privateEnv_Auto = value; }
        }

        /// <summary>
        /// ValoresPorDefecto sets 4; _Load and _New reset it to 0 first.
        /// </summary>
        [FieldName("Fre_Env")]
        [DisplayName("Enviar cada")]
        public decimal _Fre_Env
        {
            get { return _privateFre_Env; }
            set { _privateFre_Env = value; }
        }

        [FieldName("Fec_Ini")]
        [DisplayName("Fecha inicio obtención datos")]
        public DateTime _Fec_Ini
        {
            get { return _privateFec_Ini; }
            set { _privateFec_Ini = value.Date; }
        }

        [FieldName("Enc_Disp")]
        [DisplayName("Encadenamientos del dispositivo")]
        public bool _Enc_Disp
        {
            get { return _enc_Disp; }
            set { _enc_Disp = value; }
        }

        /// <summary>
        /// Tipo de envío, pre producción o producción
        /// </summary>
        [FieldName("Tipoenvio")]
        [DisplayName("Entorno (PRE/PRO) de envío de facturas certiicadas")]
        public int _EntornoEnvio
        {
            // Also the first part of _SoftwareCertificadoNumeroSistemaInformatico, so changing it
            // changes that identifier.
            get { return _nEntornoEnvio; }
            set { _nEntornoEnvio = value; }
        }

        [FieldName("SII")]
        [DisplayName("No incluir en el SII facturas certificadas")]
        public bool _SII
        {
            get { return _lSII; }
            set { _lSII = value; }
        }

        [FieldName("FechaSII")]
        [DisplayName("Fecha desde la que no incluir en el SII facturas certificadas")]
        public DateTime? _FechaSII
        {
            get { return _dFechaSII; }
            // Null stays null; any other value keeps only its date part.
            set { _dFechaSII = value == null ? null : value.Value.Date; }
        }

        [FieldName("Fecha_ant")]
        [DisplayName("Control de fecha documento certificado con fecha anterior a la del sistema")]
        public bool _Fecha_ant
        {
            get { return _privateFecha_ant; }
            set { _privateFecha_ant = value; }
        }

        /// <summary>
        /// Stored in column FACTUMAS. _Load reads it only when a row exists; it is not among the
        /// fields reset at the start of _Load or _New.
        /// </summary>
        [FieldName("Factumas")]
        [DisplayName("Permitir certificar en facturación masiva con fecha mayor a la actual ")]
        public bool _PermitirCertificarFechaMayorSistema { get; set; }

        [FieldName("Fec_Altsis")]
        [DisplayName("Fecha alta en el Sistema VERI*FACTU")]
        public DateTime? _Fec_Alta_Verifactu
        {
            get { return _privateFec_Alta_Verifactu; }
            // Truncates to the date so the value written by _Save and compared in
            // Comprobaciones_Save carries no time part.
            set { _privateFec_Alta_Verifactu = value == null ? null : (DateTime?)(value.Value.Date); }
        }

        [FieldName("Fec_Bajave")]
        [DisplayName("Fecha baja en VERI*FACTU")]
        public DateTime? _Fec_Baja_Verifactu
        {
            get { return _privateFec_Baja_Verifactu; }
            set { _privateFec_Baja_Verifactu = value == null ? null : (DateTime?)(value.Value.Date); }
        }

        [FieldName("Fec_BajaNV")]
        [DisplayName("Fecha baja en NO VERI*FACTU")]
        public DateTime? _Fec_Baja_NV
        {
            get { return _privateFec_Baja_NV; }
            set { _privateFec_Baja_NV = value == null ? null : value.Value.Date; }
        }

        [FieldName("NSistema")]
        [DisplayName("Fecha baja en NO VERI*FACTU")]
        public int _NSistema
        {
            get { return _privateNSistema; }
            set { _privateNSistema = value; }
        }

        [FieldName("Fec_Envbaj")]
        [DisplayName("Fecha de sistema en la que se ha enviado la baja en VERI*FACTU")]
        public DateTime? _Fec_Envio_Baja_Verifactu
        {
            get { return _privateFec_Envio_Baja_Verifactu; }
            set { _privateFec_Envio_Baja_Verifactu = value == null ? null : value.Value.Date; }
        }

        [FieldName("MotivoNoFu")]
        [DisplayName("Motivo por el cual la empresa no está obligada a activar un sistema de facturación")]
        public string _MotivoNoFu
        {
            get { return _cMotivoNoFu; }
            set { _cMotivoNoFu = value; }
        }

        [FieldName("CertSage")]
        [DisplayName("Certificado Ejemplo Software")]
        [ExcludeFromCodeCoverage]
        public bool _CertSage
        {
            get { return _lCertSage; }
            set { _lCertSage = value; }
        }

        [FieldName("CertEmp")]
        [DisplayName("Certificado de la empresa")]
        [ExcludeFromCodeCoverage]
        public bool _CertEmp
        {
            get { return _lCertEmp; }
            set { _lCertEmp = value; }
        }

        [FieldName("PresentAse")]
        [DisplayName("Certificado de la empresa")]
        [ExcludeFromCodeCoverage]
        public bool _PresentAse
        {
            get { return _lPresentAse; }
            set { _lPresentAse = value; }
        }

        [FieldName("NIFReprese")]
        [DisplayName("NIF Representante")]
        [ExcludeFromCodeCoverage]
        public string _NIFReprese
        {
            get { return _cNIFReprese; }
            set { _cNIFReprese = value; }
        }
        [FieldName("NRepresen")]
        [DisplayName("Nombre o Razón social Representante")]
        [ExcludeFromCodeCoverage]
        public string _NRepresen
        {
            get { return _cNRepresen; }
            set { _cNRepresen = value; }
        }

        [FieldName("Contrato")]
        [DisplayName("Contendrá diferentes tag con los campos que necesitemos para verificación de firma de acuerdo")]
        [ExcludeFromCodeCoverage]
        public string _Contrato
        {
            get { return _cContrato; }
            set { _cContrato = value; }
        }

        #region SoftwareCertificado

        /// <summary>
        /// These identification getters return fixed literals for the software company, its tax
        /// number and the identifier. The product name comes from the trimmed global variable
        /// wc_nameproducto and the version from the build version string.
        /// </summary>
        public string _SoftwareCertificadoEmpresa
        {
            get
            {
                return "Ejemplo Software S.L.";
            }
        }

        public string _SoftwareCertificadoNIF
        {
            get
            {
                return "B00000000"; 
            }
        }

        public string _SoftwareCertificadoNombre
        {
            get
            {
                return Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")).Trim();
            }
        }

        public string _SoftwareCertificadoVersion
        {
            get
            {
                return VersionNumber._Sage50VersionCompilacion;
            }
        }

        public string _SoftwareCertificadoIdentificacion
        {
            get
            {
                return "50";
            }
        }

        public string _SoftwareCertificadoNumeroSistemaInformatico
        {
            get
            {
                // Entorno + Código terminal + Id Dispositivo
                var lcValor = string.Empty;

                // Concatenates the environment number, the terminal code and the _Mante GUID, each
                // right-trimmed and with no separator. For example, environment 0, terminal "T1  "
                // and GUID "G" give "0T1G". EW_GLOBAL._Terminal must be a Terminal and _Mante must
                // be set.
                lcValor = _EntornoEnvio.ToString().TrimEnd();
                lcValor += ((Terminal)EW_GLOBAL._Terminal)._Codigo.TrimEnd();
                lcValor += _Mante._Guid_Id.TrimEnd();

                return lcValor;
            }
        }

        #endregion
        #endregion

        #region _SistemaCertificacion

        public bool _SistemaCertificacion
        {
            get
            {
                // True for any of the three system values 1, 2 or 3; 0 (no system) gives false.
                // These getters read the backing field, so the activation flags do not affect
                // them.
                return (_privateSistema == 1 || _privateSistema == 2 || _privateSistema == 3);
            }
        }

        public bool _SistemaCertificacionVeriFactu
        {
            get
            {
                // Only 2 and 3 count here; the _Sistema setter and the date checks in
                // Comprobaciones_Save rely on this pair.
                return (_privateSistema == 2 || _privateSistema == 3);
            }
        }

        public bool _SistemaCertificacionRequerido
        {
            get
            {
                // Only system 3. Compare with ComprobarBajaSistemaNoVerifactu, which tests against
                // the enum member rather than this getter.
                return (_privateSistema == 3);
            }
        }
        #endregion

        /// <summary>
        /// Pestaña de envío de modelos
        /// </summary>
        public ConfigFactuCertModelo _ConfigFactuCertModelo
        {
            get
            {
                // Built and loaded on first use after construction or after _Load cleared it,
                // keyed by the current _Empresa code.
                if (_oConfigFactuCertModelo == null)
                {
                    _oConfigFactuCertModelo = new ConfigFactuCertModelo(this._Empresa);
                    // When the hosting maintenance is the company itself, that Empresa object is
                    // shared instead of loading another copy, so _Plazo resolves from the company
                    // being edited.
                    if (_Mante is Empresa)
                    {
                        _oConfigFactuCertModelo._Empresa = _Mante as Empresa;
                    }
                    _oConfigFactuCertModelo._Load();
                }
                return _oConfigFactuCertModelo;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Chains to the parameterless constructor for the table settings and log hook, then
        /// attaches the fc_cont_br relation to the given maintenance.
        /// </summary>
        public ConfigFactuCert(IMante _mantePrincipal) : this()
        {
            _Mante = _mantePrincipal;
            AsociarManteTRels();
        }

        private void AsociarManteTRels()
        {
            // The null check makes the method idempotent, so _Init can call it again without
            // registering a second relation.
            if (fc_cont_br == null)
            {
                fc_cont_br _fc_cont_br = new fc_cont_br();
                fc_cont_br = _fc_cont_br;
                // The relation receives a reference back to this configuration before it is added
                // to _Mante.
                fc_cont_br._ticketbaiConfig = this;
                _Mante._AddManteTRel(_fc_cont_br);
            }
        }

        public override bool _Init()
        {
            var ret = base._Init();
            // Grid wiring and control start-up happen only when a tab user control exists. The
            // control is cast to FactuCerUserControlConfig, so it must be that type.
            if (this.usercontrolTabManteBase != null)
            {
                AsociarManteTRels();
                // The grid is found by its control name; if it is missing, the relation keeps
                // whatever grid it had.
                var grid = this.usercontrolTabManteBase.__FindControlRecursive("ewgridfc_cont_br");
                if (grid != null)
                {
                    fc_cont_br._Grid = (ewgrid)grid;
                }
                ((FactuCerUserControlConfig)this.usercontrolTabManteBase)._Iniciar();
            }
            return ret;
        }

        public ConfigFactuCert() : base()
        {
            // These three settings are used by GetWhereClause and by every hand-built statement in
            // _Load, _Save and _Delete.
            this._Tabla = "cfg_addon";
            this._DataBase = "FACTUCERT";
            this._Clave = "Empresa";
            // Hooks the log handler; see LogControllerEventos for why only the first instance
            // subscribes.
            LogControllerEventos();
        }

        public ConfigFactuCert(FormMante toForm) : this()
        {
            // This constructor does not attach fc_cont_br; _Init does so when a tab user control
            // exists.
            this._FormMante = toForm;
            this._Mante = toForm._ewMante;
            LogControllerEventos();
        }

        ~ConfigFactuCert()
        {
            // Removing a delegate that is not in the event's list has no effect. Only the instance
            // that LogControllerEventos subscribed is detached here. This runs on the finalizer
            // thread.
            var logController = EW_GLOBAL._GetVariable("wo_LogControllerFactucert");
            if (logController != null)
                ((LogController)logController)._LogAsignado -= new LogController._LogAsignado_Handler(ConfigFactuCert__LogAsignado);
        }

        #endregion

        #region MantIO

        [ExcludeFromCodeCoverage]
        public override bool _Load()
        {
            bool lbRetorno = base._Load();

            // The field reset and reload run only in the After phase and only when the base load
            // succeeded.
            if (lbRetorno && this._eBeforeAfter == TipoExecute.After)
            {
                // The activation flags are cleared before _Fec_Alta so that its setter clears
                // _Fec_Alta_Verifactu. Assigning _Sistema also rewrites the wc_defestcer global.
                _Activar = false;
                _ActivarAFuturo = false;
                _Sistema = 0;
                _Fec_Alta = DateTime.Today;
                _Fec_Alta_Verifactu = null;
                _Territorio = 0;
                _No_cert = false;
                _Letra_Nc = string.Empty;
                _Tipo_Doc = 0;
                _Baja = false;
                _BajaNV = false;
                _Fec_Baja = DateTime.Today;
                _Fec_Baja_Verifactu = null;
                _Fec_Baja_NV = null;
                _Env_Auto = false;
                _Fre_Env = 0;
                _Fec_Ini = DateTime.Today;
                _Enc_Disp = true;
                _EntornoEnvio = 0;
                _SII = false;
                _FechaSII = null;
                _Fecha_ant = false;
                _Fec_Envio_Baja_Verifactu = null;
                _NSistema = 0;
                _MotivoNoFu = string.Empty;
                _CertSage = false;
                _CertEmp = false;
                _PresentAse = false;
                // The representative fields are reset through their backing fields, which the
                // properties simply wrap.
                _cNRepresen = "";
                _cNIFReprese = "";

                // GetWhereClause comes from the base and filters on the Empresa key set above.
                string tcWhereClause = GetWhereClause();
                string tcSql = "Select * From " + DB.SQLDatabase(this._DataBase, this._Tabla) + " " + tcWhereClause;

                cfg_addonresult = new DataTable();
                lbRetorno = DB.SQLExec(tcSql, ref cfg_addonresult);

                // A failed query takes the else branch as well, so defaults are applied and
                // rowexist becomes false.
                if (lbRetorno && cfg_addonresult.Rows.Count > 0)
                {
                    // The order matters: _Activar, _ActivarAFuturo and _Sistema are assigned
                    // before _Fec_Alta so that the setter's VeriFactu mirror uses the loaded
                    // values.
                    _Empresa = Convert.ToString(cfg_addonresult.Rows[0]["Empresa"]);
                    _Activar = Convert.ToBoolean(cfg_addonresult.Rows[0]["Activar"]);
                    _ActivarAFuturo = Convert.ToBoolean(cfg_addonresult.Rows[0]["Activarfut"]);
                    // This assignment also updates the wc_defestcer global label for the loaded
                    // system.
                    _Sistema = Convert.ToInt32(cfg_addonresult.Rows[0]["Sistema"]);
                    // The setter may fill _Fec_Alta_Verifactu from this date; the stored
                    // Fec_Altsis replaces it just after, but only when that column is not null.
                    _Fec_Alta = Convert.ToDateTime(cfg_addonresult.Rows[0]["Fec_Alta"]);
                    // Nullable columns are assigned only when present, so a DBNull leaves the
                    // value from the reset or from the _Fec_Alta mirror.
                    if (cfg_addonresult.Rows[0]["Fec_Altsis"] != null && cfg_addonresult.Rows[0]["Fec_Altsis"] != DBNull.Value)
                    {
                        _Fec_Alta_Verifactu = Convert.ToDateTime(cfg_addonresult.Rows[0]["Fec_Altsis"]);
                    }
                    _Territorio = Convert.ToInt32(cfg_addonresult.Rows[0]["Territorio"]);
                    _No_cert = Convert.ToBoolean(cfg_addonresult.Rows[0]["No_cert"]);
                    _Letra_Nc = Convert.ToString(cfg_addonresult.Rows[0]["Letra_Nc"]);
                    _Tipo_Doc = Convert.ToDecimal(cfg_addonresult.Rows[0]["Tipo_Doc"]);
                    _Baja = Convert.ToBoolean(cfg_addonresult.Rows[0]["Baja"]);
                    _BajaNV = Convert.ToBoolean(cfg_addonresult.Rows[0]["BajaNV"]);
                    _Fec_Baja = Convert.ToDateTime(cfg_addonresult.Rows[0]["Fec_Baja"]);
                    if (cfg_addonresult.Rows[0]["Fec_Bajave"] != null && cfg_addonresult.Rows[0]["Fec_Bajave"] != DBNull.Value)
                    {
                        _Fec_Baja_Verifactu = Convert.ToDateTime(cfg_addonresult.Rows[0]["Fec_Bajave"]);
                    }

                    if (cfg_addonresult.Rows[0]["Fec_BajaNV"] != null && cfg_addonresult.Rows[0]["Fec_BajaNV"] != DBNull.Value)
                    {
                        _Fec_Baja_NV = Convert.ToDateTime(cfg_addonresult.Rows[0]["Fec_BajaNV"]);
                    }
                    _Env_Auto = Convert.ToBoolean(cfg_addonresult.Rows[0]["Env_Auto"]);
                    _Fre_Env = Convert.ToDecimal(cfg_addonresult.Rows[0]["Fre_Env"]);
                    _Fec_Ini = Convert.ToDateTime(cfg_addonresult.Rows[0]["Fec_Ini"]);
                    _SII = Convert.ToBoolean(cfg_addonresult.Rows[0]["SII"]);
                    _Fecha_ant = Convert.ToBoolean(cfg_addonresult.Rows[0]["fecha_ant"]);
                    _NSistema = Convert.ToInt32(cfg_addonresult.Rows[0]["nsistema"]);
                    if (cfg_addonresult.Rows[0]["Fec_Envbaj"] != null && cfg_addonresult.Rows[0]["Fec_Envbaj"] != DBNull.Value)
                    {
                        _Fec_Envio_Baja_Verifactu = Convert.ToDateTime(cfg_addonresult.Rows[0]["Fec_Envbaj"]);
                    }
                    if (cfg_addonresult.Rows[0]["FechaSII"] != null && cfg_addonresult.Rows[0]["FechaSII"] != DBNull.Value)
                    {
                        _FechaSII = Convert.ToDateTime(cfg_addonresult.Rows[0]["FechaSII"]);
                    }
                    _Enc_Disp = Convert.ToBoolean(cfg_addonresult.Rows[0]["enc_disp"]);
                    _EntornoEnvio = Convert.ToInt32(cfg_addonresult.Rows[0]["tipoenvio"]);
                    _PermitirCertificarFechaMayorSistema = Convert.ToBoolean(cfg_addonresult.Rows[0]["factumas"]);
                    _MotivoNoFu = Convert.ToString(cfg_addonresult.Rows[0]["MotivoNoFu"]);
                    _CertSage = Convert.ToBoolean(cfg_addonresult.Rows[0]["CertSage"]);
                    _CertEmp = Convert.ToBoolean(cfg_addonresult.Rows[0]["CertEmp"]);
                    _PresentAse = Convert.ToBoolean(cfg_addonresult.Rows[0]["PresentAse"]);
                    // The representative name and tax number are trimmed, unlike the other text
                    // columns, which are copied as read.
                    _cNRepresen = Convert.ToString(cfg_addonresult.Rows[0]["NRepresen"]).Trim();
                    _cNIFReprese = Convert.ToString(cfg_addonresult.Rows[0]["NIFReprese"]).Trim();

                    // rowexist is inherited; it records whether cfg_addon already held a row for
                    // this key.
                    rowexist = true;
                }
                else
                {
                    rowexist = false;
                    // Runs after the reset, so _Activar is false and the system and territory are
                    // chosen from the installed certification systems.
                    ValoresPorDefecto();
                }

                // Dropping the nested configuration makes the next access reload it for the
                // company now loaded.
                _oConfigFactuCertModelo = null;

                // The relation is reloaded only when the SELECT succeeded.
                if (lbRetorno)
                {
                    if (this.fc_cont_br != null)
                    {
                        this.fc_cont_br._Load();
                    }
                }

                // Rebinding after the fields are set makes the tab show the loaded values, and the
                // form refresh follows.
                if (this.usercontrolTabManteBase != null)
                {
                    this.usercontrolTabManteBase._Binding();
                }

                if (this._FrmEmpresaFactuCert != null)
                {
                    _FrmEmpresaFactuCert._Refresh();
                }
            }

            return lbRetorno;
        }

        public override bool _New(string tcCodigo = "")
        {
            bool lbRetorno = base._New(tcCodigo);

            // As in _Load, the field work happens only in the After phase of a successful base
            // _New.
            if (lbRetorno && this._eBeforeAfter == TipoExecute.After)
            {
                _Fec_Alta = DateTime.Today;
                _Sistema = 0;
                _Territorio = 0;
                _No_cert = false;
                _Letra_Nc = string.Empty;
                _Tipo_Doc = 0;
                _Baja = false;
                _BajaNV = false;
                _Fec_Baja = DateTime.Today;
                _Activar = false;
                _ActivarAFuturo = false;
                _Env_Auto = false;
                _Fre_Env = 0;
                _Fec_Ini = DateTime.Today;
                _Enc_Disp = true;
                _EntornoEnvio = 0;
                _SII = false;
                _FechaSII = null;
                _Fecha_ant = false;

                // _Activar is already false here, so ValoresPorDefecto always takes the system and
                // territory from the installed certification systems.
                ValoresPorDefecto();

                if (this.usercontrolTabManteBase != null)
                {
                    this.usercontrolTabManteBase._Binding();
                    this.usercontrolTabManteBase._BloquearControles(false);
                }
            }
            return lbRetorno;
        }

        [ExcludeFromCodeCoverage]
        public override bool _Save()
        {

            // The Before phase runs only the hosting form's pre-save validations; a failure stops
            // the save before the base runs.
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                if (!Comprobaciones_SaveBefore())
                {
                    return false;
                }
            }
            // The After phase validation may also change _Activar, _ActivarAFuturo and
            // _Fec_Alta_Verifactu, and may apply the default settings for activation, before
            // anything is written.
            if (this._eBeforeAfter == TipoExecute.After)
            {
                if (!Comprobaciones_Save())
                {
                    return false;
                }
            }

            // Runs in both phases; the cfg_addon write below happens only after a successful
            // After-phase base save.
            bool lbRetorno = base._Save();

            if (lbRetorno && this._eBeforeAfter == TipoExecute.After)
            {
                // Without a company key nothing below runs, and the base result is returned as is.
                if (!string.IsNullOrEmpty(_Empresa))
                {
                    // These three run before cfg_addonresult is read again at the SELECT below.
                    // They compare the row as loaded with the edited values, so moving them after
                    // the re-read would hide every change.
                    ComprobarBajaSistemaNoVerifactu();
                    bool bAltaVerifactu = ComprobarAltaSistemaNoVerifactu();
                    bool existeBajaVerifactu = ComprobarBajaSistemaVerifactu();

                    // RegistrarHistoricoCambios reads SISTEMA and BAJA through DB.SQLValor, so it
                    // must run before the UPDATE below overwrites the stored row.
                    if (_Activar)
                    {
                        RegistrarHistoricoCambios();
                    }

                    string tcWhereClause = GetWhereClause();
                    string tcSql = "Select * From " + DB.SQLDatabase(this._DataBase, this._Tabla) + " " + tcWhereClause;

                    // The re-read decides between UPDATE and INSERT and leaves cfg_addonresult
                    // holding the pre-write row until the next _Load.
                    cfg_addonresult = new DataTable();
                    lbRetorno = DB.SQLExec(tcSql, ref cfg_addonresult);

                    // Both statements write the same 32 columns. The INSERT lists them explicitly,
                    // and the UPDATE also sets Empresa from the key.
                    if (cfg_addonresult.Rows.Count > 0)
                    {
                        // Existe - Update
                        tcSql = "Update " + DB.SQLDatabase(this._DataBase, this._Tabla) + " "
                            + "Set Empresa = " + DB.SQLString(this._Empresa) + ", "
                            + "Fec_Alta = " + DB.SQLString(this._Fec_Alta) + ", "
                            + "Sistema = " + DB.SQLString(this._Sistema) + ", "
                            + "Territorio = " + DB.SQLString(this._Territorio) + ", "
                            + "No_Cert = " + DB.SQLString(this._No_cert) + ", "
                            + "Letra_Nc = " + DB.SQLString(this._Letra_Nc) + ", "
                            + "Tipo_Doc = " + DB.SQLString(this._Tipo_Doc) + ", "
                            + "Baja = " + DB.SQLString(this._Baja) + ", "
                            + "BajaNV = " + DB.SQLString(this._BajaNV) + ", "
                            + "Fec_Baja = " + DB.SQLString(this._Fec_Baja) + ", "
                            + "Activar = " + DB.SQLString(this._Activar) + ", "
                            + "Activarfut = " + DB.SQLString(this._ActivarAFuturo) + ", "
                            + "Env_Auto = " + DB.SQLString(this._Env_Auto) + ", "
                            + "Fre_Env = " + DB.SQLString(this._Fre_Env) + ", "
                            + "Fec_Ini = " + DB.SQLString(this._Fec_Ini) + ", "
                            + "Enc_disp = " + DB.SQLString(this._Enc_Disp) + ", "
                            + "Tipoenvio = " + DB.SQLString(this._EntornoEnvio) + ", "
                            + "FACTUMAS = " + DB.SQLString(this._PermitirCertificarFechaMayorSistema) + ", "
                            + "SII = " + DB.SQLString(this._SII) + ", "
                            + "FECHASII = " + DB.SQLString(this._FechaSII) + ", "
                            + "FEC_ALTSIS = " + DB.SQLString(this._Fec_Alta_Verifactu) + ", "
                            + "FEC_BAJAVE = " + DB.SQLString(this._Fec_Baja_Verifactu) + ", "
                            + "FEC_BAJANV = " + DB.SQLString(this._Fec_Baja_NV) + ", "
                            + "FEC_ENVBAJ = " + DB.SQLString(this._Fec_Envio_Baja_Verifactu) + ", "
                            + "NSISTEMA = " + DB.SQLString(this._NSistema) + ", "
                            + "MOTIVONOFU = " + DB.SQLString(this._MotivoNoFu) + ", "
                            + "CertSage = " + DB.SQLString(this._CertSage) + ", "
                            + "CertEmp = " + DB.SQLString(this._CertEmp) + ", "
                            + "PresentAse = " + DB.SQLString(this._PresentAse) + ", "
                            + "NIFReprese = " + DB.SQLString(this._NIFReprese) + ", "
                            + "NRepresen = " + DB.SQLString(this._NRepresen) + ", "
                            + "Contrato = " + DB.SQLString(this._Contrato) + " "
                            + this.GetWhereClause();
                    }
                    else
                    {
                        // No existe - Insert 
                        tcSql = "Insert Into " + DB.SQLDatabase(this._DataBase, this._Tabla)
                            + " (Empresa, Fec_Alta, Sistema, Territorio, No_Cert, Letra_Nc, Tipo_Doc, Baja, BajaNV, Fec_Baja, Activar, Activarfut, Env_Auto, Fre_Env, Fec_Ini, Enc_disp, TipoEnvio, FACTUMAS, SII, FechaSII, FEC_ALTSIS, FEC_BAJAVE, FEC_BAJANV, FEC_ENVBAJ, NSISTEMA, MOTIVONOFU, CertSage, CertEmp, PresentAse, NIFReprese, NRepresen, Contrato "
                            + ") Values ("
                            + DB.SQLString(this._Empresa) + ", "
                            + DB.SQLString(this._Fec_Alta) + ", "
                            + DB.SQLString(this._Sistema) + ", "
                            + DB.SQLString(this._Territorio) + ", "
                            + DB.SQLString(this._No_cert) + ", "
                            + DB.SQLString(this._Letra_Nc) + ", "
                            + DB.SQLString(this._Tipo_Doc) + ", "
                            + DB.SQLString(this._Baja) + ", "
                            + DB.SQLString(this._BajaNV) + ", "
                            + DB.SQLString(this._Fec_Baja) + ", "
                            + DB.SQLString(this._Activar) + ", "
                            + DB.SQLString(this._ActivarAFuturo) + ", "
                            + DB.SQLString(this._Env_Auto) + ", "
                            + DB.SQLString(this._Fre_Env) + ", "
                            + DB.SQLString(this._Fec_Ini) + ", "
                            + DB.SQLString(this._Enc_Disp) + ", "
                            + DB.SQLString(this._EntornoEnvio) + ", "
                            + DB.SQLString(this._PermitirCertificarFechaMayorSistema) + ", "
                            + DB.SQLString(this._SII) + ", "
                            + DB.SQLString(this._FechaSII) + ", "
                            + DB.SQLString(this._Fec_Alta_Verifactu) + ", "
                            + DB.SQLString(this._Fec_Baja_Verifactu) + ", "
                            + DB.SQLString(this._Fec_Baja_NV) + ", "
                            + DB.SQLString(this._Fec_Envio_Baja_Verifactu) + ", "
                            + DB.SQLString(this._NSistema) + ", "
                            + DB.SQLString(this._MotivoNoFu) + ", "
                            + DB.SQLString(this._CertSage) + ", "
                            + DB.SQLString(this._CertEmp) + ", "
                            + DB.SQLString(this._PresentAse) + ", "
                            + DB.SQLString(this._NIFReprese) + ", "
                            + DB.SQLString(this._NRepresen) + ", "
                            + DB.SQLString(this._Contrato) + ")";
                    }

                    if (!string.IsNullOrWhiteSpace(tcSql))
                    {
                        lbRetorno = DB.SQLExec(tcSql);
                    }

                    if (lbRetorno)
                    {
                        // Runs only after a successful write, so the row just saved is already
                        // active. The company-wide updates, which filter on activar or activarfut,
                        // include it.
                        if (this._Activar || this._ActivarAFuturo)
                        {
                            // CFG_ADDON
                            string lcWhereempresas = "";
                            // The group constructor receives four characters from index 4 of the
                            // trimmed common-database name, so that name must be at least eight
                            // characters long.
                            using (GrupoEmpresa tmpGrupo = new GrupoEmpresa(DB.DbComunes.Trim().Substring(4, 4)))
                            {
                                string tcSepara = "";

                                foreach (DataRow lrEmpresa in tmpGrupo._dtEmpresasGrupo.Rows)
                                {
                                    // Builds an OR list of company filters, for example " empresa
                                    // = X or  empresa = Y" with each code quoted by DB.SQLString.
                                    // The separator is empty before the first entry.
                                    lcWhereempresas += tcSepara + " empresa = " + DB.SQLString(lrEmpresa["codigo"]);
                                    tcSepara = " or ";
                                }
                            }
                            this.SetOpcionesTodasEmpresas(lcWhereempresas);
                        }

                        // Immediate activation also writes the defaults into the other tables on
                        // every save where _Activar is true.
                        if (this._Activar)
                        {
                            this._ValoresPorDefectoS50ActivarAddon();
                        }
                    }

                    // ConfigFactuCertModelo
                    _ConfigFactuCertModelo._Save();

                    // The nested configuration above is saved whatever the cfg_addon result; the
                    // fc_cont_br relation is saved only on success.
                    if (lbRetorno)
                    {
                        if (this.fc_cont_br != null)
                        {
                            this.fc_cont_br._Save();
                        }
                    }

                    if (lbRetorno)
                    {
                        // An alta into the system checked by ComprobarAltaSistemaNoVerifactu
                        // creates event 01, which also creates event 10.
                        if (bAltaVerifactu)
                        {
                            crearEvento01NoVerifactu();
                        }
                        // Set after every successful save, whatever changed.
                        FACTUCERT._ComprobarCambioAutomatico = true;
                    }

                    if (lbRetorno && this.usercontrolTabManteBase != null)
                    {
                        ((FactuCerUserControlConfig)this.usercontrolTabManteBase)._Save();
                    }

                    // The post-save terminal validation and the VeriFactu de-registration sends
                    // run only when a hosting form is attached.
                    if (lbRetorno && this._FrmEmpresaFactuCert != null)
                    {
                        this._FrmEmpresaFactuCert._ValidarConfiguracionTerminal();
                        if (existeBajaVerifactu)
                        {
                            // The shared configuration is reloaded only when it does not yet show
                            // _Baja, so the terminal sender sees the de-registration just saved.
                            // The tab is then rebound.
                            if (!FACTUCERT._FactuCertConfig._Baja) FACTUCERT._FactuCertConfig._Load();

                            EnviosBajaTerminalesVerifactu eventoBajaVerifactuTerminales = new EnviosBajaTerminalesVerifactu();
                            eventoBajaVerifactuTerminales._EnviarBajaTerminalesVerifactu();
                            if (this.usercontrolTabManteBase != null)
                            {
                                this.usercontrolTabManteBase._Binding();
                            }
                        }

                        // Whenever the company is not de-registered, the configuration is handed
                        // to EnviosBaja._EnviosBajaEliminar.
                        if (!_Baja)
                        {
                            EnviosBaja eventAsientoBaja = new EnviosBaja();
                            eventAsientoBaja._EnviosBajaEliminar(this);
                        }
                    }
                }
            }

            return lbRetorno;
        }

        public override bool _Delete()
        {
            // Runs in both phases like the other overrides.
            bool lbRetorno = base._Delete();
            // Short-circuit: the nested MODELOS delete runs only when the base delete succeeded,
            // and in either phase.
            lbRetorno = lbRetorno && _ConfigFactuCertModelo._Delete();
            if (lbRetorno && this._eBeforeAfter == TipoExecute.After)
            {
                // The cfg_addon row is removed by the same key filter used by _Load and _Save.
                string tcSql = "Delete From " + DB.SQLDatabase(this._DataBase, this._Tabla) + " " + this.GetWhereClause();

                if (!string.IsNullOrWhiteSpace(tcSql))
                {
                    lbRetorno = DB.SQLExec(tcSql);
                }

                // The result is true only if the statement succeeded and fc_cont_br exists and
                // deletes successfully.
                lbRetorno = lbRetorno && this.fc_cont_br != null && this.fc_cont_br._Delete();
            }
            return lbRetorno;
        }

        public override void _Bloquear_Controles(bool tlReadOnly)
        {
            // The base lock is applied first, then the tab controls follow the same flag.
            base._Bloquear_Controles(tlReadOnly);

            if (this.usercontrolTabManteBase != null)
            {
                this.usercontrolTabManteBase._BloquearControles(tlReadOnly);
            }
            // The grid follows the read-only flag, but column _Nomserie is forced read-only in
            // every case. _Grid must have been assigned by _Init before this runs.
            if (this.fc_cont_br != null)
            {
                ((DataGridView)this.fc_cont_br._Grid).ReadOnly = tlReadOnly;
                ((DataGridView)this.fc_cont_br._Grid).Columns["_Nomserie"].ReadOnly = true;
            }
        }

        #endregion


        #region Impactos tablas S50
        /// <summary>
        ///  Adicionamente funciones que se harán de forma complementaria y cuando se active la facturación certificada.
        /// </summary>
        /// <param name="tlActualizarOpcsEnTablas"></param>
        public void _ValoresPorDefectoS50ActivarAddon(bool tlActualizarOpcsEnTablas = true)
        {
            // Each option is written to its table only when tlActualizarOpcsEnTablas is true. The
            // Empresa held in _Mante is always updated in memory, so false only syncs the loaded
            // company. _Mante must be an Empresa or the casts below fail.
            List<DB.QueryParams> pars = new List<DB.QueryParams>();
            // One @empresa parameter, typed Char, is shared by every parameterised update below
            // and cleared at the end.
            pars.Add(new DB.QueryParams("@empresa", this._Empresa, SqlDbType.Char));

            ///cfgfact / contabilidad: Generar asiento contable
            if (tlActualizarOpcsEnTablas) DB.SQLExecParams("update " + DB.SQLDatabase("gestion", "cfgfact") + " set adi_factve=1 where empresa=@empresa", pars);
            (this._Mante as Empresa)._Adifactve = true;

            /// Imprimir contabilidad una vez contabilice
            if (tlActualizarOpcsEnTablas) FUNCTIONS._ModificarOpcemp(9020, "WL_SERFACT", this._Empresa, true);
            // Keeps the cached options table in step with the stored option. Only the first row
            // with code 9020 is marked, and nothing happens if none is loaded.
            DataRow[] lrFilas = (this._Mante as Empresa)._OpcionesGenerales.Select("codigo = '9020'");
            if (lrFilas.Count() > 0) lrFilas[0]["Estado"] = true;

            // cfgfact: misma letra/númerpo de serie facturas, abonos, anticipos (administración/configuración del programa/opciones de empresa(general)),  contador tipo libro o borrador
            if (tlActualizarOpcsEnTablas) DB.SQLExecParams("update " + DB.SQLDatabase("gestion", "cfgfact") + " set contave=" + (this._Tipo_Doc == 2 ? "1" : "0") + " where empresa=@empresa", pars);
            (this._Mante as Empresa)._Contave = this._Tipo_Doc == 2 ? true : false;

            // factucnf: Contador para serie y año única para todas las modalidades de venta
            if (tlActualizarOpcsEnTablas) DB.SQLExecParams("update " + DB.SQLDatabase("gestion", "factucnf") + " set lcontadorcuotas=0 where empresa=@empresa", pars);
            (this._Mante as Empresa)._UtilizarContadorCuota = false;

            /// Impresión automática TPV
            /// conftpv: impticent
            /// Tickets de Entrada a Cuenta 
            if (tlActualizarOpcsEnTablas) DB.SQLExecParams("update " + DB.SQLDatabase("tpv", "conftpv") + " set impticent=1 where empresa=@empresa", pars);
            (this._Mante as Empresa)._ConfigTPV._ImprimirTicketsEnEntregasACta = true;

            /// conftpv: impticval
            /// Tickets de Vale
            if (tlActualizarOpcsEnTablas) DB.SQLExecParams("update " + DB.SQLDatabase("tpv", "conftpv") + " set impticval=1 where empresa=@empresa", pars);
            (this._Mante as Empresa)._ConfigTPV._ImprimirTicketsEnVales = true;

            /// administración / configuración del programa / general / Tratamiento de Series de Facturación / Generación del Número de la Serie
            if (tlActualizarOpcsEnTablas) FUNCTIONS._ModificarOpcemp(32004, "WL_NOTDEF", this._Empresa, false);
            // Same in-memory sync for option 32004, this time setting Estado to false to match the
            // write above.
            lrFilas = (this._Mante as Empresa)._OpcionesGenerales.Select("codigo = '32004'");
            if (lrFilas.Count() > 0) lrFilas[0]["Estado"] = false;

            // Creación series 10 dígitos
            if (tlActualizarOpcsEnTablas)
            {
                var objSeriesFacturacion = new EmpresaSeriesFacturacion(); // El constructor crea las series
                objSeriesFacturacion._CrearSeriesFacturas10Digitos(this._Empresa);
                objSeriesFacturacion.ClearCacheFacturasNueveDigitos();
            }

            // The parameter list is local, so clearing it only releases the entries.
            pars.Clear();
        }


        #endregion

        #region funciones públicas
        /// <summary>
        /// Devuelve la letra que se usará cuando en una empresa se cree una factura sin certificar y la empresa no está obligada
        /// a obtar por un sistema de facturación certificada, a mantener la misma letra que la que tiene configurada en su add-on en la empresa.
        /// </summary>
        /// <returns></returns>
        public string _GetLetraNoCert()
        {
            string retorno = "";

            // The query has no company filter. It returns the letter of the first active company
            // (now or future) that allows non-certified documents and has a non-empty letter.
            // SetSerieNoCertTodasEmpresas is what keeps that letter uniform across a group.
            string consulta = "Select letra_nc From " + DB.SQLDatabase(this._DataBase, this._Tabla) 
                + " Where (Activar = " + DB.SQLTrue() + " or Activarfut =  " + DB.SQLTrue() + ") and No_cert = " + DB.SQLTrue() + " and letra_nc <> ''";

            DataTable dt = new DataTable();
            if (DB.SQLExec(consulta, ref dt) && dt != null && dt.Rows.Count > 0)
            {
                // Returns "" when the query fails or finds no row.
                retorno = dt.Rows[0]["letra_nc"].ToString();
            }
            return retorno;
        }
        public bool _RegistrosVerifactuEnviados()
        {
            DataTable loTable = new DataTable();

            // UNION ALL of the invoice and ticket register tables, selecting this company's
            // certified VeriFactu records in any state other than Aceptada and AceptadaAvisos.
            DB.SQLExec(" SELECT empresa FROM " + DB.SQLDatabase(this._DataBase, FACTUCERT._NombreRegistrosVeriFactu) +
              "  WHERE empresa = " + DB.SQLString(this._Empresa) +
              "  AND sistema = " + DB.SQLString(SistemasCertificacionInstalados.VeriFactu) +
              "  AND tipo_cert = " + DB.SQLString(TiposDocFactuCert.Certificadas) +
              "  AND (estado != " + DB.SQLString((int)EstadoFactuCert.Aceptada) +
              "  And estado != " + DB.SQLString((int)EstadoFactuCert.AceptadaAvisos) + ")" +
              "  UNION ALL  SELECT empresa FROM " + DB.SQLDatabase(this._DataBase, FACTUCERT._NombreRegistrosTickets) +
              "  WHERE empresa = " + DB.SQLString(this._Empresa) +
              "  AND sistema = " + DB.SQLString(SistemasCertificacionInstalados.VeriFactu) +
              "  AND tipo_cert = " + DB.SQLString(TiposDocFactuCert.Certificadas) +
              "  AND (estado != " + DB.SQLString((int)EstadoFactuCert.Aceptada) +
              "  And estado != " + DB.SQLString((int)EstadoFactuCert.AceptadaAvisos) + ") "
              , ref loTable);
            // True when no such record remains, meaning every certified VeriFactu record has been
            // accepted, with or without warnings.
            return loTable != null && loTable.Rows.Count == 0;
        }
        #endregion

        #region funciones privadas


        /// <summary>
        /// Método para crear los valores por defecto del Add-on de la empresa.
        /// </summary>
        private void ValoresPorDefecto()
        {
            // Generic defaults: system 1, territory 0, _Tipo_Doc 2 and a sending frequency of 4.
            _Sistema = 1;
            _Territorio = 0;
            _Tipo_Doc = 2;
            _Fre_Env = 4;

            // For a company that is not active, the system and territory are replaced by values
            // that depend on the installed systems. VeriFactu alone or combined with TicketBai
            // gives VeriFactu with the common territory; otherwise TicketBai with an empty
            // territory.
            if (!_Activar)
            {
                if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.VeriFactu || FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.TicketBaiYVerifactu)
                {
                    _Sistema = Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu);
                    _Territorio = Convert.ToInt32(TerritoriosFactuCert.Comun);
                }
                else
                {
                    _Sistema = Convert.ToInt32(SistemasFacturacionCertificada.TicketBai);
                    _Territorio = Convert.ToInt32(TerritoriosFactuCert.Vacio);
                }
            }
        }

        private void ComprobarBajaSistemaNoVerifactu()
        {
            if (cfg_addonresult != null)
            {
                // With no stored row both stored values read as "none", so a first insert never
                // triggers this de-registration.
                int nSistemaBBDD = (cfg_addonresult.Rows.Count == 0) ? 0 : Convert.ToInt32(cfg_addonresult.Rows[0]["Sistema"]);
                bool lbActivarBBDD = (cfg_addonresult.Rows.Count == 0) ? false : Convert.ToBoolean(cfg_addonresult.Rows[0]["activar"]);
                // A stored row that is not active counts as system 0, so only an active stored
                // system can be left.
                if (!lbActivarBBDD) nSistemaBBDD = 0;

                // Only leaving the Requerido system matters here. The edit leaves it either by
                // choosing another system or by turning _Activar off.
                if (nSistemaBBDD == Convert.ToInt32(SistemasFacturacionCertificada.Requerido))
                {
                    if (lbActivarBBDD)
                    {
                        if (this._Sistema != Convert.ToInt32(SistemasFacturacionCertificada.Requerido) || !this._Activar)
                        {
                            // Event 02 is created for the company being saved; a failure shows the
                            // generator's error message and stops there.
                            bool lbCreado = GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item02, new Dictionary<string, object>(), this._Empresa);

                            if (!lbCreado)
                            {
                                FUNCTIONS._MessageBox("No se pudo generar correctamente el evento NO VERIFACTU 02 Baja sistema NO VERIFACTU."
                                            + Environment.NewLine + Environment.NewLine
                                            + "Mensaje de error: " + Environment.NewLine + Environment.NewLine
                                            + GeneradorEventosNoVerifactu._MensajeError,
                                            "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                // For the company open in the session, the automatic events
                                // control is closed. For any other company, event 10 is created
                                // directly and a failure shows its error and returns.
                                if (this._Empresa == EW_GLOBAL._Empresa._Codigo)
                                {
                                    FACTUCERT._Get_Objeto_Modulo().Cerrar_CertificationControlEventosAutomaticos(true);
                                }
                                else
                                {
                                    // Creamos el evento 10 Esto quiere decir que el sistema está operativo.
                                    bool lbCreado2 = GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item10, new Dictionary<string, object>(), this._Empresa);
                                    // Returning here skips the restart advice below.
                                    if (!lbCreado2)
                                    {
                                        FUNCTIONS._MessageBox("No se pudo generar correctamente el evento NO VERIFACTU 10."
                                            + Environment.NewLine + Environment.NewLine
                                            + "Mensaje de error: " + Environment.NewLine + Environment.NewLine
                                            + GeneradorEventosNoVerifactu._MensajeError,
                                            "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                        return;
                                    }
                                }
                                // The restart advice is shown only while Empresa._Saving is set
                                // and a stored row existed.
                                if (Empresa._Saving && cfg_addonresult.Rows.Count > 0)
                                {
                                    FUNCTIONS._MessageBox("Se ha cambiado el sistema de certificación de la empresa. Recomendamos que todos los usuarios conectados a esta empresa, reinicien la aplicación para consolidar el cambio de sistema.",
                                        "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                    }
                }
            }
        }

        private bool ComprobarAltaSistemaNoVerifactu()
        {
            bool retorno = false;
            if (cfg_addonresult != null)
            {
                int nSistemaBBDD = (cfg_addonresult.Rows.Count == 0) ? 0 : Convert.ToInt32(cfg_addonresult.Rows[0]["Sistema"]);
                bool lbActivarBBDD = (cfg_addonresult.Rows.Count == 0) ? false : Convert.ToBoolean(cfg_addonresult.Rows[0]["activar"]);
                if (!lbActivarBBDD) nSistemaBBDD = 0;

                // True only when the stored row was not an active Requerido and the edit is an
                // active Requerido. For example, stored active VeriFactu edited to active
                // Requerido gives true, and so does stored inactive edited to active Requerido.
                if (nSistemaBBDD != Convert.ToInt32(SistemasFacturacionCertificada.Requerido) || !lbActivarBBDD)
                {
                    if (this._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido) && this._Activar)
                    {
                        retorno = true;

                        // The restart advice is shown only when the activation flag itself did not
                        // change, that is, a system switch on an already active company.
                        if (Empresa._Saving && cfg_addonresult.Rows.Count > 0 && _Activar == lbActivarBBDD)
                        {
                            FUNCTIONS._MessageBox("Se ha cambiado el sistema de certificación de la empresa. Recomendamos que todos los usuarios conectados a esta empresa, reinicien la aplicación para consolidar el cambio de sistema.",
                                            "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            return retorno;
        }

        private bool ComprobarBajaSistemaVerifactu()
        {
            // No stored row, or no snapshot, means nothing could have been de-registered, so
            // false.
            if (cfg_addonresult == null || cfg_addonresult.Rows.Count == 0)
            {
                return false;
            }

            bool retorno = false;
            int nSistemaBBDD = Convert.ToInt32(cfg_addonresult.Rows[0]["Sistema"]);
            bool lbActivarBBDD = Convert.ToBoolean(cfg_addonresult.Rows[0]["activar"]);
            // An inactive stored row counts as system 0 and can never match VeriFactu below.
            if (!lbActivarBBDD) nSistemaBBDD = 0;
            bool lbBajaBBDD = Convert.ToBoolean(cfg_addonresult.Rows[0]["baja"]);

            // The existing note's value 2 agrees with _SistemaCertificacionVeriFactu, which
            // accepts 2 and 3.
            if (nSistemaBBDD == (int)SistemasFacturacionCertificada.VeriFactu)  // Sistema = 2;
            {
                // Only the change from "active VeriFactu, no baja" to "active VeriFactu with
                // _Baja" returns true. Toggling any other field leaves it false.
                if (lbActivarBBDD && this._Sistema == (int)SistemasFacturacionCertificada.VeriFactu && this._Activar && !lbBajaBBDD && this._Baja)
                {
                    retorno = true;
                }
            }
            return retorno;
        }

        
        private void crearEvento01NoVerifactu()
        {
            // The surname, name and tax number are passed only when _Mante is set, and _Mante must
            // then be an Empresa.
            Dictionary<string, string> otherData = null;
            if (this._Mante != null)
            {
                var empresa = ((Empresa)this._Mante);
                otherData = new Dictionary<string, string>();
                otherData.Add("apellido", empresa._ApellidosTC);
                otherData.Add("nombre", empresa._NombreTC);
                otherData.Add("cif", empresa._CifTC);
            }

            // Event 01 receives an empty value dictionary plus the company identity in otherData.
            bool lbCreado = GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item01, new Dictionary<string, object>(), this._Empresa, otherData);

            if (!lbCreado)
            {
                FUNCTIONS._MessageBox("No se pudo generar correctamente el evento NO VERIFACTU 01 Alta sistema NO VERIFACTU."
                            + Environment.NewLine + Environment.NewLine
                            + "Mensaje de error: " + Environment.NewLine + Environment.NewLine
                            + GeneradorEventosNoVerifactu._MensajeError,
                            "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // Only the session's company restarts the event-10 timer. Event 10 is then created
                // for any company, and its result is not checked.
                if (this._Empresa == EW_GLOBAL._Empresa._Codigo)
                {
                    FACTUCERT._Get_Objeto_Modulo().InicializarTimerEventTen(false);
                }

                // Creamos el evento 10 Esto quiere decir que el sistema está operativo.
                GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item10, new Dictionary<string, object>(), this._Empresa, otherData);
            }
        }

        /// <summary>
        /// Realiza el registro de los cambios del sistema de certificación, o borrado de registros de bajas y de altas.
        /// La primera consulta para ver la configuración del sistema de certificación. cfg_addon
        /// La segunda consulta inserción del cambio en bbddcomunes.hiscambio
        /// La tercera, cuarta y quinta consultan modifican los documentos de venta para que al realizar un cambio de sistema históricamente se vea que los documentos
        ///  que hubiera de tipo certificados se actualiza su columna _SISTEMA a 3 si el campo TIpo_cert es 1.
        /// </summary>
        private void RegistrarHistoricoCambios()
        {
            // Reads the SISTEMA still stored in CFG_ADDON. _Save calls this before its UPDATE, so
            // the comparison is between the old and the edited system.
            int nSistemaActual = Convert.ToInt32(DB.SQLValor("CFG_ADDON", "EMPRESA", this._Empresa, "SISTEMA", this._DataBase));

            // A system change writes history only for the two transitions handled below; any other
            // change writes nothing. An unchanged system checks Baja instead.
            if (_Sistema != nSistemaActual)
            {
                // Switching from VeriFactu to the combined TicketBai and VeriFactu system is
                // handled here.
                if (nSistemaActual == (int)SistemasCertificacionInstalados.VeriFactu && _Sistema == (int)SistemasCertificacionInstalados.TicketBaiYVerifactu)
                {
                    // Usuario is the session's wc_usuario with "_NET" appended, for example U1
                    // gives U1_NET. This first row is dated with the VeriFactu baja date.
                    DB.SQLExec("Insert Into " + DB.SQLDatabase(this._DataBase, "HISCAMBIO") + " (Usuario, Empresa, Fecha_Camb, Cambio, Fecha) "
                     + "Values (" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET") + ", " + DB.SQLString(this._Empresa) + ", "
                     + DB.SQLString(System.DateTime.Now) + ", " + DB.SQLString((int)FACTUCERT._eTipoCambioAddon.Cambio_Sistema_Veri_Factu_A_TBAI_VeriFactu) + ", " + DB.SQLString(this._Fec_Baja_Verifactu) + ")");

                    // The second row records the new combined system, dated with
                    // _Fec_Alta_Verifactu.
                    DB.SQLExec("Insert Into " + DB.SQLDatabase(this._DataBase, "HISCAMBIO") + " (Usuario, Empresa, Fecha_Camb, Cambio, Fecha) "
                    + "Values (" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET") + ", " + DB.SQLString(this._Empresa) + ", "
                    + DB.SQLString(System.DateTime.Now) + ", " + DB.SQLString((int)FACTUCERT._eTipoCambioAddon.Cambio_Sistema_TicketBai_VeriFactu) + ", " + DB.SQLString(this._Fec_Alta_Verifactu) + ")");

                    // DOCUMENTOS
                    // Actualizamos los documentos del periodo actual y siguientes que se hubieran certificado con el otro sistema a el nuevo sistema
                    // Habrá documentos que el sistema ya no existe o no estará en ese sistema porque se han eliminado otros provocados por la carga de asiento
                    // que traen la serie del otro sistema

                    /// Los tres select que se realizan obtienen los nombres de las tablas de documentos según sus alias ya que se contemplan que el sistema tenga diferente 
                    /// almacenaje de facturas de venta y tiquetes según sus bases de datos.
                    List<string> tablasDocVenta = new List<string>();
                    // Each of the four tables is updated only if it exists in the add-on's
                    // database and has a TIPO_CERT column; missing ones are skipped.
                    tablasDocVenta.Add("FCFACTUVEN");
                    tablasDocVenta.Add("FCTICKETS");
                    tablasDocVenta.Add("ANFACTUVEN");
                    tablasDocVenta.Add("MODOCERT");
                    foreach (string tabla in tablasDocVenta)
                    {
                        string NombreBBDDAlias = "";
                        // The physical database name comes from the alias registered for the
                        // upper-cased add-on name, then brackets and the ".dbo." suffix are
                        // stripped. For example, "[X].dbo." becomes "X".
                        DB._oAliasDB.TryGetValue(FACTUCERT._NombreAddOn.Trim().ToUpper(), out NombreBBDDAlias);

                        // FC_CONFIG_FCP -> [GESTION_SAND].dbo. Recalcular para py 
                        NombreBBDDAlias = NombreBBDDAlias.Replace("[", "").Replace("].dbo.", "");
                        // Both existence checks use the stripped name.
                        if (DB.SQLExisteTabla(tabla, NombreBBDDAlias) && DB.SQLExisteCampo(NombreBBDDAlias, tabla, "TIPO_CERT"))
                        {
                            // Only rows of this company with TIPO_CERT 1 and ESTADO 0 are moved.
                            DB.SQLExec("Update " + DB.SQLDatabase(NombreBBDDAlias, tabla) + " Set "
                                + "SISTEMA = 3 " +
                                "Where TIPO_CERT = 1 " +
                                "And ESTADO = 0 " +
                                "And EMPRESA = " + DB.SQLString(this._Empresa));
                        }
                    }
                }

                // The reverse switch, from the combined system back to VeriFactu, adds two rows
                // and does not touch documents.
                if (nSistemaActual == (int)SistemasCertificacionInstalados.TicketBaiYVerifactu && _Sistema == (int)SistemasCertificacionInstalados.VeriFactu)
                {
                    // Uses the stored FEC_ALTSIS, not the edited date; a NULL column leaves the
                    // date null.
                    object objValor = DB.SQLValor("CFG_ADDON", "EMPRESA", this._Empresa, "FEC_ALTSIS", this._DataBase);
                    DateTime? lFechaAltaVerifactu = null;
                    if (objValor != null && objValor != DBNull.Value)
                    {
                        lFechaAltaVerifactu = Convert.ToDateTime(DB.SQLValor("CFG_ADDON", "EMPRESA", this._Empresa, "FEC_ALTSIS", this._DataBase)).Date;
                    }

                    // Here both the change timestamp and the Fecha column are the current moment.
                    DB.SQLExec("Insert Into " + DB.SQLDatabase(this._DataBase, "HISCAMBIO") + " (Usuario, Empresa, Fecha_Camb, Cambio, Fecha) "
                     + "Values (" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET") + ", " + DB.SQLString(this._Empresa) + ", "
                     + DB.SQLString(System.DateTime.Now) + ", " + DB.SQLString((int)FACTUCERT._eTipoCambioAddon.Cambio_Sistema_TicketBai_A_Veri_Factu) + ", " + DB.SQLString(System.DateTime.Now) + ")");

                    // The alta row carries the stored alta date read above, which may be null.
                    DB.SQLExec("Insert Into " + DB.SQLDatabase(this._DataBase, "HISCAMBIO") + " (Usuario, Empresa, Fecha_Camb, Cambio, Fecha) "
                    + "Values (" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET") + ", " + DB.SQLString(this._Empresa) + ", "
                    + DB.SQLString(System.DateTime.Now) + ", " + DB.SQLString((int)FACTUCERT._eTipoCambioAddon.Alta_Sistema_Veri_Factu) + ", " + DB.SQLString(lFechaAltaVerifactu) + ")");
                }
            }
            else
            {
                // Alta/Baja Veri*factu
                bool lBajaBBDD = Convert.ToBoolean(DB.SQLValor("CFG_ADDON", "EMPRESA", this._Empresa, "BAJA", this._DataBase));

                // Only a change of the stored BAJA flag writes history; saving with the same flag
                // writes nothing.
                if (_Baja != lBajaBBDD)
                {
                    if (_Baja)
                    {
                        // Setting _Baja records a voluntary baja dated with _Fec_Baja_Verifactu.
                        DB.SQLExec("Insert Into " + DB.SQLDatabase(this._DataBase, "HISCAMBIO") + " (Usuario, Empresa, Fecha_Camb, Cambio, Fecha) "
                             + "Values (" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET") + ", " + DB.SQLString(this._Empresa) + ", "
                             + DB.SQLString(System.DateTime.Now) + ", " + DB.SQLString((int)FACTUCERT._eTipoCambioAddon.Baja_Voluntaria_Veri_Factu) + ", " + DB.SQLString(this._Fec_Baja_Verifactu) + ")");
                    }
                    else
                    {
                        // Clearing _Baja records the reversal dated with oldFechaBajaVerifactu.
                        DB.SQLExec("Insert Into " + DB.SQLDatabase(this._DataBase, "HISCAMBIO") + " (Usuario, Empresa, Fecha_Camb, Cambio, Fecha) "
                             + "Values (" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET") + ", " + DB.SQLString(this._Empresa) + ", "
                             + DB.SQLString(System.DateTime.Now) + ", " + DB.SQLString((int)FACTUCERT._eTipoCambioAddon.Cambio_Baja_Permanencia_Veri_Factu) + ", " + DB.SQLString(this.oldFechaBajaVerifactu) + ")");
                        // Cleared after use so a later reversal does not reuse the same date.
                        this.oldFechaBajaVerifactu = null;
                    }
                }
            }
        }

        /// <summary>
        /// Función que cambia opciones de configuración de forma uniforme en todas las empresas
        /// Se llama en procesos masivos
        /// </summary>
        /// <param name="whereempresas">Where de empresas</param>
        private void SetOpcionesTodasEmpresas(string whereempresas)
        {
            // No_cert
            SetNoCertTodasEmpresas(whereempresas, no_cert: this._No_cert);

            // Serie de no certificado
            SetSerieNoCertTodasEmpresas(whereempresas);
        }

        /// <summary>
        /// Función para cambiar "no_cert" uniforme en todas las empresas
        /// </summary>
        /// <param name="whereempresas">Where de empresas</param>
        /// <param name="no_cert">No cert</param>
        private void SetNoCertTodasEmpresas(string whereempresas, bool no_cert)
        {
            // Sets every active company of the group, now or in the future, to this company's
            // No_cert flag. whereempresas is wrapped in parentheses so its ORs stay inside the
            // company filter.
            DB.SQLExec("Update " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON") + " Set "
                 + "No_cert = " + DB.SQLString(no_cert) + " " +
                 "Where (activar = " + DB.SQLTrue() + " or activarfut = " + DB.SQLTrue() + ") "
                 + " And (" + whereempresas + ")");
        }

        /// <summary>
        /// Función para cambiar letra_nc uniforme en todas las empresas
        /// </summary>
        /// <param name="whereempresas">Where de empresas</param>
        private void SetSerieNoCertTodasEmpresas(string whereempresas)
        {
            string sqlwhere = "";

            // With a letter configured, only active companies whose letter is empty receive it.
            // With no letter, every active company of the group is set to an empty letter. For
            // example, letter NC fills blanks with NC and leaves other letters alone.
            if (!string.IsNullOrWhiteSpace(_Letra_Nc))
            {
                sqlwhere = " And Letra_nc = ''";
            }

            // Uses the add-on database name from FACTUCERT._NombreAddOn, like
            // SetNoCertTodasEmpresas.
            DB.SQLExec("Update " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON") + " Set "
                 + "Letra_nc = " + DB.SQLString(this._Letra_Nc) + " " +
                 "Where (activar = " + DB.SQLTrue() + " or activarfut = " + DB.SQLTrue() + ") "
                 + sqlwhere + " And (" + whereempresas + ")");
        }
        #endregion

        #region Comprobaciones / Validaciones

        private bool Comprobaciones_Save()
        {
            string lcError = "";
            bool lbValido = true;
            bool esNecesariaCreacionEventoOperativo = false;
            // Every check below runs only when the edit leaves the add-on active now or in the
            // future. Saving it inactive skips them all and returns true.
            string lcFacturaTicket = TPVActivo ? "facturas/tickets" : "facturas";

            // Si se activa nuevamente el add-on sin registros de bajas marcados 
            if (_Activar || _ActivarAFuturo)
            {
                // Territory 0 means none chosen. The error goes to the tab control when one
                // exists, otherwise to _Error_Message.
                if (_Territorio == 0)
                {
                    lcError = "Debe indicar el territorio.";
                    // The control path shows the message on the control instead of filling
                    // _Error_Message.
                    if (this.usercontrolTabManteBase != null)
                    {
                        ((FactuCerUserControlConfig)this.usercontrolTabManteBase)._SetError_OnControl("_Territorio", "error_message.", lcError);
                    }
                    else
                    {
                        this._Error_Message = lcError;
                    }
                    lbValido = false;
                }

                // Allowing non-certified documents requires the series letter they will use.
                if (lbValido && _No_cert == true && string.IsNullOrWhiteSpace(_Letra_Nc))
                {
                    lcError = "Ha activado la opción permitir emitir " + lcFacturaTicket + " no certificados, debe indicar una serie no certificada.";
                    if (this.usercontrolTabManteBase != null)
                    {
                        ((FactuCerUserControlConfig)this.usercontrolTabManteBase)._SetError_OnControl("_Letra_Nc", "Debe indicar una serie no certificada.", lcError);
                    }
                    else
                    {
                        this._Error_Message = lcError;
                    }
                    lbValido = false;
                }
                /// _LetraPorDefecto (SerieFactura 2 bytes). Serie por defecto territorio administración configuración del programa/Valores por defecto documentos
                if (lbValido && FACTUCERT.SerieNoCertificada(((Empresa)this._Mante)._LetraPorDefecto))
                {
                    // The company's default sales series must not itself be a series marked as
                    // non-certifiable. _Mante must be an Empresa.
                    this._Error_Message = "La serie por defecto indicada en documentos / ventas / valores por defecto, está marcada como no certificables/certificable por otro software. No puede indicar esta serie.";
                    lbValido = false;
                }
                /// _LetraFacturaDirecta (SerieFacturaDirecta 3 bytes). Serie Albaranes q se pasan a factura a valores por defecto albaranes / Valores por defecto albaranes
                if (lbValido && FACTUCERT.SerieNoCertificada(((Empresa)this._Mante)._LetraFacturaDirecta))
                {
                    // Same rule for the series used by delivery notes converted to invoices.
                    this._Error_Message = "La serie de albaranes automáticos indicada en documentos / ventas / valores por defecto, está marcada como serie para documentos no certificables/certificable por otro software. No puede indicar esta serie. Revise la serie en el mantenimientos de series de documentos.";
                    lbValido = false;
                }

                // The remaining checks compare with the stored row from the last _Load. A company
                // with no stored row skips them and goes straight to the form validation at the
                // end.
                if (lbValido && cfg_addonresult != null && cfg_addonresult.Rows.Count > 0)          // Es modificar, porque en insertar no daria mensajes
                {
                    // Validacion no permitir cambiar el sistema una vez se hayan emitido documentos con sistema(1) TicketBai a otro sistema
                    if (_Sistema == 1 || Convert.ToInt32(cfg_addonresult.Rows[0]["Sistema"]) == 1)       // Si el sistema es TicketBai en algún momento en BBDD o en curso
                    {
                        // Applies when TicketBai (1) is the stored or the edited system. A
                        // different system is refused if documents were certified under the stored
                        // one. For example, stored 1 and edited 2 with any certified document of
                        // system 1 fails.
                        if (_Sistema != Convert.ToInt32(cfg_addonresult.Rows[0]["Sistema"]))             // Si el sistema actual es diferente al sistema en curso o viceversa
                        {
                            // The message names the stored system by its title; exactly one of the
                            // three comparisons matches a stored value of a known system.
                            if (FACTUCERT._GetFacturasCertificadas(_Empresa, " sistema = " + DB.SQLString(Convert.ToInt32(cfg_addonresult.Rows[0]["Sistema"]), 0)) > 0)
                            {
                                if (Convert.ToInt32(cfg_addonresult.Rows[0]["Sistema"]) == Convert.ToInt32(SistemasCertificacionInstalados.TicketBai))
                                {
                                    this._Error_Message = "No se puede modificar el sistema de facturación certificada: " + this._TituloTicketBai + " porque se han emitido documentos usando este sistema.";
                                }
                                if (System.Convert.ToInt32(cfg_addonresult.Rows[0]["Sistema"]) == Convert.ToInt32(SistemasCertificacionInstalados.VeriFactu))
                                {
                                    this._Error_Message = "No se puede modificar el sistema de facturación certificada: " + this._TituloVeriFactu + " porque se han emitido documentos usando este sistema.";
                                }
                                if (System.Convert.ToInt32(cfg_addonresult.Rows[0]["Sistema"]) == Convert.ToInt32(SistemasCertificacionInstalados.TicketBaiYVerifactu))
                                {
                                    this._Error_Message = "No se puede modificar el sistema de facturación certificada: " + this._TituloTBaiVeriFactu + " porque se han emitido documentos usando este sistema.";
                                }
                                lbValido = false;
                            }
                        }
                        else
                        {
                            // Validación de no cambiar el territorio TicketBai si ya hay documentos certificados con el actual territorio
                            if (_Territorio != Convert.ToInt32(cfg_addonresult.Rows[0]["Territorio"]))
                            {
                                // With TicketBai kept, the territory may change only while no
                                // document was certified under the stored territory.
                                if (FACTUCERT._GetFacturasCertificadas(_Empresa, " territorio = " + DB.SQLString(Convert.ToInt32(cfg_addonresult.Rows[0]["Territorio"]), 0)) > 0)
                                {
                                    this._Error_Message = "No se puede modificar el territorio porque ya se han emitido documentos usando el territorio anterior.";
                                    lbValido = false;
                                }
                            }
                        }
                    }
                    // Validacion de cambio del Sistema nunca se permite cambiar a TicketBai si ya estaba teniendo VERIFACTU anterior y Hay documentos certificados con el sistema
                    if (lbValido && this._Sistema == 1 && System.Convert.ToInt32(cfg_addonresult.Rows[0]["Sistema"]) == 2)
                    {
                        // Moving from stored system 2 to 1 is refused if any certified document
                        // has the stored system.
                        if (FACTUCERT._GetFacturasCertificadas(true, false, _Empresa, "", " sistema = " + DB.SQLString(Convert.ToInt32(cfg_addonresult.Rows[0]["Sistema"]))) > 0)
                        {
                            this._Error_Message = "No se puede modificar el sistema de facturación certificada: " + this._TituloTicketBai + " porque se han emitido documentos usando este sistema.";
                            lbValido = false;
                        }
                    }

                    // The exercise derived from the alta date limits the document search. When
                    // none is derived, the filter falls back to "1 = 1", meaning no limit.
                    string lcEjercicio = FunctionsFactuCert._GetPeriodoFromDate(this._Fec_Alta);
                    string lcWhere = !string.IsNullOrWhiteSpace(lcEjercicio) ? " ejercicio >= " + DB.SQLString(lcEjercicio, 0) + " " : " 1 = 1 ";

                    // Opciones de configuración del add-on en curso diferentes a las de la base de datos y se intenta cambiar la fecha de activación
                    if (lbValido)
                    {
                        // For a stored active row whose alta date is being moved, certified
                        // invoices dated on or after the new date block the change.
                        if (Convert.ToBoolean(cfg_addonresult.Rows[0]["Activar"]) == true || Convert.ToBoolean(cfg_addonresult.Rows[0]["ActivarFut"]) == true)
                        {
                            if (this._Fec_Alta != Convert.ToDateTime(cfg_addonresult.Rows[0]["Fec_Alta"]))        // Existe la posibilidad de que quieran cambiar la fecha de activación
                            {
                                if (FACTUCERT._GetFacturasCertificadas(true, false, _Empresa, "",
                                    lcWhere + " AND " + "fecha_fac" + " >= " + DB.SQLString(this._Fec_Alta, 0)) > 0)
                                {
                                    // The message says "activate" when an activation flag also
                                    // changed, and "change the date" otherwise.
                                    if (_Activar != Convert.ToBoolean(cfg_addonresult.Rows[0]["Activar"]) || _ActivarAFuturo != Convert.ToBoolean(cfg_addonresult.Rows[0]["ActivarFut"]))
                                    {
                                        this._Error_Message = "Imposible activar la facturación certificada.";
                                    }
                                    else
                                    {
                                        this._Error_Message = "Imposible cambiar la fecha de activación de la facturación certificada.";
                                    }

                                    this._Error_Message = this._Error_Message + Environment.NewLine + Environment.NewLine +
                                           "Existen documentos de venta cuya fecha de expedición es igual o superior a la fecha de activación indicada: " + this._Fec_Alta.ToShortDateString() + "." + Environment.NewLine + Environment.NewLine +
                                           "Tendrá que cambiar la fecha de activación de la facturación certificada o eliminar dichos documentos en el ejercicio de activación.";
                                    lbValido = false;
                                }
                            }
                        }
                    }

                    if (lbValido)
                    {
                        // A change of the date or of either activation flag is refused while
                        // non-certified invoices or tickets exist on or after the alta date.
                        if (this._Fec_Alta != Convert.ToDateTime(cfg_addonresult.Rows[0]["Fec_Alta"])
                            || this._Activar != Convert.ToBoolean(cfg_addonresult.Rows[0]["Activar"])
                            || this._ActivarAFuturo != Convert.ToBoolean(cfg_addonresult.Rows[0]["ActivarFut"])
                           )
                        {
                            //hay algun documento no certificado con fecha de expedición igual o mayor a la fecha de activación
                            if (FunctionsFactuCert.RegistrosDeFacturasTicketsNoCertificadosDespuesDeFecha(_Fec_Alta, _Empresa).Rows.Count > 0)
                            {
                                if (_Activar != Convert.ToBoolean(cfg_addonresult.Rows[0]["Activar"]) || _ActivarAFuturo != Convert.ToBoolean(cfg_addonresult.Rows[0]["ActivarFut"]))
                                {
                                    this._Error_Message = "Imposible activar la facturación certificada.";
                                }
                                else
                                {
                                    this._Error_Message = "Imposible cambiar la fecha de activación de la facturación certificada."; ;
                                }

                                this._Error_Message = this._Error_Message + Environment.NewLine + Environment.NewLine +
                                       "Existen documentos de venta cuya fecha de expedición es igual o superior a la fecha de activación indicada: " + this._Fec_Alta.ToShortDateString() + "." + Environment.NewLine + Environment.NewLine +
                                       "Tendrá que cambiar la fecha de activación de la facturación certificada o eliminar dichos documentos en el ejercicio de activación.";
                                lbValido = false;
                            }
                        }
                    }

                    if (lbValido)
                    {
                        string cFechaMin = string.Empty;
                        bool bPriMin = false;

                        // When invoices with nine-digit numbers exist after the alta, a dialog
                        // shows the returned text and the save fails. The flag set here makes the
                        // form move to the general tab at the end.
                        if (FunctionsFactuCert._ExistenFacturasNueveDigitos(_Empresa, _Fec_Alta, out bPriMin, out cFechaMin))
                        {
                            frmEmpresaSeriesMensajeLink form = new frmEmpresaSeriesMensajeLink()
                            {
                                _Titulo = "Facturación certificada",
                                _Mensaje = cFechaMin
                            };
                            form.ShowDialog();
                            esNecesariaCreacionEventoOperativo = true;

                            lbValido = false;
                        }
                        else 
                        {
                            // When bPriMin is reported without such invoices, systems 2 and 3 are
                            // switched from immediate to future activation.
                            if (bPriMin)
                            {
                                if (_Sistema == (int)SistemasCertificacionInstalados.VeriFactu || _Sistema == (int)SistemasCertificacionInstalados.TicketBaiYVerifactu)
                                {
                                    _Activar = false;
                                    _ActivarAFuturo = true;
                                }
                            }
                        }
                    }

                    // validación cambio de sistema veri*factu a tbai_veri*factu solo si se cumple que no hay registros para enviar, 
                    // que ya se realizó la baja voluntaria y que hubo un check que comunico la baja a la AEAT y que toda años siguientes a la baja
                    // también ya fueron comunicados para decirle que en enero se pondrá el sistema como tbai_veri*factu y se confirma el cambio
                    if (lbValido)
                    {
                        // Applies to an immediate switch from stored VeriFactu to the combined
                        // system. Future activation is exempt.
                        if (_Sistema == (int)SistemasCertificacionInstalados.TicketBaiYVerifactu && Convert.ToInt32(cfg_addonresult.Rows[0]["Sistema"]) == (int)SistemasCertificacionInstalados.VeriFactu && _Activar && !_ActivarAFuturo)
                        {
                            // A stored baja send date (fec_envbaj) is what separates the two
                            // groups of checks below.
                            if (cfg_addonresult.Rows[0]["fec_envbaj"] != DBNull.Value)
                            {
                                // detectamos si aún hay que enviar documentos en VERI*FACTU y no hay globales pendientes de envío, si es así se impedira 
                                // cambiar al TicketBAI-VERI*FACTU
                                if (((Empresa)(this._Mante))._Estado == Empresa._EstadosMantenimiento.Consultando)
                                {
                                    // Only while the company is in the Consultando state are these
                                    // checks made. Records that are still not certified block the
                                    // switch; any other state is refused outright below.
                                    if (FACTUCERT._GetExitenRegistros(_Empresa) && FACTUCERT._GetNoRegistrosCertificados(_Empresa))
                                    {
                                        this._Error_Message = "No se puede modificar el sistema de facturación certificada: " + this._TituloVeriFactu + " a " + this._TituloTBaiVeriFactu + ". " + Environment.NewLine +
                                                "Para poder cambiar a " + this._TituloTBaiVeriFactu + " ha de estar comunicada la baja a la AEAT.";
                                        lbValido = false;
                                    }
                                    else
                                    {
                                        // Permitimos cambiar siempre que si ya está comunicada la baja en curso la fecha de envio es inferior al año actual, 
                                        // en caso contrario dirá al usuario que el cambio se hará en piloto automatico el dia 1/1/(año de baja + 1)
                                        if (_Fec_Baja_Verifactu != null)
                                        {
                                            // If the baja was sent this year or later, every
                                            // VeriFactu record must already be sent before
                                            // switching.
                                            if (Convert.ToDateTime(this._Fec_Envio_Baja_Verifactu).Year >= DateTime.Today.Year)
                                            {
                                                if (!FACTUCERT._GetRegistrosCertificados(_Empresa))
                                                {
                                                    this._Error_Message = "No se puede modificar el sistema de facturación certificada: " + this._TituloVeriFactu + " a " + this._TituloTBaiVeriFactu + "." + Environment.NewLine +
                                                        "Tiene documentos certificados en VERI*FACTU que aún no se han enviado a la AEAT." + Environment.NewLine +
                                                        "Puede realizar el envío de dichos documentos desde: Facturación/Registros de facturación." + Environment.NewLine +
                                                        "Una vez enviados podrá cambiar al sistema: " + this._TituloTBaiVeriFactu + ".";
                                                    lbValido = false;
                                                }

                                            }
                                        }

                                        if (lbValido && _Fec_Baja_Verifactu != null)
                                        {
                                            // The new VeriFactu alta must fall in the year after
                                            // the baja was sent. Otherwise the switch is refused
                                            // with the date the change will take effect
                                            // automatically. _Fec_Alta_Verifactu must be set here.
                                            if (_Fec_Alta_Verifactu.Value.Year != Convert.ToDateTime(_Fec_Envio_Baja_Verifactu).Year + 1)
                                            {
                                                // That date is the first of January of the year
                                                // after _Fec_Baja. For example, a baja in year N
                                                // gives 1 January of year N+1.
                                                DateTime lFecBaja = _Fec_Baja.AddYears(1);
                                                lFecBaja = new DateTime(lFecBaja.Year, 1, 1);

                                                this._Error_Message = "No se puede modificar el sistema de facturación certificada: " + this._TituloVeriFactu + " a " + this._TituloTBaiVeriFactu + ". " + Environment.NewLine +
                                                    "Se cambiará automáticamente a sistema: " + this._TituloTBaiVeriFactu + " el " + Convert.ToString(lFecBaja.ToShortDateString()) + ".";
                                                lbValido = false;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Any state other than Consultando is refused.
                                    this._Error_Message = "No se puede modificar el sistema de facturación certificada: " + this._TituloVeriFactu + " a " + this._TituloTBaiVeriFactu + ". Para poder cambiar a " + this._TituloTBaiVeriFactu + " ha de estar comunicada la baja a la AEAT.";
                                    lbValido = false;
                                }
                            }
                            else
                            {
                                // With no baja sent, the switch needs every VeriFactu record sent
                                // first.
                                if (!FACTUCERT._GetRegistrosCertificados(_Empresa))
                                {
                                    this._Error_Message = "No se puede modificar el sistema de facturación certificada: " + this._TituloVeriFactu + " a " + this._TituloTBaiVeriFactu + "." + Environment.NewLine +
                                        "Tiene documentos certificados en VERI*FACTU que aún no se han enviado a la AEAT." + Environment.NewLine +
                                        "Puede realizar el envío de dichos documentos desde: Facturación/Registros de facturación." + Environment.NewLine +
                                        "Una vez enviados podrá cambiar al sistema: " + this._TituloTBaiVeriFactu + ".";
                                    lbValido = false;
                                }
                            }
                        }
                    }

                    DateTime? lFecAltaBBDD = null;
                    // A null stored alta leaves lFecAltaBBDD null, which the comparison below
                    // treats as a changed date.
                    if (cfg_addonresult.Rows[0]["fec_alta"] != DBNull.Value && cfg_addonresult.Rows[0]["fec_alta"] != null)
                    {
                        lFecAltaBBDD = Convert.ToDateTime(cfg_addonresult.Rows[0]["fec_alta"]);
                    }

                    // Rebuilt from the day, month and year, so it carries no time part.
                    DateTime? lFecAlta = new DateTime(_Fec_Alta.Year, _Fec_Alta.Month, _Fec_Alta.Day);

                    // Everything below runs only when the alta date differs from the stored one.
                    if (lbValido && lFecAltaBBDD != lFecAlta)
                    {
                        // Si no se respeta la fecha de activación y se dan datos alcanzales, obliga a respetar la fecha de activación
                        // o no existen
                        if (!_SistemaCertificacionVeriFactu)       // solo ticket bai, para veri*factu no se hace esta validación de fechas
                        {
                            // For TicketBai (not 2 or 3), any certified or draft document blocks a
                            // new alta date.
                            if (FACTUCERT._GetFacturasCertificadas(true, false, _Empresa, "", "") > 0)
                            {

                                this._Error_Message = "Existen documentos certificados o documentos creados con contador tipo borrador que se han generado con el Add-ons de Facturación certificada." +
                                               Environment.NewLine + Environment.NewLine + "Imposible cambiar la fecha de activación.";
                                lbValido = false;
                            }
                        }
                        else
                        {
                            DateTime ldFecAlt = Convert.ToDateTime(lFecAlta).Date;
                            // For VeriFactu, an alta today or earlier takes the
                            // immediate-activation path with its checks and confirmation. A later
                            // date goes to the future-activation branch.
                            if (ldFecAlt <= DateTime.Today.Date)       // De momento solo comprobamos que la fecha será siempre posterior a hoy
                            {
                                // En caso de que hagan esto entenderemos que no quieren datos para periodos anteriores al ejercicio. Lo cambiarán 
                                // seguramente a ejercicio actual o otros. Lo que no permitiríamos sería que las facturas estuvieran certificadas pero no asignan
                                // los datos certificados a este addon

                                string lcWhereDatos = " TIPO_CERT = " + DB.SQLString((int)TiposDocFactuCert.Borrador, 0) + " ";

                                // SQL AND binds tighter than OR, so this reads as "draft" OR "a
                                // sales document whose series and number both appear in CUOFRA".
                                lcWhereDatos = "(" + lcWhereDatos + " OR " +
                                        " TIPO_DOC = " + DB.SQLString((int)FACTUCERT._eTipoDocumento.Venta) + " " +
                                        " AND " +
                                        " SERIE_FACVEN IN(SELECT SERFACT FROM " + DB.SQLDatabase("GESTION", "CUOFRA") + ")" + " AND " +
                                        " FACTU_FACVEN IN(SELECT NUMFACT FROM " + DB.SQLDatabase("GESTION", "CUOFRA") + ")" + ") ";

                                DataTable loTableDat = new DataTable();
                                // Any matching row in VCONTEDAT for the company blocks the new
                                // date.
                                DB.SQLExec("Select * From " + DB.SQLDatabase(this._DataBase, "VCONTEDAT") + " " + " Where " + "EMPRESA = " + DB.SQLString(this._Empresa) + " AND " + lcWhereDatos, ref loTableDat);

                                if (loTableDat.Rows.Count > 0)
                                {
                                    this._Error_Message = "Existen documentos creados con contador tipo borrador que se han generado con el Add-ons de Facturación certificada." + Environment.NewLine + Environment.NewLine +
                                                          "Imposible cambiar la fecha de activación.";
                                    lbValido = false;
                                }

                                // Non-certified documents on or after the date also block it.
                                // Otherwise, and only if still valid, the other-users check runs.
                                if (FunctionsFactuCert.RegistrosDeFacturasTicketsNoCertificadosDespuesDeFecha(_Fec_Alta, _Empresa).Rows.Count > 0)
                                {
                                    this._Error_Message = "Imposible cambiar la fecha de activación de la facturación certificada." + Environment.NewLine + Environment.NewLine +
                                           "Existen documentos cuya fecha de expedición es igual o superior a la fecha de activación indicada: " + this._Fec_Alta.ToShortDateString() + "." + Environment.NewLine + Environment.NewLine +
                                           "Tendrá que cambiar la fecha de activación de la facturación certificada o eliminar dichos documentos.";
                                    lbValido = false;
                                }
                                else if (lbValido)
                                {
                                    // Para cambiar la fecha no puede haber otro usuario entrando
                                    bool lbOtrosUsuariosConectados = FUNCTIONS._UsuariosConectados();

                                    // Activation requires that no other user is connected;
                                    // otherwise the save fails with an instruction to close every
                                    // session.
                                    if (lbOtrosUsuariosConectados)
                                    {
                                        this._Error_Message = "No ha sido posible activar la facturación certificada ya que existen otros usuarios conectados." + Environment.NewLine + Environment.NewLine +
                                                             "Cierre todas las sesiones de Sage 50 en todos los puestos y reinicie la aplicación para que se pueda aplicar la configuración.";
                                        lbValido = false;
                                    }
                                    else
                                    {
                                        // With _LinkForm false nothing else happens here, and the
                                        // checks pass unchanged.
                                        if (_LinkForm)
                                        {
                                            DialogResult loResAnu = DialogResult.Yes;
                                            // The dialog appears only when _Activar turns on
                                            // compared with the stored row. Any other change
                                            // counts as confirmed.
                                            if (_Activar == true && _Activar != Convert.ToBoolean(cfg_addonresult.Rows[0]["Activar"]))
                                            {
                                                bool lModuloTPVActivo = EW_GLOBAL._ModuloActivo("TPV");
                                                // Only systems 2 and 3 reach this branch, so the
                                                // label is never empty.
                                                string sistemaFac = _Sistema == 2 ? "VERI*FACTU-Fac. Verificables" :
                                                                _Sistema == 3 ? "NO VERI*FACTU-Fac. No Verificables." : "";

                                                loResAnu = FUNCTIONS._MessageBox("A partir de ahora se van a empezar a certificar las facturas" +
                                                (lModuloTPVActivo ? " y tickets" : "") + " en el sistema de certificación: " + sistemaFac
                                                + Environment.NewLine + Environment.NewLine + "¿Está seguro de activar la certificación?",
                                                "Facturación certificada", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                                            }

                                            if (loResAnu == DialogResult.Yes)
                                            {
                                                // On confirmation the VeriFactu alta takes the alta
                                                // date, and the default settings are written to
                                                // their tables now, before the cfg_addon row is
                                                // saved.
                                                _Fec_Alta_Verifactu = _Fec_Alta;

                                                _ValoresPorDefectoS50ActivarAddon();

                                            }
                                            else
                                            {
                                                lbValido = false;
                                            }
                                        }
                                    }
                                }
                            }


                            else
                            {
                                // Tenemos que comprobar que la configuración actual esté indicando si es alta inmediato, alta inmediata a futuros o alta de veri*factu

                                var lActivarBBDD = Convert.ToBoolean(cfg_addonresult.Rows[0]["activar"]);
                                var lActivarFutBBDD = Convert.ToBoolean(cfg_addonresult.Rows[0]["activarfut"]);
                                var lBajaBBDD = Convert.ToBoolean(cfg_addonresult.Rows[0]["baja"]);
                                var lBajaNVBBDD = Convert.ToBoolean(cfg_addonresult.Rows[0]["bajanv"]);

                                // A future alta for a stored inactive row becomes future
                                // activation dated at the new alta. When the stored row has both
                                // activar and activarfut set, neither branch runs.
                                if (!lActivarBBDD)
                                {
                                    //Alta inmediata a futuros
                                    this._Activar = false;
                                    this._ActivarAFuturo = true;
                                    // The date passes through the setter, which keeps only the
                                    // date part.
                                    this._Fec_Alta_Verifactu = lFecAlta;

                                    if (_Fec_Baja_Verifactu != null)
                                    {
                                        // Only bajas dated 31 December move, to 31 December of the
                                        // new alta year. For example, a baja on 31/12 of year N
                                        // with an alta in year N+2 becomes 31/12 of year N+2.
                                        if (Convert.ToDateTime(_Fec_Baja_Verifactu).Day == 31)
                                        {
                                            if (Convert.ToDateTime(_Fec_Baja_Verifactu).Month == 12)
                                            {
                                                _Fec_Baja_Verifactu = Convert.ToDateTime("31/12/" + Convert.ToString(Convert.ToDateTime(lFecAlta).Year));
                                            }
                                        }
                                    }

                                    if (_Fec_Baja_NV != null)
                                    {
                                        if (Convert.ToDateTime(_Fec_Baja_NV).Day == 31)
                                        {
                                            if (Convert.ToDateTime(_Fec_Baja_NV).Month == 12)
                                            {
                                                _Fec_Baja_NV = Convert.ToDateTime("31/12/" + Convert.ToString(Convert.ToDateTime(lFecAlta).Year));
                                            }
                                        }
                                    }
                                }
                                else if (lActivarBBDD && !lActivarFutBBDD)
                                {
                                    // Cambio a veri*factu sin bajas
                                    if (lBajaBBDD && !this._Baja || lBajaNVBBDD && !this._BajaNV)
                                    {
                                        // Undoing either stored baja, VeriFactu or NV, keeps
                                        // immediate activation; the && pairs bind before the ||.
                                        this._Activar = true;
                                        this._ActivarAFuturo = false;
                                        this._Fec_Alta_Verifactu = _Fec_Alta;
                                    }
                                    else
                                    {
                                        // Cambio a futuros

                                        if (FACTUCERT._GetFacturasCertificadas(true, false, _Empresa, "", "") > 0)
                                        {
                                            this._Error_Message = "Existen documentos certificados o documentos creados con contador tipo borrador que se han generado con el Add-ons de Facturación certificada." +
                                                          Environment.NewLine + Environment.NewLine + "Imposible cambiar la fecha de activación.";
                                            lbValido = false;
                                        }
                                        else
                                        {
                                            // With no certified or draft documents, a stored
                                            // immediate activation moves to future activation at
                                            // the new alta.
                                            this._Activar = false;
                                            this._ActivarAFuturo = true;
                                            this._Fec_Alta_Verifactu = _Fec_Alta;
                                        }
                                    }



                                }

                            }



                        }
                    }


                }

                // The hosting form's own validations run last and only if everything above passed.
                if (lbValido && this._FrmEmpresaFactuCert != null)
                {
                    lbValido = this._FrmEmpresaFactuCert._ValidacionesSave();
                }

                // Runs even when the save failed, so the user lands on the general tab after the
                // nine-digit series dialog.
                if (esNecesariaCreacionEventoOperativo && this._FrmEmpresaFactuCert != null)
                {
                    this._FrmEmpresaFactuCert._SituarPestanyaFactuCertGeneral();
                }
            }

            return lbValido;
        }

        private bool Comprobaciones_SaveBefore()
        {
            bool lbValido = true;

            // Without a hosting form the Before phase always passes.
            if (this._FrmEmpresaFactuCert != null)
            {
                lbValido = this._FrmEmpresaFactuCert._ValidacionesSaveBefore();
            }

            return lbValido;
        }

        #endregion

        #region logs
        private void LogControllerEventos()
        {
            // Subscribes only while the global variable is empty, so normally one instance per
            // session receives log events. That instance's _Activar decides in the handler.
            if (EW_GLOBAL._GetVariable("wo_LogControllerFactucert") == null)
            {
                LogController loLogController = FUNCTIONS._LogController();

                if (loLogController != null)
                {
                    // Removing before adding stops the same instance from being subscribed twice.
                    loLogController._LogAsignado -= new LogController._LogAsignado_Handler(ConfigFactuCert__LogAsignado);
                    loLogController._LogAsignado += new LogController._LogAsignado_Handler(ConfigFactuCert__LogAsignado);
                }

                // The controller is stored even when null; a null value lets the next instance try
                // again.
                EW_GLOBAL.ValorEnClave_VarGlob("wo_LogControllerFactucert", loLogController);
            }
        }

        void ConfigFactuCert__LogAsignado(eLogTipoMovimiento teLogMovimiento, object toEntidad, Dictionary<string, object> toLogOld, Dictionary<string, object> toLogNew)
        {
            // Si no esta activo, normalmente cuando no debe operar, salimos
            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada(null, null, null, false))
            {
                return;
            }

            // Both the global activation check and this instance's own _Activar must pass before
            // any log entry is processed.
            if (!_Activar) return;

            // Entries with neither an old nor a new snapshot, or with no entity, are ignored.
            if (toLogOld != null || toLogNew != null)
            {
                if (toEntidad != null)
                {
                    // Worked out once, before the type branches that use it.
                    bool lbEsBorrador = EsBorrador(teLogMovimiento, toEntidad, toLogOld);

                    // TPV documents other than invoices are handled as tickets.
                    if (toEntidad is obveVanTPV && ((obveVanTPV)toEntidad)._TipoDocumento != eTipoDocumento.Factura)
                    {
                        // Returns unless the document is a ticket carrying the FACTUCERT extension
                        // in draft state. For example, a non-ticket TPV document or a certified
                        // ticket returns at once.
                        if (((obveVanTPV)toEntidad)._TipoDocumento != eTipoDocumento.Ticket || ((obveVanTPV)toEntidad)._Addons?.Count == 0
                            || !((obveVanTPV)toEntidad)._Addons.ContainsKey("FACTUCERT")
                            || (((obveVanTPV)toEntidad)._Addons.ContainsKey("FACTUCERT") && !lbEsBorrador)
                            )
                        {                          
                            return;
                        }

                        // The movement type picks the register call: new creates an alta record,
                        // modification creates or updates the last-modification record, and
                        // deletion removes the record.
                        if (teLogMovimiento == eLogTipoMovimiento.Nuevo)
                        {                               
                            FACTUCERT._CrearRegistroCertificacion(((obveVanTPV)toEntidad)._Empresa, ((obveVanTPV)toEntidad)._Cabecera._Ejercicio, ((obveVanTPV)toEntidad)._Letra, ((obveVanTPV)toEntidad)._Numero,
                                ((obveVanTPV)toEntidad)._Numero, TipoDocumentoCertificar.Ticket, TipoRegistroCertif.AltaDocumentoBorrador, "Alta de documento con estado borrador");
                        }
                        else if (teLogMovimiento == eLogTipoMovimiento.Modificacion)
                        {

                            // The ticket number is passed twice, as in the alta call, with the
                            // ticket's own letter.
                            FACTUCERT._CrearModificarRegistroCertificacionMismaFecha(((obveVanTPV)toEntidad)._Empresa, ((obveVanTPV)toEntidad)._Cabecera._Ejercicio, ((obveVanTPV)toEntidad)._Letra, ((obveVanTPV)toEntidad)._Numero,
                                ((obveVanTPV)toEntidad)._Numero, TipoDocumentoCertificar.Ticket, TipoRegistroCertif.UltimaModificacionBorrador, "Modificación de documento con estado borrador");
                       
                        }
                        else if (teLogMovimiento == eLogTipoMovimiento.Borrado)
                        {
                            // Deletion is recognised as draft from the old snapshot; see
                            // EsBorrador.
                            FACTUCERT._BorrarRegistroCertificacion(((obveVanTPV)toEntidad)._Empresa, ((obveVanTPV)toEntidad)._Cabecera._Ejercicio, ((obveVanTPV)toEntidad)._Letra, ((obveVanTPV)toEntidad)._Numero);

                        }
                    }
                    else if (toEntidad is obveVanFRA)
                    {                      
                        // Invoices being accounted (_ContabilizarFactura true) and invoices
                        // without the FACTUCERT extension in draft state are skipped.
                        if (((obveVanFRA)toEntidad)._ContabilizarFactura == true || ((obveVanFRA)toEntidad)._Addons?.Count == 0
                            || !((obveVanFRA)toEntidad)._Addons.ContainsKey("FACTUCERT")
                            || (((obveVanFRA)toEntidad)._Addons.ContainsKey("FACTUCERT") && !lbEsBorrador)
                            )
                       {
                            return;
                       }

                       if (teLogMovimiento == eLogTipoMovimiento.Nuevo)                      
                       {                                                                               
                            // Invoices use an empty letter and pass the invoice number in both
                            // number positions.
                            FACTUCERT._CrearRegistroCertificacion(((obveVanFRA)toEntidad)._Empresa, ((obveVanFRA)toEntidad)._Cabecera._Ejercicio, "", ((obveVanFRA)toEntidad)._Cabecera._Factura,
                                ((obveVanFRA)toEntidad)._Cabecera._Factura, TipoDocumentoCertificar.Factura, TipoRegistroCertif.AltaDocumentoBorrador, "Alta de documento con estado borrador");                            
                       }
                       else if (teLogMovimiento == eLogTipoMovimiento.Modificacion)
                       {
                            FACTUCERT._CrearModificarRegistroCertificacionMismaFecha(((obveVanFRA)toEntidad)._Empresa, ((obveVanFRA)toEntidad)._Cabecera._Ejercicio, "", ((obveVanFRA)toEntidad)._Cabecera._Factura,
                                ((obveVanFRA)toEntidad)._Cabecera._Factura, TipoDocumentoCertificar.Factura, TipoRegistroCertif.UltimaModificacionBorrador, "Modificación de documento con estado borrador");
                       }
                       else if (teLogMovimiento == eLogTipoMovimiento.Borrado)
                       {
                            FACTUCERT._BorrarRegistroCertificacion(((obveVanFRA)toEntidad)._Empresa, ((obveVanFRA)toEntidad)._Cabecera._Ejercicio, "", ((obveVanFRA)toEntidad)._Cabecera._Factura);
                       }
                    }
                    else
                    {                       
                        // Other entities are considered only for modifications; everything else
                        // returns without action.
                        if (teLogMovimiento == eLogTipoMovimiento.Modificacion)
                        {
                            // Only TPV invoices that reference a sales invoice number go further.
                            if (toEntidad is obveVanTPV && ((obveVanTPV)toEntidad)._TipoDocumento == eTipoDocumento.Factura
                                && (!string.IsNullOrWhiteSpace(((obveVanTPV)toEntidad)._Cabecera._Factura)))
                            {
                                using (obveVanFRA lrFacventaFra = new obveVanFRA())
                                {
                                    // The linked sales invoice is loaded by company and number.
                                    // Nothing is recorded if it cannot be loaded.
                                    if (lrFacventaFra._Load(((obveVanTPV)toEntidad)._Empresa, ((obveVanTPV)toEntidad)._Cabecera._Factura))
                                    {
                                        // Draft status comes from the loaded invoice's extension,
                                        // while the extension-presence check below uses the TPV
                                        // document.
                                        bool lbEsBorrado = EsBorrador(teLogMovimiento, lrFacventaFra, toLogOld);

                                        if (((obveVanTPV)toEntidad)._Addons?.Count == 0 || !((obveVanTPV)toEntidad)._Addons.ContainsKey("FACTUCERT")
                                            || (((obveVanTPV)toEntidad)._Addons.ContainsKey("FACTUCERT") && !lbEsBorrado))
                                        {
                                            return;
                                        }

                                        // The modification is recorded against the loaded
                                        // invoice's exercise and number, not the TPV document's.
                                        FACTUCERT._CrearModificarRegistroCertificacionMismaFecha(lrFacventaFra._Empresa, lrFacventaFra._Cabecera._Ejercicio, "", lrFacventaFra._Cabecera._Factura, lrFacventaFra._Cabecera._Factura,
                                            TipoDocumentoCertificar.Factura, TipoRegistroCertif.UltimaModificacionBorrador, "Modificación de documento con estado borrador");
                                    }
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }

        #region EsBorrador
        private bool EsBorrador(eLogTipoMovimiento teLogMovimiento, object toEntidad, Dictionary<string, object> toLogOld)
        {
            bool llsBorrador = false;
            // Any exception, such as an extension dictionary without a FACTUCERT entry, is
            // swallowed and the method returns false.
            try                                    /// por si intenta buscar ejercicio... ej: en el alta
            {               
                    // The live entity's extension gives the draft flag; an empty or null extension
                    // dictionary leaves false.
                    if (toEntidad is obveVanTPV)
                    {
                        if (((obveVanTPV)toEntidad)._Addons?.Count > 0)
                            llsBorrador = ((ExtensionAlbaranVenta)((obveVanTPV)toEntidad)._Addons["FACTUCERT"])._EsBorrador;
                    }
                    else if (toEntidad is obveVanFRA)
                    {
                        if (((obveVanFRA)toEntidad)._Addons?.Count > 0)
                            llsBorrador = ((ExtensionFacturaVenta)((obveVanFRA)toEntidad)._Addons["FACTUCERT"])._EsBorrador;
                    }
                    // For deletions the old snapshot wins when it holds _Addons, FACTUCERT and
                    // _EsBorrador. For example, an old entry of true returns true even if the
                    // entity's extension now says false.
                    if (teLogMovimiento == eLogTipoMovimiento.Borrado
                        && toLogOld != null && toLogOld.ContainsKey("_Addons") 
                        && ((Dictionary<string, object>)toLogOld["_Addons"]).ContainsKey("FACTUCERT"))
                    {
                        Dictionary<string, object> p = (Dictionary<string, object>)((Dictionary<string, object>)toLogOld["_Addons"])["FACTUCERT"];
                        if (p.ContainsKey("_EsBorrador"))
                            llsBorrador = Convert.ToBoolean(p["_EsBorrador"]);
                    }
            }
            catch (Exception)
            {

            }
            // False unless one of the sources above set it.
            return llsBorrador;            
        }
        #endregion
        #endregion
    }
}
