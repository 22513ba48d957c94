/*
 * Keeps one row of the RGPD delegados table per company beside a company maintenance: _Load
 * resolves the company from the parent maintenance or the wc_empresa global, resets all properties
 * to defaults and copies in the stored row, _Save updates the row or inserts it when none matched,
 * and _Delete removes it. These three overrides touch the table only when _eBeforeAfter is After,
 * while each constructor here starts it at Before. Both accounting flags sit in ewCampo objects
 * whose old and new values drive a restart warning after saving. FormManteExtGruposemprgpd
 * attaches the editing control, loads and adds a tab; two static helpers read one flag for any
 * company.
 */
using System;
using System.Data;

using brinoria.@global;
using brinoria.db;
using ewbase = brinoria.ewbase;
using formul = brinoria.formul;
using functions = brinoria.functions;
using interficies = brinoria.interficies;

namespace gardenix.rgpd.Negocio.Mantes
{
    public class ExtensionMantenimientoEmpresa : ewbase._ExtensionMante
    {
        /// <summary>
        /// Set only by the FormMante constructor, from that form's own maintenance.
        /// </summary>
        private ewbase.ewMante mantePrincipal;
        private formul.Forms.FormMante formMante;
        
        /// <summary>
        /// Editing control bound to these properties; it stays null until _Visible is set true or
        /// the form extension assigns it, and each use in this class checks for null first.
        /// </summary>
        public Visual.UserControls.rgpdConfig _Visual;

        #region propiedades custom

        private bool _lVisible = false;
        /// <summary>
        /// Setting true builds a fresh control and binds it on every such assignment, replacing any
        /// earlier one; setting false only stores the flag and leaves _Visual as it was.
        /// </summary>
        public bool _Visible
        {
            get { return _lVisible; }
            set
            {
                _lVisible = value;
                if (_lVisible == true)
                {
                    _Visual = new Visual.UserControls.rgpdConfig(this);
                    _Visual._Binding();
                }
            }
        }

        ewbase.ewMante _oMante;
        /// <summary>
        /// The value must not be null because its _Codigo is read; _Load runs only when that code
        /// differs from _cCodigoCargado, so assigning a maintenance for company 01 right after 01
        /// was loaded skips the query. _Load itself takes the company from _Mante or wc_empresa,
        /// not from this stored value.
        /// </summary>
        public ewbase.ewMante _ewMante
        {
            get
            {
                return this._oMante;
            }
            set
            {
                _oMante = value;
                if (_oMante._Codigo != _cCodigoCargado)
                    _Load();
            }
        }

        string _privateEmpresa = string.Empty;
        public string _Empresa
        {
            get { return this._privateEmpresa; }
            set { this._privateEmpresa = value; }
        }

        string _privateGrupo = string.Empty;
        public string _Grupo
        {
            get { return this._privateGrupo; }
            set { this._privateGrupo = value; }
        }

        string _privateNombre = string.Empty;
        public string _Nombre
        {
            get { return this._privateNombre; }
            set { this._privateNombre = value; }
        }

        string _privateRazon_Social = string.Empty;
        public string _Razon_Social
        {
            get { return this._privateRazon_Social; }
            set { this._privateRazon_Social = value; }
        }

        string _privateCargo = string.Empty;
        public string _Cargo
        {
            get { return this._privateCargo; }
            set { this._privateCargo = value; }
        }

        string _privateCif = string.Empty;
        public string _Cif
        {
            get { return this._privateCif; }
            set { this._privateCif = value; }
        }

        string _privateDireccion = string.Empty;
        public string _Direccion
        {
            get { return this._privateDireccion; }
            set { this._privateDireccion = value; }
        }

        string _privateCodpost = string.Empty;
        public string _Codpost
        {
            get { return this._privateCodpost; }
            set { this._privateCodpost = value; }
        }

