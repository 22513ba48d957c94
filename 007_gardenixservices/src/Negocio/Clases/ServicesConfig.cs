/*
 * Holds the per-company settings of the services module as one row of the EMPRESA table in the
 * SERVICES database, and exposes that row's columns as typed properties. _Load works out the
 * company code and syncs the counter rows with the letters table. It then reads the company's row,
 * inserting a default row first when none exists, and caches it in _oRow. Property getters and
 * setters go through _GetValue and _SetValue on that cached row, and _Save writes the values back
 * with one UPDATE after the base save. _Delete removes the row and the company's report templates,
 * and _Init builds the columns of the counters grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static CallaBex.S50.NuevoEjercicio.GrupoEmpConfig;

namespace gardenix.services.Negocio.Clases
{
    public class ServicesConfig : brinoria.ewbase.ConfigModulo
    {
        /// <summary>
        /// Servicio is 1, the value that _PrecioAlb falls back to and that _Load inserts into
        /// PRECIOALB for a new company.
        /// </summary>
        public enum PreciosAlb
        {
            [Description("Servicio")]
            Servicio = 1,
            [Description("Presupuesto")]
            Presupuesto = 2,
        }


        /// <summary>
        /// Company code, resolved again in _Load, _Save and _Delete from _Mante._Codigo or the
        /// global "wc_empresa". It is reset to "" after a successful delete.
        /// </summary>
        private string _cEmpresa;
        /// <summary>
        /// Cached settings row; it stays null until _Load finds a row, and while it is null every
        /// getter returns its default and every setter does nothing.
        /// </summary>
        private DataRow _oRow;

        private ReportTemplatesServicios _oReportTemplates;
        /// <summary>
        /// Created lazily with whatever _cEmpresa holds at first access; _Load clears the field so
        /// the next access builds templates for the newly loaded company.
        /// </summary>
        public ReportTemplatesServicios _ReportTemplates
        {
            get
            {
                if (_oReportTemplates == null)
                {
                    _oReportTemplates = new ReportTemplatesServicios(_cEmpresa, true);
                }

                return _oReportTemplates;
            }
        }


        public int _PrecioAlb
        {
            get { return this._GetValue<int>("PRECIOALB", 1); }
            set { _SetValue("PRECIOALB", value); }
        }

        /// <summary>
        /// Obtiene o establece el Tipo Fiscal.
        /// </summary>
        public string _TipoIva
        {
            get { return this._GetValue<string>("TIPO_IVA", ""); }
            set { _SetValue("TIPO_IVA", value); }
        }

        public string _EstadoDefecto
        {
            get { return this._GetValue<string>("EDEFECTO", ""); }
            set { _SetValue("EDEFECTO", value); }
        }


        public string _EstadoCierre
        {
            get { return this._GetValue<string>("ECIERRE", ""); }
            set { _SetValue("ECIERRE", value); }
        }

        /// <summary>
        /// Raw stored flag; this is what _Save writes, never the supervisor override below.
        /// </summary>
        public bool _PermitirAnularServiciosTabla
        {
            get { return this._GetValue<bool>("ANULAR", false); }
            set { _SetValue("ANULAR", value); }
        }

        public bool _PermitirAnularServicios
        {
            // The user name must equal "SUPERVISOR" exactly, since the comparison is ordinal and
            // case-sensitive; any other user gets the stored ANULAR flag.
            get { return Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")) == "SUPERVISOR" ? true : this._PermitirAnularServiciosTabla; }
        }


        public bool _PermitirModificarCosteMaterialTabla
        {
            get { return this._GetValue<bool>("COSTE_MAT", false); }
            set { _SetValue("COSTE_MAT", value); }
        }

        /// <summary>
        /// Same supervisor override as _PermitirAnularServicios, applied to COSTE_MAT.
        /// </summary>
        public bool _PermitirModificarCosteMaterial
        {
            get { return Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")) == "SUPERVISOR" ? true : this._PermitirModificarCosteMaterialTabla; }
        }



        public bool _PermitirModificarCosteTecnicoTabla
        {
            get { return this._GetValue<bool>("COSTE_TEC", false); }
            set { _SetValue("COSTE_TEC", value); }
        }

        /// <summary>
        /// Same supervisor override, applied to COSTE_TEC.
        /// </summary>
        public bool _PermitirModificarCosteTecnico
        {
            get { return Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")) == "SUPERVISOR" ? true : this._PermitirModificarCosteTecnicoTabla; }
        }



        /// <summary>
        /// Set only by _Init when a DataGridView named "ewgridContadores" is found; otherwise it
        /// stays null.
        /// </summary>
        private System.Windows.Forms.DataGridView ewgridContadores;

        /// <summary>
        /// Rebuilt on every PrepararContadoresServicios call from comunes.letras; it decides which
        /// counter rows are added or deleted.
        /// </summary>
        private DataTable LetrasDataTable;

        public string _LetraDefecto
        {
            get { return this._GetValue<string>("LETRA", ""); }
            set { _SetValue("LETRA", value); }
        }

        public string _TipoRegularizacion
        {
            get { return this._GetValue<string>("TIPOREG", ""); }
            set { _SetValue("TIPOREG", value); }
        }


        public bool _ColumnaPrecioMaterialTabla
        {
            get { return this._GetValue<bool>("COLPREMAT", false); }
            set { _SetValue("COLPREMAT", value); }
        }


        public bool _VerMensajeCliente
        {
            get { return this._GetValue<bool>("MESSERV", false); }
            set { _SetValue("MESSERV", value); }
        }


        public bool _VerDocumentoDefecto
        {
            get { return this._GetValue<bool>("DOCDEFEC", false); }
            set { _SetValue("DOCDEFEC", value); }
        }


        /// <summary>
        /// Supervisor override over COLPREMAT, like the permission properties.
        /// </summary>
        public bool _ColumnaPrecioMaterial
        {
            get { return Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")) == "SUPERVISOR" ? true : this._ColumnaPrecioMaterialTabla; }
        }



        public string _TextoEmailCliente
        {
            get
            {
                var var = this._GetValue<string>("TXTEMACLI", "");

                return var;
            }
            set { _SetValue("TXTEMACLI", value); }
        }


        public string _TextoEmailTecnico
        {
            get
            {
                var var = this._GetValue<string>("TXTEMATEC", "");

                return var;
            }
            set { _SetValue("TXTEMATEC", value); }
        }
        


        public string _TextoEmailTecnicoDestino
        {
            get
            {
                var var = this._GetValue<string>("TXTEMATECD", "");

                return var;
            }
            set { _SetValue("TXTEMATECD", value); }
        }


        public string _TextoAdicionalServicio
        {
            get
            {
                return this._GetValue<string>("TXTADISERV", "");
            }
            set { _SetValue("TXTADISERV", value); }
        }




        public bool _NoIncluirInformacionCostesNoFacturables
        {
            get { return this._GetValue<bool>("NOINCNOFAC", false); }
            set { _SetValue("NOINCNOFAC", value); }
        }





        private DataRow _Row
        {
            get
            {
                return this._oRow;
            }
        }

        /// <summary>
        /// Returns toDefault when no row is loaded, the column does not exist, or the value is
        /// DBNull; for example, _TipoIva returns "" before _Load. Otherwise the value is unboxed
        /// with (T), so the column's stored type must be exactly T or the cast throws.
        /// </summary>
        private T _GetValue<T>(string tcCampo, T toDefault)
        {
            if (_Row != null && _Row.Table.Columns.Contains(tcCampo))
            {
                if (!_Row.IsNull(tcCampo))
                {
                    return (T)_Row[tcCampo];
                }
                else
                {
                    return toDefault;
                }
            }

            return toDefault;
        }
        /// <summary>
        /// Silently ignores the value when no row is loaded or the column is missing. Changes live
        /// only in the cached row until _Save's UPDATE sends them to the database.
        /// </summary>
        private void _SetValue(string tcCampo, object toValue)
        {
            if (_Row != null && _Row.Table.Columns.Contains(tcCampo))
            {
                _Row[tcCampo] = toValue;
            }
        }

        /// <summary>
        /// Always returns true; when the grid control cannot be found anywhere under
        /// usercontrolTabManteBase, no columns are configured.
        /// </summary>
        public override bool _Init()
        {
            var var = true;

            if (true)
            {
                var var_ewgridContadores = brinoria.objetos.ExtensionesControles.__FindControlRecursive(usercontrolTabManteBase, "ewgridContadores");

                if (var_ewgridContadores != null && var_ewgridContadores is DataGridView)
                {
                    ewgridContadores = (DataGridView)var_ewgridContadores;
                    // Turning off auto-generation keeps the grid to the two columns added here,
                    // instead of one column for every field of the data source.
                    ewgridContadores.AutoGenerateColumns = false;
                    ewgridContadores.Columns.Clear();

                    var column = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();




                    column = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
                    // An empty DataPropertyName leaves this column unbound, so data binding does
                    // not fill it from the source.
                    column.DataPropertyName = "";
                    column.HeaderText = "Nombre";
                    column.Name = "Letra";
                    column.ValueType = typeof(string);
                    column.Width = 370;
                    column.ReadOnly = true;
                    ewgridContadores.Columns.Add(column);



                    // Bound to the counter's Numero field; Int64 is needed because the maximum
                    // 9999999999 exceeds the Int32 range.
                    var var_column = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
                    var_column.DataPropertyName = "Numero";
                    var_column.HeaderText = "Servicio";
                    var_column.Name = "Contador";
                    var_column.ValueType = typeof(Int64);
                    var_column.Width = 80;
                    var_column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                    var_column.DecimalPlaces = 0;
                    var_column.Maximum = 9999999999;
                    var_column.Minimum = 0;
                    var_column.Increment = 1;
                    var_column.ThousandsSeparator = false;

                    ewgridContadores.Columns.Add(var_column);
                }
            }

            return var;
        }

        public override bool _Load()
        {
            base._Load();




            // A maintenance record supplies the company being edited; without one, the session's
            // current company is used.
            _cEmpresa = _Mante == null ? Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) : _Mante._Codigo;

            // With a blank company nothing is queried, _oRow keeps its previous value, and the
            // method still returns true.
            if (!string.IsNullOrWhiteSpace(_cEmpresa))
            {
                // Counters are synced before the settings row is read, so they exist even for a
                // company that gets its default row now.
                PrepararContadoresServicios();

                var var = _GetData(_cEmpresa);
                // Dropping the cached templates makes the lazy getter rebuild them for this
                // company.
                _oReportTemplates = null;

                if (var.Rows.Count == 0)
                {
                    // Default row: ANULAR and MESSERV are false, COSTE_TEC, COSTE_MAT and
                    // COLPREMAT are true, PRECIOALB is 1, and the email texts come from the
                    // SERVICES expressions. DOCDEFEC and NOINCNOFAC are not listed, so they take
                    // whatever the table assigns.
                    brinoria.db.DB.SQLExec(string.Format
                        (
                            "INSERT INTO {0} " +
                            "( EMPRESA, TIPO_IVA, EDEFECTO, ECIERRE, ANULAR, COSTE_TEC, COSTE_MAT, LETRA, TIPOREG, COLPREMAT," +
                            " TXTEMACLI, TXTEMATEC, TXTEMATECD, TXTADISERV, MESSERV, PRECIOALB) " +
                            "VALUES ({1}, '', '', '', {2}, {3}, {3}, '', '', {3}," +
                            " {4}, {5}, {6}, '', {2}, 1)",

                            brinoria.db.DB.SQLDatabase(_DataBase, _Tabla),
                            brinoria.db.DB.SQLString(_cEmpresa),
                            brinoria.db.DB.SQLFalse(),
                            brinoria.db.DB.SQLTrue(),

                            brinoria.db.DB.SQLString( SERVICES._ExpresionNotificacionEmailCliente),
                            brinoria.db.DB.SQLString( SERVICES._ExpresionNotificacionEmailTecnico),
                            brinoria.db.DB.SQLString( SERVICES._ExpresionNotificacionEmailTecnicoDestino)
                        ));

                    // Re-queried so the cached row carries every column as stored, including those
                    // the INSERT left out.
                    var = _GetData(_cEmpresa);

                    //Sintetiza la creación de Templates
                    _ReportTemplates._CreateRelTemplate(_cEmpresa);
                }

                // If the insert did not produce a row, the count is still zero and _oRow is left
                // unchanged.
                if (var.Rows.Count > 0)
                {
                    _oRow = var.Rows[0];
                }
            }


 


            return true;
        }


        /// <summary>
        /// Keeps exactly one C_SERVICIOS counter per letter code, keyed company code plus letter
        /// code; for example, company "01" with letter "A" gives key "01A". The filter compares the
        /// first two characters of clave to the company code and Substring(2) takes the rest as the
        /// letter, so this layout relies on a two-character company code.
        /// </summary>
        private void PrepararContadoresServicios()
        {
            var var_SectionNumero = "";


            var_SectionNumero += _cEmpresa;

            // The view is created once and then reused, with only its filter and data refreshed on
            // later loads.
            if (Contadores == null)
            {
                Contadores = new brinoria.db._Vista(_DataBase, "Contador", null);
            }

            Contadores._WherePersonalizado = " Where Left(clave, 2) = " + brinoria.db.DB.SQLString(var_SectionNumero);
            Contadores._Requery();

            LetrasDataTable = new DataTable();
            brinoria.db.DB.SQLExec(string.Format("Select codigo, nombre From {0}", brinoria.db.DB.SQLDatabase("comunes", "letras")), ref LetrasDataTable);




            foreach (DataRow row in LetrasDataTable.Rows)
            {
                var var_setion_nuevo = var_SectionNumero + row["codigo"];

                // A letter without a counter gets a blank row filled with its key, owning table,
                // document name and numbering expression.
                if (Contadores._Find("clave = '" + var_setion_nuevo + "'") == false)
                {
                    Contadores._AppendBlank();
                    Contadores._Replace("TABLA", "C_SERVICIOS");
                    Contadores._Replace("CLAVE", var_setion_nuevo);
                    Contadores._Replace("DOCUMENTO", "Servicios");
                    Contadores._Replace("EXPRESION", "Empresa,Numero,Letra");
                }
            }


            // Second pass, which deletes counters whose letter code no longer exists in the
            // letters table.
            if (Contadores._Reccount > 0)
            {
                Contadores._GoTop();
                DataRow drActual;

                // The loop ends when _Skip(1) leaves the current row unchanged, meaning the last
                // row has been reached; rows already marked deleted are stepped over.
                do
                {
                    drActual = Contadores._CurrentRow;

                    if (drActual.RowState != DataRowState.Deleted)
                    {
                        // Strips the two-character company prefix, so key "01A " yields letter
                        // "A".
                        var var_setion_numero = drActual["CLAVE"].ToString().Substring(2).Trim();

                        if (LetrasDataTable.Select("codigo = '" + var_setion_numero + "'").Count() == 0)
                        {
                            Contadores._Delete();
                        }
                    }

                    Contadores._Skip(1);
                }
                while (drActual != Contadores._CurrentRow);
            }
        }

        private void ComprobarExisteContador()
        {

        }

        /// <summary>
        /// Returns every column of the company's settings rows, or an empty table when the company
        /// has none.
        /// </summary>
        private DataTable _GetData(string tcEmpresa)
        {
            DataTable  dt = new DataTable();
            brinoria.db.DB.SQLExec(string.Format("SELECT * FROM {0} WHERE EMPRESA = {1} ", brinoria.db.DB.SQLDatabase(_DataBase, _Tabla), brinoria.db.DB.SQLString(tcEmpresa)), ref dt);
            return dt;
        }

        public override bool _Delete()
        {
            var var = true;

            base._Delete();

            _cEmpresa = _Mante == null ? Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) : _Mante._Codigo;

            // Only the After phase touches the database, so the settings row is removed after the
            // base deletion has run.
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                // The assignment inside the condition is intended: the SQLExec result is both
                // tested and returned. Counter flush, template removal and state reset happen only
                // when the DELETE succeeds.
                if (var = brinoria.db.DB.SQLExec(string.Format("DELETE FROM {0} WHERE EMPRESA = {1} ", brinoria.db.DB.SQLDatabase(_DataBase, _Tabla), brinoria.db.DB.SQLString(_cEmpresa))))
                {
                    Contadores._TableUpdate();

                    _ReportTemplates._RemoveRelTemplate(_cEmpresa);
                    _oRow = null;
                    _cEmpresa = "";
                }
            }

            return var;
        }

        /// <summary>
        /// Writes only in the After phase and always returns true, whatever the UPDATE returns.
        /// </summary>
        public override bool _Save()
        {
            base._Save();

            if (_eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                _cEmpresa = _Mante == null ? Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) : _Mante._Codigo;

                // The argument order must follow the placeholder numbers: {1} is the company used
                // in the WHERE clause, and {2} to {18} are the column values. Boolean permissions
                // go through SQLTrue and SQLFalse, while the other values are passed through
                // SQLString.
                brinoria.db.DB.SQLExec(string.Format
                        (
                            "UPDATE {0} SET TIPO_IVA = {2}, EDEFECTO = {3}, ECIERRE = {4}, ANULAR = {5}, " +
                            "COSTE_TEC = {6}, COSTE_MAT = {7}, LETRA = {8}, COLPREMAT = {9}, " +
                            "TXTEMACLI = {10}, TXTEMATEC = {11}, TXTEMATECD = {12}, TXTADISERV = {13}, MESSERV = {14}, PRECIOALB = {15}, " +
                            "TIPOREG = {16}, DOCDEFEC = {17}, NOINCNOFAC = {18} " +
                            " WHERE EMPRESA = {1} ",

                            brinoria.db.DB.SQLDatabase(_DataBase, _Tabla),
                            brinoria.db.DB.SQLString(_cEmpresa),
                            brinoria.db.DB.SQLString(_TipoIva),
                            brinoria.db.DB.SQLString(_EstadoDefecto),
                            brinoria.db.DB.SQLString(_EstadoCierre),
                            _PermitirAnularServiciosTabla ? brinoria.db.DB.SQLTrue() : brinoria.db.DB.SQLFalse(),
                            _PermitirModificarCosteTecnicoTabla ? brinoria.db.DB.SQLTrue() : brinoria.db.DB.SQLFalse(),
                            _PermitirModificarCosteMaterialTabla ? brinoria.db.DB.SQLTrue() : brinoria.db.DB.SQLFalse(),
                            brinoria.db.DB.SQLString(_LetraDefecto),
                            brinoria.db.DB.SQLString(_ColumnaPrecioMaterialTabla),

                            brinoria.db.DB.SQLString(_TextoEmailCliente),
                            brinoria.db.DB.SQLString(_TextoEmailTecnico),
                            brinoria.db.DB.SQLString(_TextoEmailTecnicoDestino),
                            brinoria.db.DB.SQLString(_TextoAdicionalServicio),
                            brinoria.db.DB.SQLString(_VerMensajeCliente),
                            brinoria.db.DB.SQLString(_PrecioAlb),
                            brinoria.db.DB.SQLString(_TipoRegularizacion),
                            brinoria.db.DB.SQLString(_VerDocumentoDefecto),
                            brinoria.db.DB.SQLString(_NoIncluirInformacionCostesNoFacturables)
                        ));

                // Templates are saved after the settings row; the lazy getter creates them here if
                // they were never accessed.
                _ReportTemplates._Save();

                if (usercontrolTabManteBase != null)
                {
                    // Rebinding refreshes the tab's controls from the saved data.
                    usercontrolTabManteBase._Binding();
                }
            }

            return true;
        }


        public ServicesConfig()
            : base()
        {
            // These two names feed every query in this class: _GetData, the default INSERT, the
            // UPDATE, the DELETE and the counters view.
            _DataBase = "SERVICES"; _Tabla = "EMPRESA";
        }
    }
}
