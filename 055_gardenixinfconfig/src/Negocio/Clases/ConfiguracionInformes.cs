/*
 * Holds one company's report configuration (mail server settings, signature, recipient group,
 * printer, timings, record limit and export path) and reads and writes it as a single row of the
 * INFORAUT IACONFIG table, keyed by company. Construction first seeds the company's OPCEMP rows
 * from OPCFLAG. _Load then fills the properties, creating the row if it is missing, and reloads
 * any child collection already created. _Save writes the properties back and then saves those
 * children. The nested Destinatarios and OpcionesEmpresa collections are built lazily through the
 * _TRel properties and share the company code; the recipients also share the group. Setting
 * _ewMante reloads whenever the maintained company code differs from the one last loaded.
 */
using brinoria.ewbase;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using System.Data;
using System.Net.Mail;
using System.ComponentModel;
using gardenix.infconfig.Visual.UserControls;
using brinoria.functions.Clases;
using brinoria.interficies;



namespace gardenix.infconfig.Negocio.Clases
{
    public class ConfiguracionInformes : INotifyPropertyChanged, IDisposable
    {
        #region Atributos

        /// <summary>
        /// Handles the mail password: _Load passes the stored value through DesencriptaSimetricaAES
        /// and _Save through EncriptaSimetricaAES, so _Password holds the decrypted value between
        /// those calls.
        /// </summary>
        private Criptografia _oCifrado = new Criptografia();
        /// <summary>
        /// Null means the collection has not been created yet; the _TRel getters create it on first
        /// read, and _Load, _Save and Dispose check or reset it.
        /// </summary>
        private Destinatarios _oDestinatarios;
        private OpcionesEmpresa _oOpcionesEmpresa;

        private string _cNombremail = "";
        private string _cMail = "";
        private string _cSmtp = "";
        private string _cUsermail = "";
        private string _cPassword = "";
        /// <summary>
        /// Read from CLAVEMAIL by _Load but not exposed; _Save only checks whether it is blank to
        /// decide whether to clear that column.
        /// </summary>
        private string _cClaveMail = "";
        private string _cFirma = "";
        private string _cGrupo = "";
        private bool _lAutentif;
        private bool _lCifradossl;
        private int _nServerport;
        private decimal _nColor_rgb;
        private string _cImpresora = "";
        private string _cPuerto = "";

        private string _cRutaExp = "";
        
        private ewMante _oMante;
        /// <summary>
        /// Field initializers run before the constructor, so _CrearOpciones in Inicialize sees the
        /// global company; _Load later replaces it with the maintenance's code once one is
        /// attached.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Company code of the last _Load; the _ewMante setter compares against it to skip a reload
        /// for the same company.
        /// </summary>
        private string _cCodigoCargado = "";

        #endregion

        #region propiedades

        public string _Empresa { get { return _cEmpresa; } private set { _cEmpresa = value; } }
        public string _Nombremail { get { return _cNombremail; } set { _cNombremail = value; } }
        public string _Mail { get { return _cMail; } set { _cMail = value; } }
        public string _Smtp { get { return _cSmtp; } set { _cSmtp = value; } }
        public bool _Autentif { get { return _lAutentif; } set { _lAutentif = value; } }
        public string _Usermail { get { return _cUsermail; } set { _cUsermail = value; } }
        public string _Password { get { return _cPassword; } set { _cPassword = value; } }
        public string _Firma { get { return _cFirma; } set { _cFirma = value; } }
        public bool _Cifradossl { get { return _lCifradossl; } set { _lCifradossl = value; } }
        public int _Serverport { get { return _nServerport; } set { _nServerport = value; } }
        public string _Grupo { get { return _cGrupo; } set { _cGrupo = value; } }
        public decimal _Color_rgb { get { return _nColor_rgb; } set { _nColor_rgb = value; } }
        public string _Impresora { get { return _cImpresora; } set { _cImpresora = value; } }
        public string _Puerto { get { return _cPuerto; } set { _cPuerto = value; } }
        public string _RutaExp { get { return _cRutaExp; } set { _cRutaExp = value; } }
        public string _TipoConexion { get; set; }
        public int _Tiempolis { get; set; }
        public int _Tiempopro { get; set; }
        public decimal _Lim_reg { get; set; }
        public bool _Escrypt { get; set; }