        string _privatePoblacion = string.Empty;
        public string _Poblacion
        {
            get { return this._privatePoblacion; }
            set { this._privatePoblacion = value; }
        }

        string _privateProvincia = string.Empty;
        public string _Provincia
        {
            get { return this._privateProvincia; }
            set { this._privateProvincia = value; }
        }

        /// <summary>
        /// Country code default, restored to the same value by InicializarValores on every reset.
        /// </summary>
        string _privatePais = "034";
        public string _Pais
        {
            get { return this._privatePais; }
            set { this._privatePais = value; }
        }

        string _privateTelefono = string.Empty;
        public string _Telefono
        {
            get { return this._privateTelefono; }
            set { this._privateTelefono = value; }
        }

        string _privateMovil = string.Empty;
        public string _Movil
        {
            get { return this._privateMovil; }
            set { this._privateMovil = value; }
        }

        string _privateEmail = string.Empty;
        public string _Email
        {
            get { return this._privateEmail; }
            set { this._privateEmail = value; }
        }

        string _privateWeb = string.Empty;
        public string _Web
        {
            get { return this._privateWeb; }
            set { this._privateWeb = value; }
        }

        string _privateObserva = string.Empty;
        public string _Observa
        {
            get { return this._privateObserva; }
            set { this._privateObserva = value; }
        }

        /// <summary>
        /// Holds the clients flag as an old and a new value; validarReinioAplicacionNecesario asks
        /// it for _Changed after a save, and _Load calls _Update on it once the stored row is in.
        /// </summary>
        ewbase.ewCampo _oClientesPorContabilidad = null;
        /// <summary>
        /// Getter: if nothing has been assigned yet, the field is created with the computed default
        /// as both old and new value. Setter: the first assignment creates it with old and new
        /// equal to the value; later ones change only _NewVal, so _OldVal keeps what it had until
        /// the next _Update.
        /// </summary>
        public bool _GestionarClientesPorContabilidad
        {
            get
            {
                if (_oClientesPorContabilidad == null)
                {
                    _oClientesPorContabilidad = new ewbase.ewCampo();
                    _oClientesPorContabilidad._OldVal = _oClientesPorContabilidad._NewVal = getDefaultValueParaGestionDeEntidadesPorContabilidad();
                    _oClientesPorContabilidad._Update();
                }

                return Convert.ToBoolean(_oClientesPorContabilidad._NewVal);
            }
            set
            {
                if (_oClientesPorContabilidad == null)
                {
                    _oClientesPorContabilidad = new ewbase.ewCampo();
                    _oClientesPorContabilidad._OldVal = _oClientesPorContabilidad._NewVal = value;
                    _oClientesPorContabilidad._Update();
                    return;
                }
                _oClientesPorContabilidad._NewVal = value;
            }
        }

        /// <summary>
        /// Same lazy old/new scheme as the clients flag, for the suppliers flag stored in gesconpr.
        /// </summary>
        ewbase.ewCampo _oProveedoresPorContabilidad = null;
        public bool _GestionarProveedoresPorContabilidad
        {
            get
            {
                if (_oProveedoresPorContabilidad == null)
                {
                    _oProveedoresPorContabilidad = new ewbase.ewCampo();
                    _oProveedoresPorContabilidad._OldVal = _oProveedoresPorContabilidad._NewVal = getDefaultValueParaGestionDeEntidadesPorContabilidad();
                    _oProveedoresPorContabilidad._Update();
                }

                return Convert.ToBoolean(_oProveedoresPorContabilidad._NewVal);
            }
            set
            {
                if (_oProveedoresPorContabilidad == null)
                {
                    _oProveedoresPorContabilidad = new ewbase.ewCampo();
                    _oProveedoresPorContabilidad._OldVal = _oProveedoresPorContabilidad._NewVal = value;
                    _oProveedoresPorContabilidad._Update();
                    return;
                }
                _oProveedoresPorContabilidad._NewVal = value;
            }
        }

