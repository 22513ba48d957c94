/*
 * Keeps the ticket-specific certification data of a sales document: its row in table FCTICKETS of
 * database FACTUCERT and, when VeriFactu certification is active, its row in ESTVERICER. Rows are
 * addressed by empresa, ejercicio, numero and letra. Loading fills the base fields and the three
 * child objects (rectificativa, exenta, no sujeta) from one FCTICKETS row, then takes the newest
 * ESTVERICER row. Saving first saves the children, then tries an UPDATE and falls back to an
 * INSERT when no row was affected; ESTVERICER follows the same update-then-insert pattern.
 * Deleting removes both rows and then clears the in-memory state.
 */
namespace gardenix.factucert.Negocio.Clases
{
    using System;
    using System.Data;

    /// <summary>
    /// Ticket variant of the additional certification data; the base class supplies the shared
    /// keys, totals and field-list builders used in the SQL below.
    /// </summary>
    public class DatosTicket : DatosAdicionalesBase
    {
        #region PrivateVar

        /// <summary>
        /// Child objects start as null and are created on first access through the properties, so
        /// _DescargarDatos can skip children that were never touched.
        /// </summary>
        private DatosRectificativa _oDatosRectificativa = null;
        private DatosExenta _oDatosExenta = null;
        private DatosNoSujeta _oDatosNoSujeta = null;

        #endregion

        #region Propiedades

        /// <summary>
        /// The getter never returns null: after a null is assigned, the next read creates a new
        /// empty instance.
        /// </summary>
        public DatosRectificativa _DatosRectificativa
        {
            get
            {
                if (_oDatosRectificativa == null)
                {
                    _oDatosRectificativa = new DatosRectificativa();
                }
                return _oDatosRectificativa;
            }
            set
            {
                if (_oDatosRectificativa == null)
                {
                    _oDatosRectificativa = new DatosRectificativa();
                }
                _oDatosRectificativa = value;
            }
        }

        /// <summary>
        /// Same lazy rule as _DatosRectificativa: reading always yields an instance, created empty
        /// when none exists.
        /// </summary>
        public DatosExenta _DatosExenta
        {
            get
            {
                if (_oDatosExenta == null)
                {
                    _oDatosExenta = new DatosExenta();
                }
                return _oDatosExenta;
            }
            set
            {
                if (_oDatosExenta == null)
                {
                    _oDatosExenta = new DatosExenta();
                }
                _oDatosExenta = value;
            }
        }

        /// <summary>
        /// Same lazy rule as the other child properties; its _NoSujeta value is written to column
        /// tbnosuje.
        /// </summary>
        public DatosNoSujeta _DatosNoSujeta
        {
            get
            {
                if (_oDatosNoSujeta == null)
                {
                    _oDatosNoSujeta = new DatosNoSujeta();
                }
                return _oDatosNoSujeta;
            }
            set
            {
                if (_oDatosNoSujeta == null)
                {
                    _oDatosNoSujeta = new DatosNoSujeta();
                }
                _oDatosNoSujeta = value;
            }
        }

        /// <summary>
        /// Written to column iva on both INSERT and UPDATE, and read back from that column by
        /// _Load.
        /// </summary>
        public string _IVA
        {
            get
            {
                return _cIVA;
            }
            set
            {
                _cIVA = value;
            }
        }

        /// <summary>
        /// Maps to column tbframod; _Load fills it from the row, and _DescargarDatos resets it to
        /// an empty string.
        /// </summary>
        public string _TBFraMod
        {
            get
            {
                return _cTBFraMod;
            }
            set
            {
                _cTBFraMod = value;
            }
        }

        #endregion

        #region Vars

        /// <summary>
        /// Table and database names shared by every FCTICKETS statement in this class, passed to
        /// SQLDatabase to build the qualified name.
        /// </summary>
        protected internal string _cTabla = "FCTICKETS";
        protected internal string _cDataBase = "FACTUCERT";
        string _cIVA = "";
        string _cTBFraMod = "";
        #endregion

        #region Constructor

        /// <summary>
        /// Marks the document as a Ticket and copies system and territory from the global
        /// configuration, so a new instance is ready before any load.
        /// </summary>
        public DatosTicket() : base()
        {
            _oTipoDocumentoCertificar = Enums.TipoDocumentoCertificar.Ticket;
            ValoresDefectoConfiguracion();
        }