        /// <summary>
        /// Created anew each time _Visible is set to true; _Load rebinds it when it exists.
        /// </summary>
        public Visual.UserControls.ConfiguracionInformes _Visual;

        private bool _lVisible;

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String tcPropiedadModificada)
        {
            // Copying the delegate to a local before the null check means a handler removed
            // between the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(tcPropiedadModificada));
            }
        }

        public bool _Visible
        {
            get { return _lVisible; }
            // Setting true builds a fresh visual control bound to this object, binds it and
            // unlocks its controls; setting false only records the flag and leaves any existing
            // _Visual in place.
            set
            {
                _lVisible = value;
                if (_lVisible)
                {
                    _Visual = new Visual.UserControls.ConfiguracionInformes(this);
                    _Visual._Binding();
                    _Visual._BloquearControles(false);
                }
            }
        }

        private string _cError_Message;
        public string _Error_Message
        {
            get { return _cError_Message; }
            set { _cError_Message = value; }
        }
        #endregion

        #region Constructor
        public ConfiguracionInformes()
        {
            Inicialize();
        }

            private void Inicialize()
        {
            // These names drive the main row's queries in _Load and _Save; _CrearOpciones and the
            // child collections name their tables themselves.
            _DataBase = "INFORAUT";
            _Tabla = "IACONFIG";
            
            _CrearOpciones(_cEmpresa);
        }
        #endregion

        #region Metodos

        public string _DataBase {get;set;}

        public string _Tabla {get;set;}

        /// <summary>
        /// Seeds per-company options: each OPCFLAG code flagged s50 that the company still lacks in
        /// OPCEMP gets a row whose ESTADO is that code's DEFAULT. For example, if OPCFLAG holds
        /// codes 1, 2 and 3 with s50 true and OPCEMP already has code 2 for the company, rows for 1
        /// and 3 are inserted. A blank company code does nothing, and the insert results are not
        /// checked.
        /// </summary>
        private void _CrearOpciones(string tcCodigoEmpresa)
        {
            if (string.IsNullOrWhiteSpace(tcCodigoEmpresa))
                return;


            System.Data.DataTable lQ = new System.Data.DataTable();
            string lcQuery = "SELECT CODIGO, [DEFAULT] AS DEFECTO FROM " + DB.SQLDatabase("INFORAUT", "OPCFLAG") + " WHERE s50 = " + DB.SQLString(true) + " AND CODIGO NOT IN (SELECT OPC.TIPO_OPC FROM " + DB.SQLDatabase("INFORAUT", "OPCEMP") + " OPC  WHERE OPC.EMPRESA = " + DB.SQLString(tcCodigoEmpresa) + ") ";
            if (DB.SQLExec(lcQuery, ref lQ) && lQ.Rows.Count > 0)
            {
                foreach (DataRow dr in lQ.Rows)
                {
                    string lcQuery2 = "INSERT INTO " + DB.SQLDatabase("INFORAUT", "OPCEMP") + " (EMPRESA, TIPO_OPC, ESTADO) VALUES (" + DB.SQLString(tcCodigoEmpresa) + "," + DB.SQLString(Convert.ToInt32(dr["CODIGO"])) + "," + DB.SQLString(Convert.ToBoolean(dr["DEFECTO"])) + ") ";
                    DB.SQLExec(lcQuery2);
                }                
            }
        
        }

        /// <summary>
        /// Picks the company from the attached maintenance's code, or otherwise from the global
        /// variable, and makes sure its IACONFIG row exists. Columns are copied into the properties
        /// only when exactly one row comes back. Returns true in every case, even if the query
        /// fails.
        /// </summary>
        public bool _Load()
        {
            System.Data.DataTable lQ = new System.Data.DataTable();

            if (_ewMante != null)
            {
                _cEmpresa = _ewMante._Codigo;
            }
            else
            {
                _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            }

            // Recorded before querying so the _ewMante setter treats this company as loaded.
            _cCodigoCargado = _cEmpresa;

            DB.SQLExec("Select * From " + DB.SQLDatabase(_DataBase, _Tabla) + " Where empresa = " + DB.SQLString(_cEmpresa), ref lQ);
            // With no row yet, an empty row holding only the company is inserted and then read
            // back, so the remaining columns come from the table's defaults.
            if (lQ != null && lQ.Rows.Count == 0)
            {
                DB.SQLExec("Insert into " + DB.SQLDatabase(_DataBase, _Tabla) + " (empresa) Values (" + DB.SQLString(_cEmpresa) + ") ");
                DB.SQLExec("Select * From " + DB.SQLDatabase(_DataBase, _Tabla) + " Where empresa = " + DB.SQLString(_cEmpresa), ref lQ);
            }
            // With any other row count the properties keep their previous values.
            if (lQ != null && lQ.Rows.Count == 1)
            {
                _Nombremail = Convert.ToString(lQ.Rows[0]["NOMBREMAIL"]).TrimEnd();
                _Mail = Convert.ToString(lQ.Rows[0]["MAIL"]).TrimEnd();
                _Smtp = Convert.ToString(lQ.Rows[0]["SMTP"]).TrimEnd();
                _Autentif = Convert.ToBoolean(lQ.Rows[0]["AUTENTIF"]);
                _Usermail = Convert.ToString(lQ.Rows[0]["USERMAIL"]).TrimEnd();
                // The stored password is decrypted here and re-encrypted by _Save, so both sides
                // go through the same _oCifrado instance.
                _Password = _oCifrado.DesencriptaSimetricaAES(Convert.ToString((lQ.Rows[0]["PASSWORD"])).TrimEnd());
                _cClaveMail = Convert.ToString(lQ.Rows[0]["CLAVEMAIL"]).TrimEnd();
                _Firma = Convert.ToString(lQ.Rows[0]["FIRMA"]).TrimEnd();
                _Grupo = Convert.ToString(lQ.Rows[0]["GRUPO"]).TrimEnd();
                _Color_rgb = Convert.ToDecimal(lQ.Rows[0]["COLOR_RGB"]);
                _Impresora = Convert.ToString(lQ.Rows[0]["IMPRESORA"]).TrimEnd();
                _Puerto = Convert.ToString(lQ.Rows[0]["PUERTO"]).TrimEnd();
                _Tiempolis = Convert.ToInt32(lQ.Rows[0]["TIEMPOLIS"]);
                _Tiempopro = Convert.ToInt32(lQ.Rows[0]["TIEMPOPRO"]);
                _Cifradossl = Convert.ToBoolean(lQ.Rows[0]["CIFRADOSSL"]);
                _Serverport = Convert.ToInt32(lQ.Rows[0]["SERVERPORT"]);
                _Lim_reg = Convert.ToDecimal(lQ.Rows[0]["LIM_REG"]);
                _Escrypt = Convert.ToBoolean(lQ.Rows[0]["ESCRYPT"]);
                _RutaExp = Convert.ToString(lQ.Rows[0]["RUTA"]);
                _TipoConexion = Convert.ToString(lQ.Rows[0]["TIPOMAIL"]);


                // A child whose _Grid is set is refreshed in place with the new keys. One without
                // a grid is dropped, so the next _TRel access rebuilds it for the new company and
                // group.
                if (_oDestinatarios != null)
                {
                    if (_oDestinatarios._Grid != null)
                    {
                        _oDestinatarios._Claves._Empresa._Valor = _cEmpresa;
                        _oDestinatarios._Claves._Grupo._Valor = _Grupo;
                        _oDestinatarios._Load();
                    }
                    else
                    {
                        _oDestinatarios = null;
                    }
                }

                if (_oOpcionesEmpresa != null)
                {
                    if (_oOpcionesEmpresa._Grid != null)
                    {
                        _oOpcionesEmpresa._Claves._Empresa._Valor = _cEmpresa;
                        _oOpcionesEmpresa._Load();
                    }
                    else
                    {
                        _oOpcionesEmpresa = null;
                    }
                }
                   
            }
            // Rebinding pushes the values just loaded into the visual control.
            if (_Visual != null)
            {
                _Visual._Binding();
            }
            return true;
        }

        #region Validar email

        internal bool IsValidEmail(string tcEmail = "")
        {
            bool lReturn;

            if (string.IsNullOrEmpty(tcEmail) || string.IsNullOrWhiteSpace(tcEmail))
            {
                return true;
            }
            lReturn = Regex.IsMatch(tcEmail, @"^(?("")("".+?""@)|(([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,6}))$");
            return lReturn;
        }
        #endregion
        /// <summary>
        /// Propiedad para gestionar los registros de la tabla IAEMADEF perteneciente a los destinatarios (Emails) configurados del grupo de informes.
        /// </summary>
        public Destinatarios _TRelDestinatarios
        {
            // Built on first access for the current company and group, linked to the
            // main maintenance, then loaded.
            get
            {
                // The group used is _Grupo at the moment of first access; after that, _Load
                // updates the keys instead of rebuilding.
                if (_oDestinatarios == null)
                {
                    _oDestinatarios = new Destinatarios(_Empresa, _Grupo);
                    _oDestinatarios._ewMantePrincipal = this._ewMante;
                    _oDestinatarios._Load();
                }
                return _oDestinatarios;
            }
        }
        /// <summary>
        /// Propiedad para gestionar los registros de la tabla OPCEMP perteneciente a las opciones estandar configuradas por empresa.
        /// </summary>
        public OpcionesEmpresa _TRelOpcionesEmpresa
        {
            get
            {
                // Same lazy pattern, keyed by company only; for the constructor's company,
                // _CrearOpciones has already inserted the missing s50 options, so this load
                // includes them.
                if (_oOpcionesEmpresa == null)
                {
                    _oOpcionesEmpresa = new OpcionesEmpresa(_Empresa);
                    _oOpcionesEmpresa._ewMantePrincipal = this._ewMante;
                    _oOpcionesEmpresa._Load();
                }
                return _oOpcionesEmpresa;
            }
        }
        
        /// <summary>
        /// Relación con el mantenimiento por si es necesario en algún momento realizar alguna operación.
        /// </summary>
        public IMante _Mante {get;set;}
        /// <summary>
        /// Relación con el objeto del grid principal para poder gestionar las opciones comunes de las transacciones.
        /// </summary>
        public ewMante _ewMante
        {
            get
            {
                return _oMante;
            }
            set
            {
                _oMante = value;
                // Reading _Codigo requires a non-null value; reassigning a maintenance for the
                // same company skips the reload.
                if (_oMante._Codigo != _cCodigoCargado)
                {
                    _Load();
                }
            }
        }

        /// <summary>
        /// Guardar los datos de la configuración de informes.
        /// </summary>
        /// <returns>Devuelve un booleano con la salida.</returns>
        public bool _Save()
        {
            bool lReturn = true;
            string lcQuery;
            string lcValuePass = string.Empty;
            System.Data.DataTable lQ = new System.Data.DataTable();

            // Ensures the row exists so the UPDATE below has a target; unlike _Load it does not
            // read the row back.
            DB.SQLExec("Select * From " + DB.SQLDatabase(_DataBase, _Tabla) + " Where empresa = " + DB.SQLString(_cEmpresa), ref lQ);
            if (lQ != null && lQ.Rows.Count == 0)
            {
                DB.SQLExec("Insert into "+ DB.SQLDatabase(_DataBase, _Tabla) + " (empresa) Values (" + DB.SQLString(_cEmpresa) + ") ");
            }
            // When both a password and a stored CLAVEMAIL are present, the UPDATE also blanks
            // CLAVEMAIL; the fragment ends with a comma so it fits between PASSWORD and FIRMA.
            if (!string.IsNullOrWhiteSpace(_Password) && !string.IsNullOrWhiteSpace(_cClaveMail))
            {
                lcValuePass = "[CLAVEMAIL] = "+DB.SQLString("")+",";
            }
            // EMPRESA is set to its own value, and every other column gets the current property
            // value, with the password encrypted first.
            lcQuery = "UPDATE " + DB.SQLDatabase(_DataBase, _Tabla) + " SET [EMPRESA]  = " + DB.SQLString(_cEmpresa) + ",[NOMBREMAIL]  = " + DB.SQLString(_Nombremail) + ",[MAIL] = " + DB.SQLString(_Mail) + ",[SMTP] = " + DB.SQLString(_Smtp) + ",[AUTENTIF] = " + DB.SQLString(_Autentif) + ",[USERMAIL] = " + DB.SQLString(_Usermail) + ",[PASSWORD] = " + DB.SQLString(_oCifrado.EncriptaSimetricaAES(_Password)) + "," + lcValuePass + "[FIRMA] = " + DB.SQLString(_Firma) + ",[GRUPO] = " + DB.SQLString(_Grupo) + ",[COLOR_RGB] = " + DB.SQLString(_Color_rgb) + ",[IMPRESORA] = " + DB.SQLString(_Impresora) + ",[PUERTO] = " + DB.SQLString(_Puerto) + ",[TIEMPOLIS] = " + DB.SQLString(_Tiempolis) + ",[TIEMPOPRO] = " + DB.SQLString(_Tiempopro) + ",[CIFRADOSSL] = " + DB.SQLString(_Cifradossl) + ",[SERVERPORT] = " + DB.SQLString(_Serverport) + ",[LIM_REG]    = " + DB.SQLString(_Lim_reg) + ",[ESCRYPT]    = " + DB.SQLString(_Escrypt) + ",[RUTA]       = " + DB.SQLString(_RutaExp) + ",[TIPOMAIL]   = " + DB.SQLString(_TipoConexion) + " WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + "";
            lReturn = lReturn && DB.SQLExec(lcQuery);
            // Children are saved only after the main update succeeds and only if they were
            // created; their results do not affect the return value.
            if (lReturn)
            {
                if (_oDestinatarios != null)
                    _oDestinatarios._Save();
                if (_oOpcionesEmpresa != null)
                    _oOpcionesEmpresa._Save();
            }

            return lReturn;
        }

        /// <summary>
        /// Only drops the two child collection references; nothing else is released.
        /// </summary>
        public void Dispose()
        {
            _oDestinatarios = null;
            _oOpcionesEmpresa = null;

        }

        #region Clases internas

        /// <summary>
        /// Recipient lines of IAEMADEF for one company and group, handled by the ewManteTRel base;
        /// Empresa and Grupo filter the rows and Linea numbers them.
        /// </summary>
        public class Destinatarios : ewManteTRel<Destinatarios.Destinatario, Destinatarios.Clave>
        {
            public Destinatarios()
            {
                CrearEstructura();
            }
            public Destinatarios(string tcCodigoEmpresa,string tcGrupo = "")
            {
                CrearEstructura();
                _Claves._Empresa._Valor = tcCodigoEmpresa;
                _Claves._Grupo._Valor = tcGrupo;
            }

            private void CrearEstructura()
            {
                //Events ( Antes del constructor para que no de problemas al instanciar )
                _Error_Validar_Valor += Destinatarios__Error_Validar_Valor;
                //Estructura de la tabla
                _DataBase = "INFORAUT";
                _Tabla = "iaemadef";
                _Condicion = "";
                // The hidden, non-editable key columns are still updatable so their values are
                // written; only Definición and Email are shown and editable.
                _AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null);
                _AddCampoTRel("_Grupo", "Grupo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null);
                _AddCampoTRel("_Definicion", "Definicion", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Definición", gridColumnsTypes.Texto, null, 0, null);
                _AddCampoTRel("_Email", "Email", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Email", gridColumnsTypes.Texto, null, 0, null);
                _AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null);


            }

            /// <summary>
            /// Forwards validation messages, both from the base's _Error_Validar_Valor and from
            /// Destinatario._ValidarEmail, to _Error_Validar_Email subscribers with null EventArgs;
            /// with no subscribers the message is dropped.
            /// </summary>
            void Destinatarios__Error_Validar_Valor(string tcErrorMessage)
            {
                _Error_Validar_Email_Handler handler = _Error_Validar_Email;
                if (handler != null)
                {
                    handler(this, null, tcErrorMessage);
                }
            }

            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Grupo { get; set; }
                public ClaveTRel _Linea { get; set; }

                /// <summary>
                /// Company and group act as filters; Linea is the line field and is neither a
                /// filter nor a key. Empty strings and zero are placeholders until the
                /// Destinatarios constructor sets the keys.
                /// </summary>
                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Grupo = new ClaveTRel();
                    _Grupo._EsFiltro = true;
                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;
                    _Linea._EsFiltro = false;
                    _Linea._EsClave = false;

                    _Empresa._Valor = "";
                    _Grupo._Valor = "";
                    _Linea._Valor = 0;

                }
            }
            /// <summary>
            /// One recipient line; its email setter validates through the parent collection.
            /// </summary>
            public class Destinatario : ILinTRel
            {
                private string _cEmpresa = "";
                private string _cGrupo = "";
                private string _cDefinicion = "";
                private string _cEmail = "";
                private int _nLinea = 0;

                public string _Empresa { get { return _cEmpresa; } set { _cEmpresa = value; } }
                public string _Grupo { get { return _cGrupo; } set { _cGrupo = value; } }
                public string _Definicion { get { return _cDefinicion; } set { _cDefinicion = value; } }
                public string _Email { 
                    get { return _cEmail; }
                    set {
                        // While the parent is loading, values are stored without checks. Otherwise
                        // a changed address is validated, and an error is reported through the
                        // parent, but the value is stored even when invalid. _Parent must be set
                        // before this setter runs, since loParent is read first.
                        if (loParent._bIsLoading)
                        {
                            _cEmail = value;
                            return;
                        }
                        if (_cEmail != value)
                        {
                            _ValidarEmail(value);
                            _cEmail = value;
                        }
                    }
                }
                public int _Linea { get { return _nLinea; } set { _nLinea = value; } }

                private Destinatarios loParent;
                public object _Parent { get { return loParent; } set { loParent = (Destinatarios)value; } }

                public Destinatario()
                {
                }

                /// <summary>
                /// A line counts as complete only when both the email and the definition are
                /// non-blank.
                /// </summary>
                public bool Fila_Plena()
                {
                    return (!string.IsNullOrWhiteSpace(_Email) && !string.IsNullOrWhiteSpace(_Definicion));
                }

                /// <summary>
                /// The setter ignores the return value, so the error message is the only effect of
                /// a failed check.
                /// </summary>
                private bool _ValidarEmail(string tcEmail)
                {
                    bool lR = true;
                    if (FUNCTIONS._Validar_Email(tcEmail, false))
                    {
                        lR = true;
                    }
                    else
                    {
                        string lcMensajeError = "La dirección de correo introducida no es correcta.";
                        loParent.Destinatarios__Error_Validar_Valor(lcMensajeError);
                        lR = false;
                    }

                    return lR;
                }
            }
            #region Captura de eventos
            
            public delegate void _Error_Validar_Email_Handler(object sender, EventArgs e, string tcErrorMessage);
            public event _Error_Validar_Email_Handler _Error_Validar_Email;
            #endregion



        }

        /// <summary>
        /// Per-company option states from OPCEMP, whose rows _CrearOpciones seeds; the grid shows
        /// each option's name and lets only Estado be edited.
        /// </summary>
        public class OpcionesEmpresa : ewManteTRel<OpcionesEmpresa.Opcion, OpcionesEmpresa.Clave>
        {
            public OpcionesEmpresa()
            {
                CrearEstructura();
            }
            public OpcionesEmpresa(string tcCodigoEmpresa)
            {
                CrearEstructura();
                _Claves._Empresa._Valor = tcCodigoEmpresa;
            }

            private void CrearEstructura()
            {
                //Estructura de la tabla
                _DataBase = "INFORAUT";
                _Tabla = "opcemp";
                _Condicion = "";
                _AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null);
                // Definición and Pregunta have no column and are not updatable; their values come
                // from OPCFLAG through the Opcion getters.
                _AddCampoTRel("_Definicion", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Opción", gridColumnsTypes.Texto, null, 0, null);
                _AddCampoTRel("_Estado", "Estado", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Estado", gridColumnsTypes.Lógico, null, 0, null);
                _AddCampoTRel("_Tipo_Opc", "Tipo_Opc", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null);
                _AddCampoTRel("_Pregunta", "", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null);
            }
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Tipo_Opc { get; set; }

                /// <summary>
                /// Company filters the rows, and Tipo_Opc serves as the line field in place of a
                /// counter.
                /// </summary>
                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Tipo_Opc = new ClaveTRel();
                    _Tipo_Opc._EsCampoLinea = true;
                    _Tipo_Opc._EsFiltro = false;

                    _Empresa._Valor = "";
                    _Tipo_Opc._Valor = 0;

                }
            }
            /// <summary>
            /// One option row; its definition and question are read-only lookups by Tipo_Opc.
            /// </summary>
            public class Opcion : ILinTRel
            {
                private string _cEmpresa = "";
                private int _nTipo_Opc;
                private string _cDefinicion = "";
                private string _cPregunta = "";
                private bool _lEstado = false;

                public string _Empresa { get { return _cEmpresa; } set { _cEmpresa = value; } }
                public int _Tipo_Opc { get { return _nTipo_Opc; } set { _nTipo_Opc = value; } }
                public string _Definicion
                {
                    get
                    {
                        // Looks up NOMBRE in OPCFLAG for this _Tipo_Opc on first read and caches
                        // it; a blank result is not cached, so the lookup repeats on each read.
                        if (string.IsNullOrWhiteSpace(_cDefinicion))
                        {
                            _cDefinicion = Convert.ToString(DB.SQLValor("OPCFLAG", "CODIGO", _Tipo_Opc.ToString(), "NOMBRE", "INFORAUT"));
                        }
                        return _cDefinicion;
                    }
                }

                public string _Pregunta
                {
                    get
                    {
                        // Same lazy lookup as _Definicion, reading PREGUNTA instead.
                        if (string.IsNullOrWhiteSpace(_cPregunta))
                        {
                            _cPregunta = Convert.ToString(DB.SQLValor("OPCFLAG", "CODIGO", _Tipo_Opc.ToString(), "PREGUNTA", "INFORAUT"));
                        }
                        return _cPregunta;
                    }
                }
                public bool _Estado { get { return _lEstado; } set { _lEstado = value; } }

                private OpcionesEmpresa loParent;
                public object _Parent { get { return loParent; } set { loParent = (OpcionesEmpresa)value; } }

                public Opcion()
                {
                }

                /// <summary>
                /// Every option row counts as complete.
                /// </summary>
                public bool Fila_Plena()
                {
                    return true;
                }
            }
        }


        #endregion

        #endregion
    }
}