        /// <summary>
        /// The four template codes map to columns placceso, plporta, plsupre and pldatos;
        /// InicializarValores gives them RGPD02, RGPD03, RGPD04 and RGPD01 as defaults that remain
        /// when no row is found.
        /// </summary>
        string _cPlantillaAcceso = string.Empty;
        public string _PlantillaAcceso 
        {
            get { return this._cPlantillaAcceso; }
            set { this._cPlantillaAcceso = value; }
        }

        string _cPlantillaPortabilidad = string.Empty;
        public string _PlantillaPortabilidad
        {
            get { return this._cPlantillaPortabilidad; }
            set { this._cPlantillaPortabilidad = value; }
        }

        string _cPlantillaSupresion = string.Empty;
        public string _PlantillaSupresion
        {
            get { return this._cPlantillaSupresion; }
            set { this._cPlantillaSupresion = value; }
        }

        string _cPlantillaRecogidaDatos = string.Empty;
        public string _PlantillaRecogidaDatos
        {
            get { return this._cPlantillaRecogidaDatos; }
            set { this._cPlantillaRecogidaDatos = value; }
        }

        #endregion

        #region metodos custom propios

        /// <summary>
        /// Company code of the latest _Load, kept even when no row was found; the _ewMante setter
        /// compares against it to avoid repeat queries.
        /// </summary>
        string _cCodigoCargado = "";

        /// <summary>
        /// Points the base at table delegados in the RGPD database with key column Empresa, and
        /// starts in Before mode.
        /// </summary>
        public ExtensionMantenimientoEmpresa()
        {//constructor
            _Tabla = "delegados";
            _DataBase = "RGPD";
            _Clave = "Empresa";
            _eBeforeAfter = brinoria.interficies.TipoExecute.Before;
        }

        /// <summary>
        /// Stores the form and its maintenance in private fields but does not assign _Mante itself;
        /// while _Mante is null, _Load uses the wc_empresa global.
        /// </summary>
        public ExtensionMantenimientoEmpresa(brinoria.formul.Forms.FormMante toForm) : this()
        {
            formMante = toForm;
            mantePrincipal = toForm._ewMante;
            _eBeforeAfter = brinoria.interficies.TipoExecute.Before;
        }
        /// <summary>
        /// With _Mante set, _Load and the _Save guard use the parent maintenance's _Codigo as the
        /// company.
        /// </summary>
        public ExtensionMantenimientoEmpresa(brinoria.interficies.IMante _mantePrincipal) : this()
        {
            _Mante = _mantePrincipal;
            _eBeforeAfter = brinoria.interficies.TipoExecute.Before;
        }