        #endregion

        #region Metodos

        /// <summary>
        /// Also called from _AsignarValoresDefecto, so both paths take system and territory from
        /// the current FACTUCERT configuration.
        /// </summary>
        void ValoresDefectoConfiguracion()
        {
            _nSistema = FACTUCERT._FactuCertConfig._Sistema;
            _nTerritorio = FACTUCERT._FactuCertConfig._Territorio;
        }

        /// <summary>
        /// Builds the UPDATE for FCTICKETS: the base class's shared fields, then the rectification,
        /// exempt, not-subject, tbframod and iva columns. The row is located by empresa, ejercicio,
        /// _NumeroUpdate() and letra. The rectification type enum is stored as its integer value.
        /// </summary>
        private string Update()
        {
            string cSQL = "UPDATE " + brinoria.db.DB.SQLDatabase(_cDataBase, _cTabla) + " SET " + _UpdateFields() + "," + Environment.NewLine +
               "tborican = " + brinoria.db.DB.SQLString(Convert.ToInt32(_DatosRectificativa._TipoRectificacion), 0, ' ', false) + ", " + Environment.NewLine +
                "tborifra = " + brinoria.db.DB.SQLString(_DatosRectificativa._TicketRecti, 0, ' ', false) + ", " + Environment.NewLine +
                "tborieje = " + brinoria.db.DB.SQLString(_DatosRectificativa._EjercicioRecti, 0, ' ', false) + ", " + Environment.NewLine +
                "tborifec = " + brinoria.db.DB.SQLString(_DatosRectificativa._FechaRecti, 0, ' ', false) + ", " + Environment.NewLine +
                "tborifop = " + brinoria.db.DB.SQLString(_DatosRectificativa._FechaOperRecti, 0, ' ', false) + ", " + Environment.NewLine +
                "tboribas = " + brinoria.db.DB.SQLString(_DatosRectificativa._BaseRecti, 0, ' ', false) + ", " + Environment.NewLine +
                "tboriiva = " + brinoria.db.DB.SQLString(_DatosRectificativa._IVARecti, 0, ' ', false) + ", " + Environment.NewLine +
                "tborirec = " + brinoria.db.DB.SQLString(_DatosRectificativa._RecargoRecti, 0, ' ', false) + ", " + Environment.NewLine +
                "tboritip = " + brinoria.db.DB.SQLString(_DatosRectificativa._TipoRecti, 0, ' ', false) + ", " + Environment.NewLine +
                "tbexenta = " + brinoria.db.DB.SQLString(_DatosExenta._Exenta, 0, ' ', false) + ", " + Environment.NewLine +
                "tbnosuje = " + brinoria.db.DB.SQLString(_DatosNoSujeta._NoSujeta, 0, ' ', false) + ", " + Environment.NewLine +
                "tbframod = " + brinoria.db.DB.SQLString(_TBFraMod, 0, ' ', false) + ", " + Environment.NewLine +
                "iva = " + brinoria.db.DB.SQLString(_IVA, 0, ' ', false) + Environment.NewLine +
                " WHERE empresa = " + brinoria.db.DB.SQLString(_Empresa, 0, ' ', false) + " AND ejercicio = " + brinoria.db.DB.SQLString(_Ejercicio, 0, ' ', false) + " " +
                " AND numero = " + brinoria.db.DB.SQLString(_NumeroUpdate(), 0, ' ', false) + " AND letra = " + brinoria.db.DB.SQLString(_Letra, 0, ' ', false);

            return cSQL;
        }

