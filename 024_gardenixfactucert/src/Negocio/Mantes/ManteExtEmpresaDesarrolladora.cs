/*
 * Keeps one row of the fc_term table in the FACTUCERT database for a terminal: its serial number,
 * manufacturer, model, two certificate name and issuer pairs, two per-company flags and a seal
 * flag. It loads, inserts, updates and deletes that row around the base maintenance calls, and it
 * rebinds or locks two optional user controls. Two nested relation classes, CertificadosPorEmpresa
 * and CertificadosPorEmpresaV, keep fc_termemp lines that pair the terminal with each company read
 * from MODCONFI and with a certificate picked from the local store. The first class stores the
 * pair in crtf_nom/crtf_fac and the second in crtf_nomve/crtf_facve. Each relation is created
 * lazily against the main maintenance's current code and reads the Certxemp or Certxempv flag back
 * through the main maintenance's add-on dictionary under FACTUCERT._NombreAddOn, so this extension
 * must be registered there for the relation lines to load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.UserControls;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;

namespace gardenix.factucert.Negocio.Mantes
{
    /// <summary>
    ///     Extensión para el mantenimiento de empresa desarrolladora de FACTUCERT
    /// </summary>
    public class ManteExtEmpresaDesarrolladora : _ExtensionMante
    {
        /// <summary>
        /// The main maintenance that owns the certificate relations. Only the form and add-on
        /// constructors set it, and both relation properties dereference it, so it must be set
        /// before either property is read.
        /// </summary>
        private ewMante mantePrincipal;
        private FormMante formMante;
        /// <summary>
        /// Both controls are public and are assigned from outside. Every use null-checks them:
        /// _Load and _New rebind each one, _Bloquear_Controles locks each one, and ResetGrids picks
        /// which grid to clear according to which controls are present.
        /// </summary>
        public DatosEmpresaDesarrolladora usercontrolTabManteBase;
        public DatosEmpresaDesarrolladoraV usercontrolTabManteBaseV;
        /// <summary>
        /// These fixed values are returned by the read-only properties further down, and no code
        /// here assigns them after initialization.
        /// </summary>
        private string _cLicencia_TBAI = "TBAI-LICENCIA-PLACEHOLDER";
        private string _cRazonSocial = "Desarrollos Ejemplo S.L.";
        private string _cNIF = "B00000000";
        private string _cNombreSoftware = "Gestión Comercial";
        private string _cVersionSoftware = "50.7730.0.0";
        private string _cVersionSoftwareVerifactu = "********";
        /// <summary>
        /// Backing fields for the mapped properties. They start empty or false, so a record that
        /// has just been created has no data until _Load finds a row.
        /// </summary>
        private string _privateCodigo = string.Empty;
        private string _privateN_Serie = string.Empty;
        private string _privateCrtf_nom = string.Empty;
        private string _privateCrtf_fac = string.Empty;
        private string _privateCrtf_nomve = string.Empty;
        private string _privateCrtf_facve = string.Empty;
        private string _privateFabricante = string.Empty;
        private string _privateModelo = string.Empty;
        private bool _privateCertxemp;
        private bool _privateCertxempv;
        private bool _privateSello;
        private CertificadosPorEmpresa _oCertificadosPorEmpresa;
        private CertificadosPorEmpresaV _oCertificadosPorEmpresaV;

        /// <summary>
        /// Points the base at table fc_term in database FACTUCERT, with Codigo as the key column.
        /// Every other constructor chains here, so these three settings are always in place.
        /// </summary>
        public ManteExtEmpresaDesarrolladora()
        {
            _Tabla = "fc_term";
            _DataBase = "FACTUCERT";
            _Clave = "Codigo";
        }

        public ManteExtEmpresaDesarrolladora(FormMante toForm) : this()
        {
            // The form's _ewMante becomes the main maintenance, which the lazy relation properties
            // need in order to build and register their lines.
            formMante = toForm;
            mantePrincipal = toForm._ewMante;
        }

        //Constructor para el mante
        public ManteExtEmpresaDesarrolladora(IMante _mantePrincipal) : this()
        {
            // Only _Mante is set here. mantePrincipal stays null, so this instance can run the
            // fc_term row operations but cannot read the relation properties.
            _Mante = _mantePrincipal;
        }

        //Constructor para los addons
        public ManteExtEmpresaDesarrolladora(IMante _mante, ewMante _mantePrincipal) : this()
        {
            // The add-on constructor sets both references. _Mante is later cast to ConfTerminal in
            // _Save, and mantePrincipal serves the relation properties.
            mantePrincipal = _mantePrincipal;
            _Mante = _mante;
        }

        /// <summary>
        /// Read-only access to the fixed values. There are no setters, so callers cannot change
        /// them.
        /// </summary>
        public string _Licencia_TBAI => _cLicencia_TBAI;

        public string _RazonSocial => _cRazonSocial;

        public string _NIF => _cNIF;

        public string _NombreSoftware => _cNombreSoftware;

        public string _VersionSoftware => _cVersionSoftware;

        public string _VersionSoftwareVerifactu => _cVersionSoftwareVerifactu;

        /// <summary>
        /// The FieldName values on these properties match the column names that the SQL in _Load
        /// and _Save lists by hand. A renamed column must be changed in both places.
        /// </summary>
        [FieldName("Codigo")]
        [DisplayName("CODIGO")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Codigo { get => _privateCodigo; set => _privateCodigo = value; }

        [FieldName("N_Serie")]
        [DisplayName("N_SERIE")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _N_Serie { get => _privateN_Serie; set => _privateN_Serie = value; }

        [FieldName("Crtf_nom")]
        [DisplayName("Crtf_nom")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Crtf_nom { get => _privateCrtf_nom; set => _privateCrtf_nom = value; }

        [FieldName("Crtf_fac")]
        [DisplayName("Crtf_fac")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Crtf_fac { get => _privateCrtf_fac; set => _privateCrtf_fac = value; }

        [FieldName("Crtf_nomve")]
        [DisplayName("Crtf_nomve")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Crtf_nomve { get => _privateCrtf_nomve; set => _privateCrtf_nomve = value; }

        [FieldName("Crtf_facve")]
        [DisplayName("Crtf_facve")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Crtf_facve { get => _privateCrtf_facve; set => _privateCrtf_facve = value; }

        [FieldName("Fabricante")]
        [DisplayName("FABRICANTE")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Fabricante { get => _privateFabricante; set => _privateFabricante = value; }

        [FieldName("Modelo")]
        [DisplayName("MODELO")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Modelo { get => _privateModelo; set => _privateModelo = value; }

        /// <summary>
        /// Certxemp turns on CertificadosPorEmpresa: when it is false, that relation clears its
        /// lines on load and blanks crtf_nom and crtf_fac on save. Certxempv does the same for
        /// CertificadosPorEmpresaV.
        /// </summary>
        [FieldName("Certxemp")]
        [DisplayName("Certxemp")]
        [DefaultValue(false)]
        public bool _Certxemp { get => _privateCertxemp; set => _privateCertxemp = value; }

        [FieldName("Certxempv")]
        [DisplayName("Certxempv")]
        [DefaultValue(false)]
        public bool _Certxempv { get => _privateCertxempv; set => _privateCertxempv = value; }

        /// <summary>
        /// Saved to and loaded from the sello column of fc_term. No other code in this class reads
        /// it.
        /// </summary>
        [FieldName("Sello")]
        [DisplayName("Sello")]
        [DefaultValue(false)]
        public bool _Sello { get => _privateSello; set => _privateSello = value; }

        /// <summary>
        ///     Obtener la implementación de la relación de empresas-certificados
        /// </summary>
        public CertificadosPorEmpresa _CertificadosPorEmpresa
        {
            // On the first read it builds the relation for the current terminal code, links it to
            // the main maintenance, loads it and registers it. On a later read it compares the
            // stored terminal key with the current code: for example, after the main maintenance
            // moves from terminal "T01" to "T02", the key becomes "T02", the lines are reloaded
            // and the relation is registered again. When the code is unchanged, the cached
            // instance is returned as it is.
            get
            {
                if (_oCertificadosPorEmpresa == null)
                {
                    // The constructor stores the code in the _Terminal key, so the else branch
                    // below can later detect that the main record has changed.
                    _oCertificadosPorEmpresa = new CertificadosPorEmpresa(mantePrincipal._Codigo);
                    _oCertificadosPorEmpresa._ewMantePrincipal = mantePrincipal;
                    _oCertificadosPorEmpresa._Load();
                    mantePrincipal._AddManteTRel(_oCertificadosPorEmpresa);
                }
                else if (Convert.ToString(_oCertificadosPorEmpresa._Claves._Terminal._Valor) != mantePrincipal._Codigo)
                {
                    _oCertificadosPorEmpresa._Claves._Terminal._Valor = mantePrincipal._Codigo;
                    _oCertificadosPorEmpresa._Load();
                    mantePrincipal._AddManteTRel(_oCertificadosPorEmpresa);
                }

                return _oCertificadosPorEmpresa;
            }
        }

        /// <summary>
        ///     Obtener la implementación de la relación de empresas-certificados
        /// </summary>
        public CertificadosPorEmpresaV _CertificadosPorEmpresaV
        {
            // Works the same way as _CertificadosPorEmpresa for the relation that is governed by
            // Certxempv. It keeps its own cached instance and re-keys it when the main
            // maintenance's code changes.
            get
            {
                if (_oCertificadosPorEmpresaV == null)
                {
                    _oCertificadosPorEmpresaV = new CertificadosPorEmpresaV(mantePrincipal._Codigo);
                    _oCertificadosPorEmpresaV._ewMantePrincipal = mantePrincipal;
                    _oCertificadosPorEmpresaV._Load();
                    mantePrincipal._AddManteTRel(_oCertificadosPorEmpresaV);
                }
                else if (Convert.ToString(_oCertificadosPorEmpresaV._Claves._Terminal._Valor) != mantePrincipal._Codigo)
                {
                    // Re-keys the existing relation instead of building a new one, so its
                    // certificate dictionary and company table stay cached.
                    _oCertificadosPorEmpresaV._Claves._Terminal._Valor = mantePrincipal._Codigo;
                    _oCertificadosPorEmpresaV._Load();
                    mantePrincipal._AddManteTRel(_CertificadosPorEmpresaV);
                }

                return _oCertificadosPorEmpresaV;
            }
        }

        public override bool _Load()
        {
            // The base load runs first, and its result gates everything below. Even then, the
            // fc_term row is read only when _eBeforeAfter is After.
            bool lbLoadSuccessfull = base._Load();

            if (lbLoadSuccessfull && _eBeforeAfter == TipoExecute.After)
            {
                // Only these three fields are cleared before the query. When no row exists they
                // end up empty, while the certificate fields and flags keep the values they
                // already had.
                _N_Serie = string.Empty;
                _Fabricante = string.Empty;
                _Modelo = string.Empty;

                string lcWHERE = GetWhereClause();
                // Only the first row returned is used. The WHERE clause comes from GetWhereClause,
                // and the column list matches the mapped properties.
                string lcSQL = $@"Select Codigo, N_Serie, Fabricante, Modelo, Crtf_nom, Crtf_fac, certxemp, Crtf_nomve, Crtf_facve, certxempv, sello 
                                From {DB.SQLDatabase(_DataBase, _Tabla)} {lcWHERE}";
                if (!string.IsNullOrWhiteSpace(lcSQL))
                {
                    var dtResult = new DataTable();
                    // The query result replaces the base result, so a failed query makes _Load
                    // return false even though the base load succeeded.
                    lbLoadSuccessfull = DB.SQLExec(lcSQL, ref dtResult);
                    if (lbLoadSuccessfull && dtResult.Rows.Count > 0)
                    {
                        _Codigo = Convert.ToString(dtResult.Rows[0]["Codigo"]);
                        _N_Serie = Convert.ToString(dtResult.Rows[0]["N_Serie"]);
                        _Fabricante = Convert.ToString(dtResult.Rows[0]["Fabricante"]);
                        _Modelo = Convert.ToString(dtResult.Rows[0]["Modelo"]);
                        _Crtf_nom = Convert.ToString(dtResult.Rows[0]["Crtf_nom"]);
                        _Crtf_fac = Convert.ToString(dtResult.Rows[0]["Crtf_fac"]);
                        // The three flag columns go through Convert.ToBoolean, which throws
                        // InvalidCastException on DBNull, so these columns must hold values in
                        // every row that is read.
                        _Certxemp = Convert.ToBoolean(dtResult.Rows[0]["certxemp"]);
                        _Crtf_nomve = Convert.ToString(dtResult.Rows[0]["Crtf_nomve"]);
                        _Crtf_facve = Convert.ToString(dtResult.Rows[0]["Crtf_facve"]);
                        _Certxempv = Convert.ToBoolean(dtResult.Rows[0]["certxempv"]);
                        _Sello = Convert.ToBoolean(dtResult.Rows[0]["sello"]);
                        // rowexist records whether a row was found. _Save uses it to choose UPDATE
                        // or INSERT, so _Load must run before _Save for the right statement to be
                        // built.
                        rowexist = true;
                    }
                    else
                    {
                        rowexist = false;
                    }
                }

                // The controls are rebound after the fields are filled, so they show the values
                // that were just loaded.
                if (usercontrolTabManteBase != null)
                {
                    usercontrolTabManteBase._Binding();
                }

                if (usercontrolTabManteBaseV != null)
                {
                    usercontrolTabManteBaseV._Binding();
                }
            }

            return lbLoadSuccessfull;
        }

        public override bool _New(string tcCodigo = "")
        {
            // Runs only when the base succeeds and the phase is After. It clears serial,
            // manufacturer and model, but the certificate fields and flags keep their previous
            // values.
            bool lbNewSuccessfull = base._New(tcCodigo);
            if (lbNewSuccessfull && _eBeforeAfter == TipoExecute.After)
            {
                _N_Serie = string.Empty;
                _Fabricante = string.Empty;
                _Modelo = string.Empty;
                if (usercontrolTabManteBase != null)
                {
                    usercontrolTabManteBase._Binding();
                    // Passing false unlocks the controls, so the new record can be edited at once.
                    usercontrolTabManteBase._BloquearControles(false);
                }

                if (usercontrolTabManteBaseV != null)
                {
                    usercontrolTabManteBaseV._Binding();
                    usercontrolTabManteBaseV._BloquearControles(false);
                }
            }

            return lbNewSuccessfull;
        }

        public override bool _Save()
        {
            // Unlike load, new and delete, the fc_term write happens in the Before phase. It is
            // skipped when the ConfTerminal state is opValorVacio. The cast of _Mante to
            // ConfTerminal requires _Mante to be that type, otherwise InvalidCastException is
            // thrown.
            bool lbSaveSuccessfull = base._Save();
            if (lbSaveSuccessfull && _eBeforeAfter == TipoExecute.Before && ((ConfTerminal)_Mante)._Estado != ewMante._EstadosMantenimiento.opValorVacio)
            {
                var loDA = new ManteExtEmpresaDesarrolladoraDA();
                // The calls keep this order: first with 1, then with 2, and with 3 only when the
                // call with 2 returns false.
                loDA.HayAlgunaEmpresaActivada(1);

                if (!loDA.HayAlgunaEmpresaActivada(2))
                {
                    loDA.HayAlgunaEmpresaActivada(3);
                }

                // Grid lines are cleared according to the flags before the row is written. See
                // ResetGrids for which combination clears which grid.
                ResetGrids();
                var lcWhereClause = GetWhereClause();
                string lcSQL;

                // rowexist comes from the last _Load. A row that was found is updated through the
                // same WHERE clause that loaded it, and otherwise a full row is inserted.
                if (rowexist)
                {
                    lcSQL = $@"Update {DB.SQLDatabase(_DataBase, _Tabla)} 
                                    Set Codigo = {DB.SQLString(_Codigo)}, 
                                        N_Serie = {DB.SQLString(_N_Serie)}, 
                                        Fabricante = {DB.SQLString(_Fabricante)}, 
                                        Modelo = {DB.SQLString(_Modelo)}, 
                                        Crtf_nom = {DB.SQLString(_Crtf_nom)}, 
                                        Crtf_fac = {DB.SQLString(_Crtf_fac)},
                                        Certxemp = {DB.SQLString(_Certxemp)},
                                        Crtf_nomve = {DB.SQLString(_Crtf_nomve)}, 
                                        Crtf_facve = {DB.SQLString(_Crtf_facve)},
                                        Certxempv = {DB.SQLString(_Certxempv)}, 
                                        Sello = {DB.SQLString(_Sello)} {lcWhereClause}";
                    FunctionsFactuCert._SerieTerminal(true);
                }
                else
                {
                    lcSQL = $@"Insert Into {DB.SQLDatabase(_DataBase, _Tabla)} 
                                    (Codigo, N_Serie, Fabricante, Modelo, Crtf_nom, Crtf_fac, Certxemp, Crtf_nomve, Crtf_facve, Certxempv, sello) 
                                    Values ({DB.SQLString(_Codigo)}, 
                                            {DB.SQLString(_N_Serie)}, 
                                            {DB.SQLString(_Fabricante)}, 
                                            {DB.SQLString(_Modelo)}, 
                                            {DB.SQLString(_Crtf_nom)}, 
                                            {DB.SQLString(_Crtf_fac)}, 
                                            {DB.SQLString(_Certxemp)},
                                            {DB.SQLString(_Crtf_nomve)}, 
                                            {DB.SQLString(_Crtf_facve)}, 
                                            {DB.SQLString(_Certxempv)},
                                            {DB.SQLString(_Sello)})";
                }

                if (!string.IsNullOrWhiteSpace(lcSQL))
                {
                    // The result of the write replaces the base result, so a failed UPDATE or
                    // INSERT makes _Save return false.
                    lbSaveSuccessfull = DB.SQLExec(lcSQL);

                    if (lbSaveSuccessfull)
                    {
                        FunctionsFactuCert._SerieTerminal(true);
                    }
                }
            }

            return lbSaveSuccessfull;
        }

        /// <summary>
        /// There are three cases, depending on which user controls exist. With both controls and
        /// both flags off, index 0 of the first control's relation list and index 1 of the second's
        /// are cleared. With only the V control and Certxempv off, its index 0 is cleared. With
        /// only the base control and Certxemp off, its index 0 is cleared. With both controls and
        /// just one flag off, nothing is cleared. The casts assume the relation types sit at those
        /// indexes, which depends on the order in which _AddManteTRel registered them.
        /// </summary>
        private void ResetGrids()
        {
            //Limpiar el valor del grid
            if (usercontrolTabManteBase != null && usercontrolTabManteBaseV != null && !_Certxemp && !_Certxempv)
            {
                if (usercontrolTabManteBase._ewMante._ListewManteTRel != null)
                {
                    ((CertificadosPorEmpresa)usercontrolTabManteBase._ewMante._ListewManteTRel[0])._Items.Clear();
                }

                if (usercontrolTabManteBaseV._ewMante._ListewManteTRel != null && usercontrolTabManteBaseV._ewMante._ListewManteTRel.Count > 0)
                {
                    ((CertificadosPorEmpresaV)usercontrolTabManteBaseV._ewMante._ListewManteTRel[1])._Items.Clear();
                }
            }

            //Limpiar el valor del grid
            if (usercontrolTabManteBase == null && usercontrolTabManteBaseV != null && !_Certxempv)
            {
                if (usercontrolTabManteBaseV._ewMante._ListewManteTRel != null)
                {
                    ((CertificadosPorEmpresaV)usercontrolTabManteBaseV._ewMante._ListewManteTRel[0])._Items.Clear();
                }
            }

            //Limpiar el valor del grid
            if (usercontrolTabManteBase != null && usercontrolTabManteBaseV == null && !_Certxemp)
            {
                if (usercontrolTabManteBase._ewMante._ListewManteTRel != null)
                {
                    ((CertificadosPorEmpresa)usercontrolTabManteBase._ewMante._ListewManteTRel[0])._Items.Clear();
                }
            }
        }

        public override bool _Delete()
        {
            // Runs after a successful base delete in the After phase. It deletes the fc_term rows
            // that match GetWhereClause and returns the result of that statement.
            bool lbDeleteSuccessfull = base._Delete();
            if (lbDeleteSuccessfull && _eBeforeAfter == TipoExecute.After)
            {
                var lcWHERE = GetWhereClause();
                string lcQuery = $"Delete From {DB.SQLDatabase(_DataBase, _Tabla)} {lcWHERE}";
                if (!string.IsNullOrWhiteSpace(lcQuery))
                {
                    lbDeleteSuccessfull = DB.SQLExec(lcQuery);
                }
            }

            return lbDeleteSuccessfull;
        }

        /// <summary>
        /// The lock state is passed to every control that is present. The base implementation is
        /// not called.
        /// </summary>
        public override void _Bloquear_Controles(bool tlReadOnly)
        {
            if (usercontrolTabManteBase != null)
            {
                usercontrolTabManteBase._BloquearControles(tlReadOnly);
            }

            if (usercontrolTabManteBaseV != null)
            {
                usercontrolTabManteBaseV._BloquearControles(tlReadOnly);
            }
        }

        #region Relación de empresas y sus certificados

        /// <summary>
        ///     Implementación del mantenimiento fc_termemp
        /// </summary>
        public class CertificadosPorEmpresa : ewManteTRel<CertificadosPorEmpresa.CertificadoTerminal, CertificadosPorEmpresa.Clave>
        {
            /// <summary>
            /// Maps each combo display text, "name (Emisor: issuer)", to a two-item list [name,
            /// issuer]. _getCertificados builds it during construction, and it is used by the
            /// lookup in _NombreEmisorCertificado and the validation in _CertificadoNombreEmisor.
            /// </summary>
            private Dictionary<string, List<string>> _dictCertificados;
            /// <summary>
            /// Company list cached from MODCONFI with the columns codigo, nombre and cif.
            /// LoadEmpresas fills it, and both Load and _InformacionEmpresa read it.
            /// </summary>
            private DataTable _dtEmpresas;

            /// <summary>
            /// Both constructors build the column structure, which also builds the certificate
            /// dictionary. The one that takes a code also sets the terminal key.
            /// </summary>
            public CertificadosPorEmpresa()
            {
                CrearEstructura();
            }

            public CertificadosPorEmpresa(string tcCodigoTerminal)
            {
                CrearEstructura();
                _Claves._Terminal._Valor = tcCodigoTerminal;
            }

            /// <summary>
            ///     Claves del mantenimiento fc_termemp
            /// </summary>
            public class Clave : IClaves
            {
                /// <summary>
                /// Only _Terminal gets _EsFiltro set, so the terminal code filters the lines while
                /// _Empresa tells the lines apart inside one terminal.
                /// </summary>
                public Clave()
                {
                    _Terminal = new ClaveTRel();
                    _Terminal._EsFiltro = true;
                    _Empresa = new ClaveTRel();
                }

                public ClaveTRel _Terminal { get; set; }
                public ClaveTRel _Empresa { get; set; }
            }

            /// <summary>
            /// One grid line, pairing a company with a certificate. The setters cascade: _Empresa
            /// fills the NIF and name from the parent's company table, _Certificado fills the name
            /// and issuer from the dictionary, and the name and issuer setters rebuild the display
            /// text. The cascades write backing fields directly, so they do not trigger each other.
            /// </summary>
            public class CertificadoTerminal : ILinTRel
            {
                private string _cCertificado = string.Empty;
                private string _cCif = string.Empty;
                private string _cCrtf_fac = string.Empty;
                private string _cCrtf_nom = string.Empty;
                private string _cEmpresa = string.Empty;
                private string _cGuid_Id = string.Empty;
                private string _cNombre = string.Empty;
                private string _cTerminal = string.Empty;
                /// <summary>
                /// Set through _Parent. _Empresa and InformacionEmpresa check it for null, but
                /// _Terminal, _Crtf_nom, _Crtf_fac and the certificate helpers use it directly.
                /// _Parent must therefore be assigned before those run, which is why Load sets it
                /// before _Terminal.
                /// </summary>
                private CertificadosPorEmpresa loParent;

                public CertificadoTerminal()
                {
                }

                public string _Terminal
                {
                    get => _cTerminal;
                    set
                    {
                        // Setting the same value again does nothing. A real change calls
                        // _Exportar_Null on the parent.
                        if (value != _cTerminal)
                        {
                            _cTerminal = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Empresa
                {
                    get => _cEmpresa;
                    set
                    {
                        // On change, the NIF and name are looked up again from the company table
                        // before the parent is notified. A code that is not in the table gives
                        // empty strings for both.
                        if (value != _cEmpresa)
                        {
                            _cEmpresa = value;
                            InformacionEmpresa();
                            if (loParent != null)
                            {
                                loParent._Exportar_Null();
                            }
                        }
                    }
                }

                public string _Certificado
                {
                    get => _cCertificado;
                    set
                    {
                        // A null or whitespace value is stored as "" and other values are trimmed.
                        // Choosing the blank combo entry therefore matches the "" dictionary key,
                        // whose list is ["", ""], which clears both name and issuer.
                        var lcCertificado = string.IsNullOrWhiteSpace(value) ? "" : value.Trim();
                        if (lcCertificado != _cCertificado)
                        {
                            _cCertificado = lcCertificado;
                            // A display text that is not in the dictionary leaves the name and
                            // issuer unchanged. No _Exportar_Null call is made here.
                            SeleccionNombreEmisorCertificado();
                        }
                    }
                }

                public string _Crtf_nom
                {
                    get => _cCrtf_nom;
                    set
                    {
                        // value.Trim() throws NullReferenceException on null, so callers pass ""
                        // instead. The value is compared after trimming, so "  X" and "X" count as
                        // equal.
                        if (value.Trim() != _cCrtf_nom)
                        {
                            _cCrtf_nom = value.Trim();
                            // The display text is rebuilt only when both name and issuer are
                            // non-empty. Clearing the name alone leaves the old display text in
                            // place.
                            if (!string.IsNullOrEmpty(_cCrtf_nom) && !string.IsNullOrEmpty(_Crtf_fac))
                            {
                                CertificadoNombreEmisor();
                            }
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Crtf_fac
                {
                    get => _cCrtf_fac;
                    set
                    {
                        if (value.Trim() != _cCrtf_fac)
                        {
                            _cCrtf_fac = value.Trim();
                            // The display text is always rebuilt, and validation only applies when
                            // the issuer is non-empty. For example, when _Save sets the name and
                            // then the issuer to "", this call produces " (Emisor: )" from two
                            // empty parts.
                            CertificadoNombreEmisor();
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Cif
                {
                    get => _cCif;
                    set
                    {
                        // Stored trimmed. The structure registers the NIF and name columns as not
                        // updatable, so they are only shown.
                        if (value.Trim() != _cCif)
                        {
                            _cCif = value.Trim();
                        }
                    }
                }

                public string _Nombre
                {
                    get => _cNombre;
                    set
                    {
                        if (value.Trim() != _cNombre)
                        {
                            _cNombre = value.Trim();
                        }
                    }
                }

                /// <summary>
                /// Written to the sello column through a visible, editable check column. A change
                /// does not notify the parent.
                /// </summary>
                bool _lSello;
                public bool _Sello
                {
                    get => _lSello;
                    set
                    {
                        if (value != _lSello)
                        {
                            _lSello = value;
                        }
                    }
                }

                public string _Guid_Id
                {
                    get
                    {
                        // A blank id is replaced on first read by a new uppercase GUID, so every
                        // line has an id before it is saved. Assigning blank makes the next read
                        // generate a new one.
                        if (string.IsNullOrWhiteSpace(_cGuid_Id))
                        {
                            _cGuid_Id = Guid.NewGuid().ToString().ToUpper();
                        }

                        return _cGuid_Id;
                    }
                    set { _cGuid_Id = value; }
                }

                DateTime _dCreated;
                public DateTime _Created
                {
                    get
                    {
                        // DateTime.MinValue counts as unset, so the first read stamps the current
                        // local time and later reads return that same time.
                        if (_dCreated == DateTime.MinValue)
                        {
                            _dCreated = DateTime.Now;
                        }

                        return _dCreated;
                    }
                    set { _dCreated = value; }
                }

                DateTime? _dModified;
                /// <summary>
                /// No code in this class assigns it, so it stays null unless the base or a caller
                /// sets it.
                /// </summary>
                public DateTime? _Modified
                {
                    get { return _dModified; }
                    set { _dModified = value; }
                }

                /// <summary>
                /// The setter casts, so any object that is not a CertificadosPorEmpresa throws
                /// InvalidCastException.
                /// </summary>
                public object _Parent { get => loParent; set => loParent = (CertificadosPorEmpresa)value; }

                public bool Fila_Plena()
                {
                    // Returns true for every line, whatever its contents.
                    return true;
                }

                private void InformacionEmpresa()
                {
                    // A line without a parent keeps its NIF and name, which is the case while
                    // AddNew builds the line and before _Parent is assigned.
                    if (loParent == null)
                    {
                        return;
                    }

                    // Two separate lookups, each scanning the company table for the code.
                    _cCif = loParent._InformacionEmpresa(_cEmpresa, "cif");
                    _cNombre = loParent._InformacionEmpresa(_cEmpresa, "nombre");
                }

                private void SeleccionNombreEmisorCertificado()
                {
                    string lcCrtf_Nom = string.Empty;
                    string lcCrtf_Emisor = string.Empty;

                    // The backing fields are overwritten only when the text is found, so an
                    // unknown text keeps the previous pair.
                    if (loParent._NombreEmisorCertificado(_cCertificado, ref lcCrtf_Nom, ref lcCrtf_Emisor))
                    {
                        _cCrtf_nom = lcCrtf_Nom;
                        _cCrtf_fac = lcCrtf_Emisor;
                    }
                }

                private void CertificadoNombreEmisor()
                {
                    // When the issuer is empty, validation is skipped and the combined text is
                    // accepted as it is. When the issuer is non-empty and the pair is unknown, the
                    // parent logs the case and returns "", which clears the certificate.
                    bool lbValidate = _cCrtf_fac.Trim() != string.Empty;
                    _cCertificado = loParent._CertificadoNombreEmisor(_cCrtf_nom, _cCrtf_fac, lbValidate);
                }
            }

            public override void _Load()
            {
                // The base loads the stored lines first. The flag is checked only when the add-on
                // is registered, and otherwise the base lines are kept as they are.
                base._Load();

                if (_ewMantePrincipal._Addons.ContainsKey(FACTUCERT._NombreAddOn))
                {
                    // With Certxemp on, the stored lines are merged with the full company list.
                    // With it off, no lines are shown.
                    if (ConfiguracionCertificadosPorEmpresa())
                    {
                        Load();
                    }
                    else
                    {
                        _Items.Clear();
                    }
                }
            }

            public override bool _Save()
            {
                // With Certxemp off, name and issuer are blanked on every line before saving, so
                // the stored pair is cleared while the lines themselves stay.
                if (_ewMantePrincipal._Addons.ContainsKey(FACTUCERT._NombreAddOn) && !ConfiguracionCertificadosPorEmpresa())
                {
                    foreach (CertificadoTerminal loCertificadoTerminal in _Items)
                    {
                        loCertificadoTerminal._Crtf_nom = string.Empty;
                        loCertificadoTerminal._Crtf_fac = string.Empty;
                    }
                }

                // Si tenemos configurado ambos módulos se cargan los certificados de manera automática
                if (FACTUCERT._SistemasCertificacionInstalados == Enums.SistemasCertificacionInstalados.TicketBaiYVerifactu && _Items.GetType() == typeof(BindingList<CertificadoTerminal>) && _Items.Count > 0)
                {
                    List<CertificadoTerminal> loCertificados = new List<CertificadoTerminal>();
                    loCertificados = _Items.ToList();
                    _Load();
                    _Items = new BindingList<CertificadoTerminal>(loCertificados);
                }

                // The base save runs only when there are lines, or when neither flag is set. For
                // example, no lines with Certxemp on skips the base save and returns true. False
                // is returned only when the base save ran and failed.
                if (((_Items.Count() > 0) || SinCertificacionPorEmpresaTicketBaiYVerifactu()) && !base._Save())
                {
                    return false;
                }

                return true;
            }

            protected override void Dispose(bool disposing)
            {
                // Drops the certificate dictionary and disposes the cached company table through
                // the helper before the base dispose runs.
                if (disposing)
                {
                    _dictCertificados?.Clear();
                    _dictCertificados = null;
                    FUNCTIONS._DisposeDatatable(ref _dtEmpresas);
                }

                base.Dispose(disposing);
            }

            private bool ConfiguracionCertificadosPorEmpresa()
            {
                // Without the registered add-on this is false. With it, the result is the add-on's
                // Certxemp, and the cast requires that add-on to be a
                // ManteExtEmpresaDesarrolladora.
                if (!_ewMantePrincipal._Addons.ContainsKey(FACTUCERT._NombreAddOn))
                {
                    return false;
                }

                return ((ManteExtEmpresaDesarrolladora)_ewMantePrincipal._Addons[FACTUCERT._NombreAddOn])._Certxemp;
            }

            /// <summary>
            /// True only when the add-on is registered and both Certxemp and Certxempv are off.
            /// </summary>
            private bool SinCertificacionPorEmpresaTicketBaiYVerifactu()
            {
                if (!_ewMantePrincipal._Addons.ContainsKey(FACTUCERT._NombreAddOn))
                {
                    return false;
                }

                var addon = (ManteExtEmpresaDesarrolladora)_ewMantePrincipal._Addons[FACTUCERT._NombreAddOn];
                return !addon._Certxemp && !addon._Certxempv; // Sin certificación por empresa en Verifactu ni TicketBAI
            }

            private void Load()
            {
                string lcEmpresa = string.Empty;
                var loCertificadosPorEmpresaUsuario = new List<CertificadoTerminal>();

                //Formar la lista de empresas
                LoadEmpresas();

                if (_Items.Count > 0)
                {
                    loCertificadosPorEmpresaUsuario = _Items.ToList();
                    _Items.Clear();
                }

                CertificadoTerminal loCertificadoTerminal = null;

                foreach (DataRow dataRow in _dtEmpresas.Rows)
                {
                    // Company codes are trimmed before they are compared with each line's
                    // _Empresa, which is compared exactly.
                    lcEmpresa = Convert.ToString(dataRow["CODIGO"]).Trim();


                    if (loCertificadosPorEmpresaUsuario != null)
                    {
                        loCertificadoTerminal = loCertificadosPorEmpresaUsuario
                            .Where(loRowCertificado => loRowCertificado._Empresa == lcEmpresa)
                            .FirstOrDefault();
                    }

                    if (loCertificadoTerminal == null)
                    {

                        // AddNew creates the line before it has a parent. _Parent is set next, so
                        // the _Terminal setter can notify it and the _Empresa setter can look up
                        // the NIF and name.
                        loCertificadoTerminal = _Items.AddNew();
                        loCertificadoTerminal._Parent = this;
                        loCertificadoTerminal._Terminal = _ewMantePrincipal._Codigo;

                        loCertificadoTerminal._Empresa = lcEmpresa;

                    }
                    else
                    {
                        _Items.Add(loCertificadoTerminal);
                    }

                    loCertificadoTerminal = null;

                }

            }

            private void LoadEmpresas()
            {
                // Returns early only when the cache already has rows, so an empty result is
                // queried again on every call.
                if (_dtEmpresas != null && _dtEmpresas.Rows.Count > 0)
                {
                    return;
                }

                _dtEmpresas = new DataTable();
                // nombre joins the right-trimmed first name and surname with one space, and nif is
                // returned as cif, which are the column names _InformacionEmpresa asks for.
                string lcSQL = $@"SELECT empresa AS codigo, RTRIM(nombre) + ' ' + RTRIM(apellido) AS nombre, nif AS cif FROM {DB.SQLDatabase("MODCONFI")} ORDER BY empresa";
                DB.SQLExec(lcSQL, ref _dtEmpresas);
            }

            /// <summary>
            ///     Devuelve una lista con los certificados. Además crea un diccionario de certificados, es decir, el par
            ///     clave (información del certificado) - valor (nombre y emisor del certificado). Este diccionario luego se utiliza
            ///     para obtener el certificado que se va a usar en la certificación.
            /// </summary>
            /// <returns>Lista de certificados</returns>
            private List<object> _getCertificados()
            {
                // The first entry is an empty display text mapped to two empty strings. It gives
                // the combo a blank option that clears the pair.
                string lcCertificadoEmisor = string.Empty;
                string lcCertificadoNombre = string.Empty;
                string lcCertificadoEmisorCompleto = string.Empty;


                List<object> loCertificados = new List<object>();

                _dictCertificados = new Dictionary<string, List<string>>();

                loCertificados.Add(lcCertificadoEmisorCompleto);
                _dictCertificados.Add(lcCertificadoEmisorCompleto, new List<string> { lcCertificadoNombre, lcCertificadoEmisor });


                // The certificates come from FUNCTIONS._GetCertificatesList called with a new
                // X509Store.
                var loX509Store = new X509Store();
                var loX509Certificate2Collection = FUNCTIONS._GetCertificatesList(loX509Store);
                foreach (X509Certificate2 loX509Certificate in loX509Certificate2Collection)
                {
                    var loCertificate = new X509Certificate2(loX509Certificate);

                    // GetNameInfo with false gives the subject's simple name and with true gives
                    // the issuer's, both trimmed.
                    lcCertificadoNombre = loCertificate.GetNameInfo(X509NameType.SimpleName, false).Trim();
                    lcCertificadoEmisor = loCertificate.GetNameInfo(X509NameType.SimpleName, true).Trim();

                    // Validation is off by default here, so building the list never logs. A
                    // subject "N" with issuer "E" gives "N (Emisor: E)".
                    lcCertificadoEmisorCompleto = _CertificadoNombreEmisor(lcCertificadoNombre, lcCertificadoEmisor);
                    loCertificados.Add(lcCertificadoEmisorCompleto);

                    // Two certificates with the same name and issuer both appear in the combo
                    // list, but only the first goes into the dictionary.
                    if (!_dictCertificados.ContainsKey(lcCertificadoEmisorCompleto))
                    {
                        _dictCertificados.Add(lcCertificadoEmisorCompleto, new List<string> { lcCertificadoNombre, lcCertificadoEmisor });
                    }
                }

                return loCertificados;
            }

            /// <summary>
            ///     Method to create the TRel tables
            /// </summary>
            private void CrearEstructura()
            {
                // The database name is FACTUCERT._NombreAddOn, the same string used as the add-on
                // key. The condition is empty, so the only filter comes from the terminal key.
                _DataBase = FACTUCERT._NombreAddOn;
                _Condicion = "";
                _Tabla = "fc_termemp";

                _AddCampoTRel("_Terminal", "Terminal", false);
                // Company, name and NIF are visible and read-only. Name and NIF have no column and
                // are not updatable, so they are filled only through the _Empresa setter.
                _AddCampoTRel("_Empresa", "empresa", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Código", gridColumnsTypes.Texto, null, 4);
                _AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto, null, 10);
                _AddCampoTRel("_cif", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "NIF", gridColumnsTypes.Texto, null, 5);
                // The certificate combo is editable but is not saved. Its options are evaluated
                // here by _getCertificados, which is what builds _dictCertificados during
                // construction.
                var certificado = _AddCampoTRel("_Certificado", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.Si, "Certificado", gridColumnsTypes.Combo, 200, 0, _getCertificados());
                certificado._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;

                // These properties carry the stored name and issuer behind the combo, in the
                // columns crtf_nom and crtf_fac.
                _AddCampoTRel("_Crtf_nom", "crtf_nom", false, true, false, "Cert. crtffac");
                _AddCampoTRel("_Crtf_fac", "crtf_fac", false, true, true, "Cert. crtffac");

                // Id and timestamps are hidden but saved, and their getters make sure each has a
                // value.
                _AddCampoTRel("_Guid_Id", "Guid_id", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                _AddCampoTRel("_Created", "Created", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                _AddCampoTRel("_Modified", "Modified", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                var _lSello = _AddCampoTRel("_Sello", "sello", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Sello", gridColumnsTypes.Lógico);
                _lSello._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.AllCells;
            }

            /// <summary>
            ///     Method public
            /// </summary>
            internal protected void _LoadCertificados()
            {
                Load();
            }

            protected string _InformacionEmpresa(string tcCodigo, string tcCampo)
            {
                var lcDatoEmpresa = string.Empty;

                // Makes sure the company table is loaded, then returns the trimmed value of
                // tcCampo from the first row whose codigo equals tcCodigo, or "" when no row
                // matches.
                LoadEmpresas();

                if (_dtEmpresas != null && _dtEmpresas.Rows.Count > 0)
                {
                    List<DataRow> loRowEmpresa = _dtEmpresas.AsEnumerable().Where(row => Convert.ToString(row["codigo"]) == tcCodigo).ToList();
                    if (loRowEmpresa != null && loRowEmpresa.Count > 0)
                    {
                        lcDatoEmpresa = Convert.ToString(loRowEmpresa[0][tcCampo]).Trim();
                    }
                }

                return lcDatoEmpresa;
            }

            protected string _CertificadoNombreEmisor(string tcNombre, string tcEmisor, bool tlValidar = false)
            {
                // Builds the same "name (Emisor: issuer)" text used as the dictionary key. For
                // example, "N" and "E" give "N (Emisor: E)".
                var lcCertificadoNombre = string.Format("{0} (Emisor: {1})", tcNombre, tcEmisor);
                // With validation on, an unknown pair is logged to file with
                // FACTUCERT._Descripcion and "" is returned, which empties the line's certificate.
                if (tlValidar && !_dictCertificados.ContainsKey(lcCertificadoNombre))
                {
                    var loException = new Exception("No existe el certificado " + lcCertificadoNombre);
                    DB.Escribir_En_Log_Error(DB.Modo_Registro.File, loException, "Validación de certificados por empresa de " + FACTUCERT._Descripcion);
                    return "";
                }

                return lcCertificadoNombre;
            }

            protected bool _NombreEmisorCertificado(string tcCertificado, ref string lcNombre, ref string lcEmisor)
            {
                // Every dictionary entry is added with two items, so reading [0] and [1] matches
                // how _getCertificados builds it. A miss returns false and leaves both ref values
                // as they were.
                if (_dictCertificados.ContainsKey(tcCertificado))
                {
                    List<string> loCertificados = _dictCertificados[tcCertificado];
                    if (loCertificados != null && loCertificados.Count > 0)
                    {
                        lcNombre = loCertificados[0];
                        lcEmisor = loCertificados[1];
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Same design as CertificadosPorEmpresa, over the same fc_termemp table and
        /// Terminal/empresa key. It stores the pair in crtf_nomve/crtf_facve, is governed by
        /// Certxempv, and keeps its own certificate dictionary and company cache.
        /// </summary>
        public class CertificadosPorEmpresaV : ewManteTRel<CertificadosPorEmpresaV.CertificadoTerminal, CertificadosPorEmpresaV.Clave>
        {
            /// <summary>
            /// Display text to [name, issuer] for this relation only. It is filled when this
            /// relation is constructed.
            /// </summary>
            private Dictionary<string, List<string>> _dictCertificados;
            private DataTable _dtEmpresas;
            public CertificadosPorEmpresaV()
            {
                CrearEstructura();
            }

            /// <summary>
            /// The code becomes the _Terminal key, which _CertificadosPorEmpresaV compares to
            /// decide whether to reload.
            /// </summary>
            public CertificadosPorEmpresaV(string tcCodigoTerminal)
            {
                CrearEstructura();
                _Claves._Terminal._Valor = tcCodigoTerminal;
            }

            /// <summary>
            ///     Claves del mantenimiento fc_termemp
            /// </summary>
            public class Clave : IClaves
            {
                public Clave()
                {
                    // As in the other relation, only _Terminal is marked as a filter.
                    _Terminal = new ClaveTRel();
                    _Terminal._EsFiltro = true;
                    _Empresa = new ClaveTRel();
                }

                public ClaveTRel _Terminal { get; set; }
                public ClaveTRel _Empresa { get; set; }
            }

            /// <summary>
            /// A grid line with the same cascade as the other relation, aimed at the nomve/facve
            /// pair: company to NIF and name, certificate to name and issuer, name or issuer to
            /// display text.
            /// </summary>
            public class CertificadoTerminal : ILinTRel
            {
                private string _cCertificado = string.Empty;
                private string _cCif = string.Empty;
                private string _cCrtf_facve = string.Empty;
                private string _cCrtf_nomve = string.Empty;
                private string _cEmpresa = string.Empty;
                private string _cGuid_Id = string.Empty;
                private string _cNombre = string.Empty;
                private string _cTerminal = string.Empty;
                private bool _lSello;
                /// <summary>
                /// Must be set through _Parent before _Terminal, _Crtf_nomve or _Crtf_facve change,
                /// because those call it without a null check.
                /// </summary>
                private CertificadosPorEmpresaV loParent;

                public CertificadoTerminal()
                {
                }

                public string _Terminal
                {
                    get => _cTerminal;
                    set
                    {
                        if (value != _cTerminal)
                        {
                            _cTerminal = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Empresa
                {
                    get => _cEmpresa;
                    set
                    {
                        if (value != _cEmpresa)
                        {
                            // A change fills the NIF and name from this relation's own company
                            // cache, then notifies the parent.
                            _cEmpresa = value;
                            InformacionEmpresa();
                            if (loParent != null)
                            {
                                loParent._Exportar_Null();
                            }
                        }
                    }
                }

                public string _Certificado
                {
                    get => _cCertificado;
                    set
                    {
                        // Blank input becomes "", which matches the blank dictionary entry and
                        // clears both nomve and facve.
                        var lcCertificado = string.IsNullOrWhiteSpace(value) ? "" : value.Trim();
                        if (lcCertificado != _cCertificado)
                        {
                            _cCertificado = lcCertificado;
                            SeleccionNombreEmisorCertificado();
                        }
                    }
                }

                public string _Crtf_nomve
                {
                    get => _cCrtf_nomve;
                    set
                    {
                        // Null input throws on Trim. The display text is rebuilt only when both
                        // parts are non-empty.
                        if (value.Trim() != _cCrtf_nomve)
                        {
                            _cCrtf_nomve = value.Trim();
                            if (!string.IsNullOrEmpty(_cCrtf_nomve) && !string.IsNullOrEmpty(_Crtf_facve))
                            {
                                CertificadoNombreEmisor();
                            }
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Crtf_facve
                {
                    get => _cCrtf_facve;
                    set
                    {
                        if (value.Trim() != _cCrtf_facve)
                        {
                            // The display text is always rebuilt. An empty issuer skips
                            // validation, so blanking both parts leaves " (Emisor: )".
                            _cCrtf_facve = value.Trim();
                            CertificadoNombreEmisor();
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Cif
                {
                    get => _cCif;
                    set
                    {
                        if (value.Trim() != _cCif)
                        {
                            _cCif = value.Trim();
                        }
                    }
                }

                public string _Nombre
                {
                    get => _cNombre;
                    set
                    {
                        if (value.Trim() != _cNombre)
                        {
                            _cNombre = value.Trim();
                        }
                    }
                }
                
                /// <summary>
                /// Stored in the sello column of the shared fc_termemp table, like _Sello in the
                /// other relation.
                /// </summary>
                public bool _Sello
                {
                    get => _lSello;
                    set
                    {
                        if (value != _lSello)
                        {
                            _lSello = value;
                        }
                    }
                }

                public string _Guid_Id
                {
                    get
                    {
                        // A GUID is generated lazily as in the other relation. Each relation's
                        // lines get their own ids.
                        if (string.IsNullOrWhiteSpace(_cGuid_Id))
                        {
                            _cGuid_Id = Guid.NewGuid().ToString().ToUpper();
                        }

                        return _cGuid_Id;
                    }
                    set { _cGuid_Id = value; }
                }

                DateTime _dCreated;
                public DateTime _Created
                {
                    get
                    {
                        // MinValue counts as unset, and the first read stores the current local
                        // time.
                        if (_dCreated == DateTime.MinValue)
                        {
                            _dCreated = DateTime.Now;
                        }

                        return _dCreated;
                    }
                    set { _dCreated = value; }
                }

                DateTime? _dModified;
                public DateTime? _Modified
                {
                    get { return _dModified; }
                    set { _dModified = value; }
                }

                /// <summary>
                /// The cast requires a CertificadosPorEmpresaV, otherwise InvalidCastException is
                /// thrown.
                /// </summary>
                public object _Parent { get => loParent; set => loParent = (CertificadosPorEmpresaV)value; }

                public bool Fila_Plena()
                {
                    return true;
                }

                private void InformacionEmpresa()
                {
                    if (loParent == null)
                    {
                        return;
                    }

                    _cCif = loParent._InformacionEmpresa(_cEmpresa, "cif");
                    _cNombre = loParent._InformacionEmpresa(_cEmpresa, "nombre");
                }

                private void SeleccionNombreEmisorCertificado()
                {
                    string lcCrtf_Nomve = string.Empty;
                    string lcCrtf_facve = string.Empty;

                    // The pair is overwritten only when the text is found in this relation's
                    // dictionary.
                    if (loParent._NombreEmisorCertificado(_cCertificado, ref lcCrtf_Nomve, ref lcCrtf_facve))
                    {
                        _cCrtf_nomve = lcCrtf_Nomve;
                        _cCrtf_facve = lcCrtf_facve;
                    }
                }

                private void CertificadoNombreEmisor()
                {
                    // The check is done with IsNullOrEmpty. Because the setters trim, this gives
                    // the same result as the other relation's trimmed comparison.
                    bool lbValidate = !string.IsNullOrEmpty(_cCrtf_facve);
                    _cCertificado = loParent._CertificadoNombreEmisor(_cCrtf_nomve, _cCrtf_facve, lbValidate);
                }
            }

            public override void _Load()
            {
                // When the add-on is registered, Certxempv decides between merging with the
                // company list and clearing the lines.
                base._Load();

                if (_ewMantePrincipal._Addons.ContainsKey(FACTUCERT._NombreAddOn))
                {
                    if (ConfiguracionCertificadosPorEmpresa())
                    {
                        Load();
                    }
                    else
                    {
                        _Items.Clear();
                    }
                }
            }

            public override bool _Save()
            {
                // With Certxempv off, only nomve and facve are blanked. The crtf_nom/crtf_fac pair
                // kept by the other relation is not touched.
                if (_ewMantePrincipal._Addons.ContainsKey(FACTUCERT._NombreAddOn) && !ConfiguracionCertificadosPorEmpresa())
                {
                    foreach (CertificadoTerminal loCertificadoTerminal in _Items)
                    {
                        loCertificadoTerminal._Crtf_nomve = string.Empty;
                        loCertificadoTerminal._Crtf_facve = string.Empty;
                    }
                }

                // Si tenemos configurado ambos módulos se cargan los certificados de manera automática
                if (FACTUCERT._SistemasCertificacionInstalados == Enums.SistemasCertificacionInstalados.TicketBaiYVerifactu && _Items.GetType() == typeof(BindingList<CertificadoTerminal>) && _Items.Count > 0)
                {
                    List<CertificadoTerminal> loCertificados = new List<CertificadoTerminal>();
                    loCertificados = _Items.ToList();
                    _Load();
                    _Items = new BindingList<CertificadoTerminal>(loCertificados);
                }

                // The base save is skipped when there are no lines and either flag is on, and true
                // is returned in that case.
                if (((_Items.Count() > 0) || SinCertificacionPorEmpresaTicketBaiYVerifactu()) && !base._Save())
                {
                    return false;
                }

                return true;
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    _dictCertificados?.Clear();
                    _dictCertificados = null;
                    FUNCTIONS._DisposeDatatable(ref _dtEmpresas);
                }

                base.Dispose(disposing);
            }

            /// <summary>
            /// Reads Certxempv from the registered add-on, which must be a
            /// ManteExtEmpresaDesarrolladora.
            /// </summary>
            private bool ConfiguracionCertificadosPorEmpresa()
            {
                if (!_ewMantePrincipal._Addons.ContainsKey(FACTUCERT._NombreAddOn))
                {
                    return false;
                }

                return ((ManteExtEmpresaDesarrolladora)_ewMantePrincipal._Addons[FACTUCERT._NombreAddOn])._Certxempv;
            }

            /// <summary>
            /// Same rule as the other relation: true only when both flags are off.
            /// </summary>
            private bool SinCertificacionPorEmpresaTicketBaiYVerifactu()
            {
                if (!_ewMantePrincipal._Addons.ContainsKey(FACTUCERT._NombreAddOn))
                {
                    return false;
                }

                var addon = (ManteExtEmpresaDesarrolladora)_ewMantePrincipal._Addons[FACTUCERT._NombreAddOn];
                return !addon._Certxemp && !addon._Certxempv; // Sin certificación por empresa en Verifactu ni TicketBAI
            }

            /// <summary>
            /// Same merge as the other relation: one line per company in table order. Existing
            /// lines are reused by exact company code, and lines for companies no longer in the
            /// table are dropped.
            /// </summary>
            private void Load()
            {
                string lcEmpresa = string.Empty;
                var loCertificadosPorEmpresaUsuario = new List<CertificadoTerminal>();

                //Formar la lista de empresas
                LoadEmpresas();

                if (_Items.Count > 0)
                {
                    loCertificadosPorEmpresaUsuario = _Items.ToList();
                    _Items.Clear();
                }

                CertificadoTerminal loCertificadoTerminal = null;

                foreach (DataRow dataRow in _dtEmpresas.Rows)
                {
                    lcEmpresa = Convert.ToString(dataRow["CODIGO"]).Trim();


                    if (loCertificadosPorEmpresaUsuario != null)
                    {
                        loCertificadoTerminal = loCertificadosPorEmpresaUsuario
                            .Where(loRowCertificado => loRowCertificado._Empresa == lcEmpresa)
                            .FirstOrDefault();
                    }

                    if (loCertificadoTerminal == null)
                    {

                        // The parent is set right after AddNew, before the setters that call it.
                        loCertificadoTerminal = _Items.AddNew();
                        loCertificadoTerminal._Parent = this;
                        loCertificadoTerminal._Terminal = _ewMantePrincipal._Codigo;

                        loCertificadoTerminal._Empresa = lcEmpresa;

                    }
                    else
                    {
                        _Items.Add(loCertificadoTerminal);
                    }

                    loCertificadoTerminal = null;

                }

            }

            /// <summary>
            /// Each relation caches its own company table, so both query MODCONFI separately.
            /// </summary>
            private void LoadEmpresas()
            {
                if (_dtEmpresas != null && _dtEmpresas.Rows.Count > 0)
                {
                    return;
                }

                _dtEmpresas = new DataTable();
                string lcSQL = $@"SELECT empresa AS codigo, RTRIM(nombre) + ' ' + RTRIM(apellido) AS nombre, nif AS cif FROM {DB.SQLDatabase("MODCONFI")} ORDER BY empresa";
                DB.SQLExec(lcSQL, ref _dtEmpresas);
            }

            /// <summary>
            ///     Devuelve una lista con los certificados. Además crea un diccionario de certificados, es decir, el par
            ///     clave (información del certificado) - valor (nombre y emisor del certificado). Este diccionario luego se utiliza
            ///     para obtener el certificado que se va a usar en la certificación de Verifactu.
            /// </summary>
            /// <returns>Lista de certificados</returns>
            private List<object> _getCertificados()
            {
                string lcCertificadoEmisor = string.Empty;
                string lcCertificadoNombre = string.Empty;
                string lcCertificadoEmisorCompleto = string.Empty;


                List<object> loCertificados = new List<object>();

                // Replaced on every call, so the dictionary always matches the combo list returned
                // with it.
                _dictCertificados = new Dictionary<string, List<string>>();

                loCertificados.Add(lcCertificadoEmisorCompleto);
                _dictCertificados.Add(lcCertificadoEmisorCompleto, new List<string> { lcCertificadoNombre, lcCertificadoEmisor });

                var loX509Store = new X509Store();
                var loX509Certificate2Collection = FUNCTIONS._GetCertificatesList(loX509Store);
                foreach (X509Certificate2 loX509Certificate in loX509Certificate2Collection)
                {
                    var loCertificate = new X509Certificate2(loX509Certificate);

                    lcCertificadoNombre = loCertificate.GetNameInfo(X509NameType.SimpleName, false).Trim();
                    lcCertificadoEmisor = loCertificate.GetNameInfo(X509NameType.SimpleName, true).Trim();

                    // Validation is off by default, so listing certificates never logs.
                    lcCertificadoEmisorCompleto = _CertificadoNombreEmisor(lcCertificadoNombre, lcCertificadoEmisor);
                    loCertificados.Add(lcCertificadoEmisorCompleto);

                    if (!_dictCertificados.ContainsKey(lcCertificadoEmisorCompleto))
                    {
                        _dictCertificados.Add(lcCertificadoEmisorCompleto, new List<string> { lcCertificadoNombre, lcCertificadoEmisor });
                    }
                }

                return loCertificados;
            }

            /// <summary>
            ///     Method to create the TRel tables
            /// </summary>
            private void CrearEstructura()
            {
                _DataBase = FACTUCERT._NombreAddOn;
                _Condicion = "";
                // The table is the same fc_termemp as the other relation. Only the certificate
                // columns differ.
                _Tabla = "fc_termemp";

                _AddCampoTRel("_Terminal", "Terminal", false);
                _AddCampoTRel("_Empresa", "empresa", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Código", gridColumnsTypes.Texto, null, 4);
                _AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto, null, 10);
                _AddCampoTRel("_cif", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "NIF", gridColumnsTypes.Texto, null, 5);
                var certificado = _AddCampoTRel("_Certificado", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.Si, "Certificado", gridColumnsTypes.Combo, 200, 0, _getCertificados());
                certificado._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;

                // These carry the stored name and issuer for this relation, in crtf_nomve and
                // crtf_facve.
                _AddCampoTRel("_Crtf_nomve", "crtf_nomve", false, true, false, "Cert. crtfnomve");
                _AddCampoTRel("_Crtf_facve", "crtf_facve", false, true, true, "Cert. crtffacve");
                
                _AddCampoTRel("_Guid_Id", "Guid_id", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                _AddCampoTRel("_Created", "Created", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                _AddCampoTRel("_Modified", "Modified", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                var _lSello = _AddCampoTRel("_Sello", "sello", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Sello", gridColumnsTypes.Lógico);
                _lSello._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.AllCells;
            }

            /// <summary>
            ///     Method public
            /// </summary>
            internal protected void _LoadCertificados()
            {
                // Runs the merge directly, without the base load and without checking Certxempv.
                Load();
            }

            protected string _InformacionEmpresa(string tcCodigo, string tcCampo)
            {
                var lcDatoEmpresa = string.Empty;

                // The company table is loaded on demand if it is still empty, then the first
                // matching code's trimmed column value, or "", is returned.
                LoadEmpresas();

                if (_dtEmpresas != null && _dtEmpresas.Rows.Count > 0)
                {
                    List<DataRow> loRowEmpresa = _dtEmpresas.AsEnumerable().Where(row => Convert.ToString(row["codigo"]) == tcCodigo).ToList();
                    if (loRowEmpresa != null && loRowEmpresa.Count > 0)
                    {
                        lcDatoEmpresa = Convert.ToString(loRowEmpresa[0][tcCampo]).Trim();
                    }
                }

                return lcDatoEmpresa;
            }

            protected string _CertificadoNombreEmisor(string tcNombre, string tcEmisor, bool tlValidar = false)
            {
                var lcCertificadoNombre = string.Format("{0} (Emisor: {1})", tcNombre, tcEmisor);

                // An unknown pair with validation on is logged to file and gives "", which clears
                // the line's certificate text.
                if (tlValidar && !_dictCertificados.ContainsKey(lcCertificadoNombre))
                {
                    var loException = new Exception("No existe el certificado " + lcCertificadoNombre);
                    DB.Escribir_En_Log_Error(DB.Modo_Registro.File, loException, "Validación de certificados por empresa de " + FACTUCERT._Descripcion);
                    return "";
                }

                return lcCertificadoNombre;
            }

            protected bool _NombreEmisorCertificado(string tcCertificado, ref string lcNombre, ref string lcEmisor)
            {
                // A miss returns false and leaves the ref values unchanged. Every entry has two
                // items.
                if (_dictCertificados.ContainsKey(tcCertificado))
                {
                    List<string> loCertificados = _dictCertificados[tcCertificado];
                    if (loCertificados != null && loCertificados.Count > 0)
                    {
                        lcNombre = loCertificados[0];
                        lcEmisor = loCertificados[1];
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion
    }

}