        /// <summary>
        /// Returns the query's success, not whether a row exists: a company with no stored row
        /// still returns true with defaults in place and rowexist false.
        /// </summary>
        public override bool _Load()
        {
            bool lreturn = false;

            // Resetting first means a company without a row shows defaults instead of values left
            // over from the previously loaded company; it also creates both flag fields, which the
            // _Update calls below rely on.
            InicializarValores();

            if (this._Mante != null)
            {
                this._privateEmpresa = this._Mante._Codigo;
            }
            else
            {
                this._privateEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            }

            _cCodigoCargado = this._privateEmpresa;

            string cSql = "Select Empresa, Grupo, Nombre, Razon_Social, Cargo, Cif, Direccion, Codpost, Poblacion, Provincia, Pais, Telefono, Movil, Email, Web, Observa, placceso, plporta, plsupre, pldatos, gesconcl, gesconpr From " + DB.SQLDatabase(_DataBase, _Tabla) +
                " WHERE EMPRESA = " + DB.SQLString(this._privateEmpresa);
            if (!string.IsNullOrWhiteSpace(cSql))
            {
                DataTable loTable = new DataTable();
                lreturn = DB.SQLExec(cSql, ref loTable);

                if (lreturn && (loTable.Rows.Count > 0))
                {
                    // Every text column has trailing spaces removed before it reaches the
                    // properties and the control.
                    _Empresa = Convert.ToString(loTable.Rows[0]["Empresa"]).TrimEnd();
                    _Grupo = Convert.ToString(loTable.Rows[0]["Grupo"]).TrimEnd();
                    _Nombre = Convert.ToString(loTable.Rows[0]["Nombre"]).TrimEnd();
                    _Razon_Social = Convert.ToString(loTable.Rows[0]["Razon_Social"]).TrimEnd();
                    _Cargo = Convert.ToString(loTable.Rows[0]["Cargo"]).TrimEnd();
                    _Cif = Convert.ToString(loTable.Rows[0]["Cif"]).TrimEnd();
                    _Direccion = Convert.ToString(loTable.Rows[0]["Direccion"]).TrimEnd();
                    _Codpost = Convert.ToString(loTable.Rows[0]["Codpost"]).TrimEnd();
                    _Poblacion = Convert.ToString(loTable.Rows[0]["Poblacion"]).TrimEnd();
                    _Provincia = Convert.ToString(loTable.Rows[0]["Provincia"]).TrimEnd();
                    _Pais = Convert.ToString(loTable.Rows[0]["Pais"]).TrimEnd();
                    _Telefono = Convert.ToString(loTable.Rows[0]["Telefono"]).TrimEnd();
                    _Movil = Convert.ToString(loTable.Rows[0]["Movil"]).TrimEnd();
                    _Email = Convert.ToString(loTable.Rows[0]["Email"]).TrimEnd();
                    _Web = Convert.ToString(loTable.Rows[0]["Web"]).TrimEnd();
                    _Observa = Convert.ToString(loTable.Rows[0]["Observa"]).TrimEnd();
                    _PlantillaAcceso = Convert.ToString(loTable.Rows[0]["placceso"]).TrimEnd();
                    _PlantillaPortabilidad = Convert.ToString(loTable.Rows[0]["plporta"]).TrimEnd();
                    _PlantillaSupresion = Convert.ToString(loTable.Rows[0]["plsupre"]).TrimEnd();
                    _PlantillaRecogidaDatos = Convert.ToString(loTable.Rows[0]["pldatos"]).TrimEnd();
                    // The flag fields already exist from InicializarValores, so these assignments
                    // change only _NewVal; for example default true and stored false leave old
                    // true and new false until the _Update calls below.
                    _GestionarClientesPorContabilidad = Convert.ToBoolean(loTable.Rows[0]["gesconcl"]);
                    _GestionarProveedoresPorContabilidad = Convert.ToBoolean(loTable.Rows[0]["gesconpr"]);
                    rowexist = true;
                }
                else
                {
                    rowexist = false;
                }
            }

            // _Update is called on both fields whether or not a row was found; the restart check
            // after saving reads these same fields.
            _oClientesPorContabilidad._Update();
            _oProveedoresPorContabilidad._Update();

            // Refreshes the control, if one is attached, with the values just loaded.
            if (_Visual != null)
                _Visual._Binding();

            return lreturn;
        }

        /// <summary>
        /// Base creation runs first; only in After mode are the properties reset and the flags set
        /// to the computed default, then the control refreshed and unlocked for editing.
        /// </summary>
        public override bool _New(string tcCodigo = "")
        {
            bool lreturn = base._New(tcCodigo);

            if (lreturn && _eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                InicializarValores();

                _GestionarClientesPorContabilidad = getDefaultValueParaGestionDeEntidadesPorContabilidad();
                _GestionarProveedoresPorContabilidad = getDefaultValueParaGestionDeEntidadesPorContabilidad();

                // Skips the control when it has been or is being disposed, for instance after its
                // form was closed.
                if (_Visual != null && !_Visual.IsDisposed && !_Visual.Disposing)
                {
                    _Visual._Binding();
                    _Visual._BloquearControles(false);
                }
            }
            return lreturn;
        }