        /// <summary>
        /// Builds the INSERT for FCTICKETS. The column list and the value list are matched by
        /// position, so both must change together. For example, tborican is the 13th extra column
        /// and takes Convert.ToInt32(_TipoRectificacion), just before iva.
        /// </summary>
        private string Insert()
        {
            string cSQL = "Insert Into " + brinoria.db.DB.SQLDatabase(_cDataBase, _cTabla) + Environment.NewLine +
            "(" + _InsertFields() + "," + Environment.NewLine +
             "letra,tborifra,tborifec,tborifop,tborieje,tboribas,tboriiva,tborirec,tboritip,tbexenta,tbnosuje,tbframod,tborican, iva) " + Environment.NewLine;

            cSQL = cSQL + "Values(" + _InsertValues() + ", " + Environment.NewLine +
            brinoria.db.DB.SQLString(_Letra, 0, ' ', false) + ", " + Environment.NewLine +
            brinoria.db.DB.SQLString(_DatosRectificativa._TicketRecti, 0, ' ', false) + ", " + Environment.NewLine +
            brinoria.db.DB.SQLString(_DatosRectificativa._FechaRecti, 0, ' ', false) + ", " + Environment.NewLine +
            brinoria.db.DB.SQLString(_DatosRectificativa._FechaOperRecti, 0, ' ', false) + ", " + Environment.NewLine +
            brinoria.db.DB.SQLString(_DatosRectificativa._EjercicioRecti, 0, ' ', false) + ", " + Environment.NewLine +
            brinoria.db.DB.SQLString(_DatosRectificativa._BaseRecti, 0, ' ', false) + ", " + Environment.NewLine +
            brinoria.db.DB.SQLString(_DatosRectificativa._IVARecti, 0, ' ', false) + ", " + Environment.NewLine +
            brinoria.db.DB.SQLString(_DatosRectificativa._RecargoRecti, 0, ' ', false) + ", " + Environment.NewLine +
            brinoria.db.DB.SQLString(_DatosRectificativa._TipoRecti, 0, ' ', false) + ", " + Environment.NewLine +
            brinoria.db.DB.SQLString(_DatosExenta._Exenta, 0, ' ', false) + ", " + Environment.NewLine +
            brinoria.db.DB.SQLString(_DatosNoSujeta._NoSujeta, 0, ' ', false) + ", " + Environment.NewLine +
            brinoria.db.DB.SQLString(_TBFraMod, 0, ' ', false) + ", " + Environment.NewLine +
            brinoria.db.DB.SQLString(Convert.ToInt32(_DatosRectificativa._TipoRectificacion), 0, ' ', false) + ", " + Environment.NewLine +
            brinoria.db.DB.SQLString(_IVA, 0, ' ', false) + ")";

            return cSQL;
        }

        /// <summary>
        /// Tells whether the stored row has estado 3. The check runs only when the configured
        /// territory is 2; in any other territory it returns false without querying.
        /// </summary>
        private bool ExisteEstado3()
        {
            bool lbExisteEstado3 = false;
            if (FACTUCERT._FactuCertConfig._Territorio != 2)
            {
                return false;
            }

            // Uses _NumeroUpdate() like Update(), so it checks the same row that an UPDATE would
            // modify.
            string cSQL = "SELECT estado FROM " + brinoria.db.DB.SQLDatabase(_cDataBase, _cTabla) + " WHERE empresa = " + brinoria.db.DB.SQLString(_Empresa, 0, ' ', false) + " AND ejercicio = " + brinoria.db.DB.SQLString(_Ejercicio, 0, ' ', false) + " AND numero = " + brinoria.db.DB.SQLString(_NumeroUpdate(), 0, ' ', false) + " AND letra = " + brinoria.db.DB.SQLString(_Letra, 0, ' ', false);
            DataTable ltbEstado = new DataTable();
            brinoria.db.DB.SQLExec(cSQL, ref ltbEstado);
            // No row, or a null table, leaves the result false, so a ticket not yet stored counts
            // as not being in estado 3.
            if (ltbEstado != null && ltbEstado.Rows.Count > 0)
            {
                lbExisteEstado3 = Convert.ToInt16(ltbEstado.Rows[0]["estado"]) == 3;
            }
            brinoria.functions.FUNCTIONS._DisposeDatatable(ltbEstado);
            return lbExisteEstado3;
        }