        /// <summary>
        /// Base save runs first; in After mode the row is written with an update-then-insert
        /// pattern, and the restart warning follows.
        /// </summary>
        public override bool _Save()
        {
            bool lreturn = base._Save();
            if(lreturn && _eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                //protección para que si la clave del mantenimiento padre es diferente a la mia(que es la que tiene asociado el registro) recargue antes de guardar
                //evita que si se borra un registro y se mantiene la ventana abierta y se pulsa guardar guarde el registro nuevo
                if (_Mante != null && !string.IsNullOrWhiteSpace(_Mante._Codigo) && 
                    (string.IsNullOrWhiteSpace(_Empresa) || String.Compare(_Empresa.TrimEnd(), _Mante._Codigo.TrimEnd()) != 0))
                {
                    // Reloading replaces all properties with the parent company's stored row or
                    // defaults, so values held for company 01 are dropped when the parent now
                    // shows 02.
                    _Load();
                }

                // Every column, Empresa included, is rewritten; which row is hit depends on
                // GetWhereClause from the base class.
                string cSql = "Update " + DB.SQLDatabase(_DataBase, _Tabla) + " Set Empresa = " + DB.SQLString(_Empresa) + ", Grupo = " + DB.SQLString(_Grupo) + ", Nombre = " + DB.SQLString(_Nombre) +
                    ", Razon_Social = " + DB.SQLString(_Razon_Social) + ", Cargo = " + DB.SQLString(_Cargo) + ", Cif = " + DB.SQLString(_Cif) + ", Direccion = " + DB.SQLString(_Direccion) + ", Codpost = " + DB.SQLString(_Codpost) +
                    ", Poblacion = " + DB.SQLString(_Poblacion) + ", Provincia = " + DB.SQLString(_Provincia) + ", Pais = " + DB.SQLString(_Pais) + ", Telefono = " + DB.SQLString(_Telefono) + 
                    ", Movil = " + DB.SQLString(_Movil) + ", Email = " + DB.SQLString(_Email) + ", Web = " + DB.SQLString(_Web) + ", Observa = " + DB.SQLString(_Observa) +
                    ",  placceso = " + DB.SQLString(_PlantillaAcceso) + ", plporta = " + DB.SQLString(_PlantillaPortabilidad) + ", plsupre = " + DB.SQLString(_PlantillaSupresion) + ", pldatos = " + DB.SQLString(_PlantillaRecogidaDatos) +
                    ", gesconcl = " + DB.SQLString(_GestionarClientesPorContabilidad) + ", gesconpr = " + DB.SQLString(_GestionarProveedoresPorContabilidad) + 
                    " " +
                    GetWhereClause();

                int lnlRowCount;
                lreturn = DB.SQLExec(cSql, out lnlRowCount);

                // No row matched, so the same values are inserted as a new row; lreturn then
                // reflects the insert instead of the update.
                if (lnlRowCount == 0)
                {
                    lreturn = DB.SQLExec("Insert Into " + DB.SQLDatabase(_DataBase, _Tabla) + " (Empresa, Grupo, Nombre, Razon_Social, Cargo, Cif, Direccion, Codpost, Poblacion, Provincia, Pais, Telefono, Movil, Email, Web, Observa, placceso, plporta, plsupre, pldatos, gesconcl, gesconpr) " +
                        " Values (" + DB.SQLString(_Empresa) + ", " + DB.SQLString(_Grupo) + ", " + DB.SQLString(_Nombre) + ", " + DB.SQLString(_Razon_Social) + ", " + DB.SQLString(_Cargo) + ", " + DB.SQLString(_Cif) + ", " + DB.SQLString(_Direccion) + ", " + DB.SQLString(_Codpost) +
                        ", " + DB.SQLString(_Poblacion) + ", " + DB.SQLString(_Provincia) + ", " + DB.SQLString(_Pais) + ", " + DB.SQLString(_Telefono) + ", " + DB.SQLString(_Movil) + ", " + DB.SQLString(_Email) + ", " + DB.SQLString(_Web) + ", " + DB.SQLString(_Observa) + 
                        ", " + DB.SQLString(_PlantillaAcceso) + ", " + DB.SQLString(_PlantillaPortabilidad) + ", " + DB.SQLString(_PlantillaSupresion) + ", " + DB.SQLString(_PlantillaRecogidaDatos) + ", " + DB.SQLString(_GestionarClientesPorContabilidad) + ", " + DB.SQLString(_GestionarProveedoresPorContabilidad) + ")"
                        );
                }

                // Called after both paths, whatever lreturn holds.
                validarReinioAplicacionNecesario();
            }

            return lreturn;
        }