        /// <summary>
        /// Metodo que permite asignar los datos por defecto cuando estamos en la ventana gestion.
        /// </summary>
        public void _AsignarValoresDefecto()
        {
            // Empresa and ejercicio come from the global variables wc_empresa and wc_any,
            // converted to strings.
            _Empresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
            _Ejercicio = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));
            ValoresDefectoConfiguracion();
        }
        
        /// <summary>
        /// Clears the base data and the ticket fields. Children are cleared only if already
        /// created, so this never builds a child object just to empty it.
        /// </summary>
        public override void _DescargarDatos()
        {
            base._DescargarDatos();
            _Letra = "";
            _IVA = "";
            _TBFraMod = "";
            if (_oDatosRectificativa != null)
            {
                _oDatosRectificativa._DescargarDatos();
            }
            if (_oDatosExenta != null)
            {
                _oDatosExenta._DescargarDatos();
            }
            if (_oDatosNoSujeta != null)
            {
                _oDatosNoSujeta._DescargarDatos();
            }
        }

        /// <summary>
        /// Returns false only when a key is blank. When no row matches it still returns true, with
        /// the keys assigned and the other fields left untouched.
        /// </summary>
        public bool _Load(string tcEmpresa, string tcNumero, string tcLetra, string tcEjercicio)
        {
            DataTable ltbDatos = new DataTable();

            // Comprobación cúantos parámetros son cadenas vacías o nulas
            if (string.IsNullOrWhiteSpace(tcEmpresa) || string.IsNullOrWhiteSpace(tcEjercicio) || string.IsNullOrWhiteSpace(tcNumero) || string.IsNullOrWhiteSpace(tcLetra))
            {
                return false;
            }

            _Empresa = tcEmpresa;
            _Ejercicio = tcEjercicio;
            _Numero = tcNumero;
            _Letra = tcLetra;
            // Keeps the number as it was loaded, separately from _Numero.
            _cNumeroLoad = tcNumero;
            brinoria.db.DB.SQLExec("SELECT * FROM " + brinoria.db.DB.SQLDatabase(_cDataBase, _cTabla) + " WHERE empresa = " + brinoria.db.DB.SQLString(_Empresa, 0, ' ', false) + " AND ejercicio = " + brinoria.db.DB.SQLString(_Ejercicio, 0, ' ', false) + " AND numero = " + brinoria.db.DB.SQLString(_Numero, 0, ' ', false) + " AND letra = " + brinoria.db.DB.SQLString(_Letra, 0, ' ', false), ref ltbDatos);
            if (ltbDatos != null && ltbDatos.Rows.Count > 0)
            {
                // Order matters: the base fields come from the row first, then ticket columns and
                // guid_id, then the VeriFactu data, then each child reads its own columns from the
                // same row.
                DataRow rData = ltbDatos.Rows[0];
                _Load(rData);
                _cIVA = Convert.ToString(rData["iva"]);
                _cTBFraMod = Convert.ToString(rData["tbframod"]);
                _Guid_id = Convert.ToString(rData["guid_id"]);
                _oDatosVerifactu();
                _DatosRectificativa._Load(rData);
                _DatosExenta._Load(rData);
                _DatosNoSujeta._Load(rData);
            }
            return true;
        }

        /// <summary>
        /// Fills the CSV, XML, registration date, currency, chaining and hash fields from the
        /// ESTVERICER row with the latest CREATED value (TOP 1 with descending order). When no row
        /// exists, these fields keep their previous values.
        /// </summary>
        private void _oDatosVerifactu()
        {
            DataTable ltbDatosVer = new DataTable();

            // Siempre traer los datos de Verifactu (de la última operación realizada, la más actual)
            brinoria.db.DB.SQLExec("SELECT TOP 1 * FROM " + brinoria.db.DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + " WHERE empresa = " + brinoria.db.DB.SQLString(_Empresa, 0, ' ', false) + " AND ejercicio = " + brinoria.db.DB.SQLString(_Ejercicio, 0, ' ', false) + " AND numero = " + brinoria.db.DB.SQLString(_Numero, 0, ' ', false) + " AND letra = " + brinoria.db.DB.SQLString(_Letra, 0, ' ', false) + " ORDER BY CREATED DESC", ref ltbDatosVer);
            if (ltbDatosVer != null && ltbDatosVer.Rows.Count > 0)
            {
                _cCSV = Convert.ToString(ltbDatosVer.Rows[0]["csv"]);
                // The XML content is trimmed; the other columns are taken as stored.
                _cFicheroXML = Convert.ToString(ltbDatosVer.Rows[0]["xml_ce"]).Trim();
                _dFechaRegistro = Convert.ToDateTime(ltbDatosVer.Rows[0]["fechareg"]);
                _Divisa = Convert.ToString(ltbDatosVer.Rows[0]["divisa"]);
                _TotalDivisa = Convert.ToDecimal(ltbDatosVer.Rows[0]["totaldiv"]);
                _Guid_Emp = Convert.ToString(ltbDatosVer.Rows[0]["guid_emp"]);
                _Encadena = Convert.ToString(ltbDatosVer.Rows[0]["encadena"]);
                _HuellaEncadenamiento = Convert.ToString(ltbDatosVer.Rows[0]["huella"]);
            }
        }

        /// <summary>
        /// Método que carga los datos del ticket cuando la certificación viene por el C_ALBVEN.
        /// </summary>
        public override bool _Load(dynamic toDocumento)
        {
            // Rejects a null document or one without a number, then loads by key. The ejercicio
            // comes from the document's _Cabecera, not from the document itself.
            if (toDocumento == null || toDocumento != null && string.IsNullOrWhiteSpace(toDocumento._Numero))
            {
                return false;
            }
            return _Load(toDocumento._Empresa, toDocumento._Numero, toDocumento._Letra, toDocumento._Cabecera._Ejercicio);
        }

        /// <summary>
        /// Método que almacena todos los datos de la pestaña en la base de datos relacionnada con la tabla FCTICKETS
        /// </summary>
        public bool _Save()
        {
            // The result is the outcome of the last statement run, so a later successful step can
            // replace an earlier failure flag. _MensajeError keeps the database error text of each
            // failing step.
            int lnAfectados = 0;
            bool lbRetorno = false;
            bool lbModificar = false;
            bool lbGuardarEstver = false;
            // Child data is saved before the estado check, so exempt, not-subject and
            // multiple-origin data are written even when the FCTICKETS row is left unchanged.
            _DatosExenta._Save();
            _DatosNoSujeta._Save();
            if (_DatosRectificativa?._VariasFacturasOrigen != null)
            {
                _DatosRectificativa._VariasFacturasOrigen._Save();
            }
            // A row in estado 3 (territory 2 only) is not updated or inserted, and the method
            // reports success.
            if (ExisteEstado3() == true)
            {
                return true;
            }
            lbRetorno = brinoria.db.DB.SQLExec(Update(), out lnAfectados);
            // Zero affected rows means no FCTICKETS row matched the key, so the INSERT below is
            // run instead.
            lbModificar = lnAfectados == 0;
            if (!lbRetorno)
            {
                _MensajeError = brinoria.db.DB.Error_Message;
            }
            else
            {
                //Se trata de un registro CERT
                if (_IsFacturaCERTIFICADA())
                {
                    //CUANDO SE CERTIFICA SE TRAE SIEMPRE LOS DATOS PARA LA TABLA ESTVERICER, YA QUE LOS PUEDEN HABER CAMBIADO
                    ObtenerDatosFctickets();
                    // Fresh GUID_ID, TOTALDOC and HUSOHORA values are read from FCTICKETS first.
                    // Then CLIENTE, DIVISA and TOTALDIV are read from GESTION C_ALBVEN, whose
                    // currency values overwrite any loaded from ESTVERICER.
                    ObtenerDatosC_albven();
                    if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu == true)
                    {
                        //Se realiza un UPDATE en la tabla ESTVERICER
                        lbRetorno = brinoria.db.DB.SQLExec("UPDATE " + brinoria.db.DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + Environment.NewLine +
                                                    " SET " + _UpdateEstvericerFields() + " " + Environment.NewLine +
                                                    " WHERE empresa = " + brinoria.db.DB.SQLString(_Empresa, 0, ' ', false) + Environment.NewLine +
                                                    " AND ejercicio = " + brinoria.db.DB.SQLString(_Ejercicio, 0, ' ', false) + Environment.NewLine +
                                                    " AND numero = " + brinoria.db.DB.SQLString(_NumeroUpdate(), 0, ' ', false) + Environment.NewLine +
                                                    " AND letra = " + brinoria.db.DB.SQLString(_Letra, 0, ' ', false), out lnAfectados);
                        // An UPDATE that touches no ESTVERICER row marks it for insertion below.
                        // This flag is set only inside the VeriFactu branch, so without VeriFactu
                        // no ESTVERICER insert happens.
                        lbGuardarEstver = lnAfectados == 0;
                        if (!lbRetorno)
                        {
                            _MensajeError = brinoria.db.DB.Error_Message;
                        }
                    }
                }
            }

            //Se inserta los datos en FCTICKETS
            if (lbModificar)
            {
                // The INSERT runs after any ESTVERICER update, still inside the same save call.
                lbRetorno = brinoria.db.DB.SQLExec(Insert());
                if (!lbRetorno)
                {
                    _MensajeError = brinoria.db.DB.Error_Message;
                }
            }

            //Si es l que se debe guarda en ESTVERICER, se inserta
            if (lbGuardarEstver == true)
            {
                //CUANDO SE CERTIFICA SE TRAE SIEMPRE LOS DATOS PARA LA TABLA ESTVERICER, YA QUE LOS PUEDEN HABER CAMBIADO
                ObtenerDatosFctickets();
                // The data is read again so the new ESTVERICER row takes GUID_ID and totals from
                // the FCTICKETS row just written.
                ObtenerDatosC_albven();
                // Insertar en la tabla Estver si no existe sólo si está certificada la factura (es decir que GUID_ID no sea vacía y tengamos datos de las claves)
                if (!string.IsNullOrWhiteSpace(_Guid_id) && !string.IsNullOrWhiteSpace(_Numero) && !string.IsNullOrWhiteSpace(_Empresa) && !string.IsNullOrWhiteSpace(_Ejercicio))
                {
                    // Runs only when GUID_ID and the keys are present; otherwise nothing is
                    // inserted and the result stays as before.
                    lbRetorno = brinoria.db.DB.SQLExec("INSERT INTO " + brinoria.db.DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + Environment.NewLine +
                                                    "(" + _InsertEstvericerFields() + ") " + Environment.NewLine +
                                                    "VALUES (" + _InsertEstvericerValues() + ")");
                    if (!lbRetorno)
                    {
                        _MensajeError = brinoria.db.DB.Error_Message;
                    }
                }
            }
            // Returns the result of the last statement executed, which may be the ESTVERICER
            // insert or update rather than the FCTICKETS write.
            return lbRetorno;
        }

        private void ObtenerDatosFctickets()
        {
            // Reads by _Numero rather than _NumeroUpdate(). With no matching row, _Guid_id,
            // _TotalDocumento and _HusoHora keep their current values.
            DataTable ltbDatosFctickets = new DataTable();
            brinoria.db.DB.SQLExec("SELECT GUID_ID, TOTALDOC, HUSOHORA FROM " + brinoria.db.DB.SQLDatabase(_cDataBase, _cTabla) + Environment.NewLine +
                                            " WHERE empresa = " + brinoria.db.DB.SQLString(_Empresa, 0, ' ', false) + " AND ejercicio = " + brinoria.db.DB.SQLString(_Ejercicio, 0, ' ', false) +
                                            " AND numero = " + brinoria.db.DB.SQLString(_Numero, 0, ' ', false) + " AND letra = " + brinoria.db.DB.SQLString(_Letra, 0, ' ', false), ref ltbDatosFctickets);
            if (ltbDatosFctickets != null && ltbDatosFctickets.Rows.Count > 0)
            {
                _Guid_id = Convert.ToString(ltbDatosFctickets.Rows[0]["GUID_ID"]);
                _TotalDocumento = Convert.ToDecimal(ltbDatosFctickets.Rows[0]["TOTALDOC"]);
                _HusoHora = Convert.ToString(ltbDatosFctickets.Rows[0]["HUSOHORA"]);
            }
            brinoria.functions.FUNCTIONS._DisposeDatatable(ltbDatosFctickets);
        }

        private void ObtenerDatosC_albven()
        {
            // The C_ALBVEN lookup uses empresa, numero and letra only; ejercicio is not part of
            // its filter.
            DataTable ltbDatosFctickets = new DataTable();
            brinoria.db.DB.SQLExec(" SELECT CLIENTE, DIVISA, TOTALDIV FROM " + brinoria.db.DB.SQLDatabase("GESTION", "C_ALBVEN") + Environment.NewLine +
                                            " WHERE EMPRESA = " + brinoria.db.DB.SQLString(_Empresa, 0, ' ', false) + Environment.NewLine +
                                            " AND NUMERO = " + brinoria.db.DB.SQLString(_Numero, 0, ' ', false) + Environment.NewLine +
                                            " AND LETRA = " + brinoria.db.DB.SQLString(_Letra, 0, ' ', false), ref ltbDatosFctickets);
            // If no row matches, client and currency fields keep their current values.
            if (ltbDatosFctickets != null && ltbDatosFctickets.Rows.Count > 0)
            {
                _Cliente = Convert.ToString(ltbDatosFctickets.Rows[0]["CLIENTE"]);
                _Divisa = Convert.ToString(ltbDatosFctickets.Rows[0]["DIVISA"]);
                _TotalDivisa = Convert.ToDecimal(ltbDatosFctickets.Rows[0]["TOTALDIV"]);
            }
            brinoria.functions.FUNCTIONS._DisposeDatatable(ltbDatosFctickets);
        }

        public void _Clonar(DatosTicket toDatosTicket)
        {
            // Key fields (user, company, year, number, letter) are copied only when the source has
            // a number; all the other values below are always copied.
            if (!string.IsNullOrWhiteSpace(toDatosTicket._Numero))
            {
                _Usuario = toDatosTicket._Usuario;
                _Empresa = toDatosTicket._Empresa;
                _Ejercicio = toDatosTicket._Ejercicio;
                _Numero = toDatosTicket._Numero;
                _Letra = toDatosTicket._Letra;
            }
            _IVA = toDatosTicket._IVA;
            _TBFraMod = toDatosTicket._TBFraMod;

            _TotalDocumento = toDatosTicket._TotalDocumento;
            _Divisa = toDatosTicket._Divisa;
            _TotalDivisa = toDatosTicket._TotalDivisa;
            _Base = toDatosTicket._Base;
            _Cliente = toDatosTicket._Cliente;
            _Fecha_fac = toDatosTicket._Fecha_fac;

            // The children are reached through the lazy properties, so both this object and the
            // source get child instances if they lacked them.
            _DatosRectificativa._Clonar(toDatosTicket._DatosRectificativa);
            _DatosExenta._Clonar(toDatosTicket._DatosExenta);
            _DatosNoSujeta._Clonar(toDatosTicket._DatosNoSujeta);
        }

        /// <summary>
        /// Deletes the FCTICKETS row and, with VeriFactu active, the matching ESTVERICER rows. The
        /// multiple-origin data is deleted and the state cleared only after both deletes succeed.
        /// </summary>
        public override bool _Delete()
        {
            bool lbResultado = false;

            lbResultado = brinoria.db.DB.SQLExec("DELETE FROM " + brinoria.db.DB.SQLDatabase(_cDataBase, _cTabla) +  " " + Environment.NewLine +
                        "WHERE empresa = " + brinoria.db.DB.SQLString(_Empresa, 0, ' ', false) + " AND ejercicio = " + brinoria.db.DB.SQLString(_Ejercicio, 0, ' ', false) + 
                        " AND numero = " + brinoria.db.DB.SQLString(_Numero, 0, ' ', false) + " AND letra = " + brinoria.db.DB.SQLString(_Letra, 0, ' ', false));

            if (lbResultado)
            {
                if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
                {
                    // At this point the FCTICKETS row is already deleted, so a failure here
                    // returns false with that row gone and the state not cleared.
                    lbResultado = brinoria.db.DB.SQLExec("DELETE FROM " + brinoria.db.DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + Environment.NewLine +
                            " WHERE empresa = " + brinoria.db.DB.SQLString(_Empresa, 0, ' ', false) + Environment.NewLine +
                            " AND ejercicio = " + brinoria.db.DB.SQLString(_Ejercicio, 0, ' ', false) + Environment.NewLine +
                            " AND numero = " + brinoria.db.DB.SQLString(_Numero, 0, ' ', false) + Environment.NewLine +
                            " AND letra = " + brinoria.db.DB.SQLString(_Letra, 0, ' ', false));
                }
                if (lbResultado)
                {
                    if (_DatosRectificativa?._VariasFacturasOrigen != null)
                    {
                        _DatosRectificativa._VariasFacturasOrigen._Delete();
                    }
                    // The state is cleared last, because the delete statements above read the keys
                    // from it.
                    _DescargarDatos();
                }
                else
                {
                    _MensajeError = brinoria.db.DB.Error_Message;
                }
            }
            else
            {
                _MensajeError = brinoria.db.DB.Error_Message;
            }
            return lbResultado;
        }

        /// <summary>
        /// Ignores both parameters and deletes the row named by the keys already held in this
        /// object.
        /// </summary>
        public override bool _Delete(string tcEmpresa, string tcNumero)
        {
            return _Delete();
        }
        #endregion
    }
}