        /// <summary>
        /// Resets every property to its default; the two flags go through their setters, so
        /// existing flag fields keep _OldVal and only _NewVal takes the default.
        /// </summary>
        void InicializarValores()
        {
            _Empresa = string.Empty;
            _Grupo = string.Empty;
            _Nombre = string.Empty;
            _Razon_Social = string.Empty;
            _Cargo = string.Empty;
            _Cif = string.Empty;
            _Direccion = string.Empty;
            _Codpost = string.Empty;
            _Poblacion = string.Empty;
            _Provincia = string.Empty;
            _Pais = "034";
            _Telefono = string.Empty;
            _Movil = string.Empty;
            _Email = string.Empty;
            _Web = string.Empty;
            _Observa = string.Empty;
            _GestionarClientesPorContabilidad = getDefaultValueParaGestionDeEntidadesPorContabilidad();
            _GestionarProveedoresPorContabilidad = getDefaultValueParaGestionDeEntidadesPorContabilidad();

            _PlantillaRecogidaDatos = "RGPD01";
            _PlantillaAcceso = "RGPD02";
            _PlantillaPortabilidad = "RGPD03";
            _PlantillaSupresion = "RGPD04";
        }

        /// <summary>
        /// Returns true when no company is set or when _Mante is an ewMante still in state
        /// sinInicializar; false otherwise.
        /// </summary>
        bool deboIgnorarEsteSave()
        {
            if (string.IsNullOrWhiteSpace(_Empresa))
                return true;

            if (this._Mante is ewbase.ewMante &&
                _Mante is ewbase.ewMante &&
                ((ewbase.ewMante)_Mante)._Estado == ewbase.ewMante._EstadosMantenimiento.sinInicializar)
                return true;

            return false;
        }

        /// <summary>
        /// True when _Solucion is 1; otherwise true only when wn_AsesorContable converts to a
        /// number above 0. For example _Solucion 2 with wn_AsesorContable 0 gives false, and
        /// _Solucion 1 gives true whatever the variable holds.
        /// </summary>
        bool getDefaultValueParaGestionDeEntidadesPorContabilidad()
        {
            var lnConExportExterno = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            var lnGestionContable = EW_GLOBAL._Solucion == 1 ? 1 : lnConExportExterno;
            return lnGestionContable > 0;
        }

        /// <summary>
        /// Shows the notice that the change applies at the next program start when either flag
        /// reports _Changed.
        /// </summary>
        void validarReinioAplicacionNecesario()
        {
            if (_oClientesPorContabilidad._Changed() || _oProveedoresPorContabilidad._Changed())
                functions.FUNCTIONS._MessageBox("Este cambio de configuración será efectivo la próxima vez que inicies el programa. ", "RGPD/LOPDGDD", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        } 

        /// <summary>
        /// Base delete runs first; in After mode the delegados row selected by GetWhereClause is
        /// removed and lreturn takes that result.
        /// </summary>
        public override bool _Delete()
        {
            bool lreturn = base._Delete();
            if (lreturn && _eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                string cSql = "";
                string cWhere = GetWhereClause();
                cSql = "Delete From " + DB.SQLDatabase(_DataBase, _Tabla) + " " + cWhere;

                if (!string.IsNullOrWhiteSpace(cSql))
                {
                    lreturn = DB.SQLExec(cSql);
                }
            }
            return lreturn;
        }

        /// <summary>
        /// Forwards read-only state to the control when one is attached; otherwise does nothing.
        /// </summary>
        public override void _Bloquear_Controles(bool tlReadOnly)
        {
            if(_Visual != null)
                _Visual._BloquearControles(tlReadOnly);
        }

        /// <summary>
        /// Reads GESCONCL for a company without loading an instance; a blank argument means the
        /// wc_empresa global. If the query fails or finds no row, it falls back to the same rule as
        /// getDefaultValueParaGestionDeEntidadesPorContabilidad, written out inline, so a change to
        /// that rule must be repeated here and in the suppliers helper.
        /// </summary>
        public static bool _UsarContabilidadParaGestionarClientes(string tcEmpresa = "")
        {
            if (string.IsNullOrWhiteSpace(tcEmpresa)) 
                tcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            bool lraux = false;
            DataTable loDatatable = new DataTable();
            string sqlComm = $"SELECT GESCONCL FROM {DB.SQLDatabase("RGPD", "DELEGADOS")} WHERE EMPRESA = {DB.SQLString(tcEmpresa)} ";
            if (DB.SQLExec(sqlComm, ref loDatatable) && loDatatable.Rows.Count > 0)
            {
                lraux = Convert.ToBoolean(loDatatable.Rows[0]["GESCONCL"]);
            }
            else 
            {
                var lnConExportExterno = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                var lnGestionContable = EW_GLOBAL._Solucion == 1 ? 1 : lnConExportExterno;
                lraux = lnGestionContable > 0;
            }

            return lraux;
        }

        /// <summary>
        /// Same lookup and fallback as the clients helper, reading GESCONPR.
        /// </summary>
        public static bool _UsarContabilidadParaGestionarProveedores(string tcEmpresa = "")
        {
            if (string.IsNullOrWhiteSpace(tcEmpresa)) 
                tcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            
            bool lraux = false;
            DataTable loDatatable = new DataTable();
            string sqlComm = $"SELECT GESCONPR FROM {DB.SQLDatabase("RGPD", "DELEGADOS")} WHERE EMPRESA = {DB.SQLString(tcEmpresa)} ";
            if (DB.SQLExec(sqlComm, ref loDatatable) && loDatatable.Rows.Count > 0)
            {
                lraux = Convert.ToBoolean(loDatatable.Rows[0]["GESCONPR"]);
            }
            else
            {
                var lnConExportExterno = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                var lnGestionContable = EW_GLOBAL._Solucion == 1 ? 1 : lnConExportExterno;
                lraux = lnGestionContable > 0;
            }

            return lraux;
        }

        #endregion
    }

    /// <summary>
    /// Form-side hook that gives the company maintenance form an RGPD tab bound to the extension.
    /// </summary>
    public class FormManteExtGruposemprgpd : ewbase._ExtensionFormMante
    {
        ExtensionMantenimientoEmpresa extensionMante;

        public FormManteExtGruposemprgpd(formul.Forms.FormMante _formMante, interficies.IModulo toAddon) : base(_formMante, toAddon)
        {
            // The explicit cast throws if the base holds another extension type; a null extension
            // leaves the form without the tab.
            extensionMante = (ExtensionMantenimientoEmpresa)_ExtensionMante;
            if (extensionMante == null)
                return;

            var ctrConfig = new gardenix.rgpd.Visual.UserControls.rgpdConfig(extensionMante);
            extensionMante._Visual = ctrConfig;
            // _Visual is assigned before _Load so the load finishes by binding this control with
            // the stored values.
            extensionMante._Load();

            _AgregarTabAddon(ctrConfig);
        }
    }
}
