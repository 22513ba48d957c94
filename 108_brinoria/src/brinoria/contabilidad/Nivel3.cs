/*
 * Maintains level-3 account groupings stored in the GESTION.NIVEL3 table on top of the ewMante
 * base, and exposes its columns as typed properties backed by the _lisCampos field map. When the
 * level is flagged as client or supplier, saving first checks that every account in CUENTAS under
 * this code prefix has a matching record. It offers to create any missing ones before handing over
 * to the base save. Deleting is refused while NIVEL4 codes still start with this code, and both
 * save and delete then clear two global variables so dependent lists are rebuilt. The _LoadAll
 * overloads list level-3 rows under a two-character level-2 prefix.
 */
using System;
using System.Data;
using brinoria.contabilidad.Forms;
using brinoria.ewbase;
using brinoria.listados.Clases;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.db;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase para el manejo de la Tabla NIVEL3
    /// </summary>
    public class Nivel3 : ewMante
    {
        #region "propiedades"
        /// <summary>
        /// Each property reads and writes the pending value (_NewVal) of one column in _lisCampos;
        /// when the column is not in the map, the getter returns false or an empty string and the
        /// setter does nothing.
        /// </summary>
        public bool _Variacion
        {
            get { return _lisCampos.ContainsKey("CTAVARIA") ? Convert.ToBoolean(_lisCampos["CTAVARIA"]._NewVal) : false; }
            set { if (_lisCampos.ContainsKey("CTAVARIA")) _lisCampos["CTAVARIA"]._NewVal = value; }
        }

        public bool _Cif
        {
            get { return _lisCampos.ContainsKey("CIF") ? Convert.ToBoolean(_lisCampos["CIF"]._NewVal) : false; }
            set { if (_lisCampos.ContainsKey("CIF")) _lisCampos["CIF"]._NewVal = value; }
        }

        public bool _Cliente
        {
            get { return _lisCampos.ContainsKey("CLIENTE") ? Convert.ToBoolean(_lisCampos["CLIENTE"]._NewVal) : false; }
            set { if (_lisCampos.ContainsKey("CLIENTE")) _lisCampos["CLIENTE"]._NewVal = value; }
        }

        public bool _Proveedor
        {
            get { return _lisCampos.ContainsKey("PROVEEDOR") ? Convert.ToBoolean(_lisCampos["PROVEEDOR"]._NewVal) : false; }
            set { if (_lisCampos.ContainsKey("PROVEEDOR")) _lisCampos["PROVEEDOR"]._NewVal = value; }
        }

        public bool _Amortiza
        {
            get { return _lisCampos.ContainsKey("AMORTIZA") ? Convert.ToBoolean(_lisCampos["AMORTIZA"]._NewVal) : false; }
            set { if (_lisCampos.ContainsKey("AMORTIZA")) _lisCampos["AMORTIZA"]._NewVal = value; }
        }

        public string _Descripcion
        {
            get { return _lisCampos.ContainsKey("DESCRIP") ? Convert.ToString(_lisCampos["DESCRIP"]._NewVal) : string.Empty; }
            set { if (_lisCampos.ContainsKey("DESCRIP")) _lisCampos["DESCRIP"]._NewVal = value; }
        }

        public string _ConceptoGastoIngreso
        {
            get { return _lisCampos.ContainsKey("CONGASING") ? Convert.ToString(_lisCampos["CONGASING"]._NewVal) : string.Empty; }
            set { if (_lisCampos.ContainsKey("CONGASING")) _lisCampos["CONGASING"]._NewVal = value; }
        }

        public string _ConceptoIRPF
        {
            get { return _lisCampos.ContainsKey("CONIRPF") ? Convert.ToString(_lisCampos["CONIRPF"]._NewVal) : string.Empty; }
            set { if (_lisCampos.ContainsKey("CONIRPF")) _lisCampos["CONIRPF"]._NewVal = value; }
        }

        /// <summary>
        /// Read-only and not kept in _lisCampos: it is computed on every read by
        /// CONTABILIDAD._EsBancoCajaDivisa from the current code.
        /// </summary>
        public bool _Divisa
        {
            get { return CONTABILIDAD._EsBancoCajaDivisa(_Codigo); }
        }
        #endregion

        #region private void _CargaPropiedades()
        private void _CargaPropiedades()
        {
            // Called first by both constructors, before any code is assigned; it binds the
            // instance to the NIVEL3 table keyed by CODIGO and to the frmNivel3 edit form.
            this._lTodos = true;
            this._Clave = "CODIGO";
            this._DataBase = "GESTION";
            this._Tabla = "NIVEL3";
            this._TituloMantenimiento = "Mantenimiento de nivel 3 ";
            this._TituloCabecera = "Nivel 3";
            this._TituloMenu = "Nivel 3";
            this._FormManteBaseType = typeof(frmNivel3);
            this._Pantalla = "NIVEL3";
        }
        #endregion

        #region "constructor sin parámetro"
        /// <summary>
        /// Constructor. 
        /// </summary>
        public Nivel3()
        {
            _CargaPropiedades();
        }
        #endregion

        public Nivel3(string tcCodigo)
        {
            _CargaPropiedades();
            // The table, key and database are already set by the time _Codigo is assigned.
            _Codigo = tcCodigo;
        }

        public override bool _Save()
        {
            // base._Save runs only when _ControlClientesProveedores returns true; a false result
            // (missing records the user chose not to create) skips it and returns false.
            bool lbProceso = false;

            // Se crean los clientes / proveedores correspondientes
            if (_ControlClientesProveedores(_Codigo))
            {
                lbProceso = base._Save();
            }

            // Runs whether or not the save happened, so the two cached client and supplier level
            // lists are cleared in both cases.
            DescargarDiccionarios();

            return lbProceso;
        }

        #region private void DescargarDiccionarios()
        /// <summary>
        /// Descarga de los diccionario de variables globales para que se carguen de nuevo
        /// </summary>
        private void DescargarDiccionarios()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wo_Nivel3Clientes", null);
            EW_GLOBAL.ValorEnClave_VarGlob("wo_Nivel3Proveedores", null);
        }
        #endregion

        #region private bool _ControlClientesProveedores(string tcCodigo)
        private bool _ControlClientesProveedores(string tcCodigo)
        {
            // Returns true when there is nothing to check (empty code, or neither flag set) or
            // when no account lacks a record; otherwise it returns true only after the user
            // accepts creating the missing records and at least one is counted.
            bool lbProceso = true;
            string vcTablaGestion, vcSimpleSingular, vcSimplePlural;
            var ldt = new DataTable();
            int nCreados = 0;
            System.Windows.Forms.DialogResult respuesta;

            if (!string.IsNullOrEmpty(tcCodigo))
            {
                if (_Cliente || _Proveedor)
                {
                    // When both flags are set, the client branch wins, so only the CLIENTES table
                    // is checked.
                    if (_Cliente)
                    {
                        vcTablaGestion = "CLIENTES";
                        vcSimpleSingular = "cliente";
                        vcSimplePlural = "clientes";
                    }
                    else
                    {
                        vcTablaGestion = "PROVEED";
                        vcSimpleSingular = "proveedor";
                        vcSimplePlural = "proveedores";
                    }

                    // Placeholder {2} is CUENTAS and {1} the client or supplier table. For code
                    // 430 this finds accounts such as 4300001 that have no row in CLIENTES (or
                    // PROVEED). Full rows are kept because _CrearClientesProveedores reads columns
                    // such as CIF and FPAG from them.
                    DB.SQLExec(string.Format(
                        "SELECT * FROM {2} WHERE codigo LIKE {0} AND codigo NOT IN (SELECT CODIGO FROM {1} )",
                        DB.SQLString(tcCodigo + "%"), DB.SQLDatabase("GESTION", vcTablaGestion), DB.SQLDatabase("GESTION", "CUENTAS")), ref ldt);

                    if (ldt.Rows.Count > 0)
                    {
                        // The save stays blocked from here unless records are created below.
                        lbProceso = false;
                        FUNCTIONS._MessageBox(string.Format("Algunas cuentas de este nivel no disponen de ficha de {0}", vcSimpleSingular),
                            "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        // Only code and name are copied into a separate table for the selection
                        // dialog; the original ldt with all its columns is what goes on to
                        // creation.
                        var ldt2 = ldt.AsEnumerable().Select(o => new { codigo = o.Field<string>("codigo"), nombre = o.Field<string>("nombre") }).__CopyToDataTable();
                        var ldg1 = new Seleccionar() { _DataTable = ldt2 };
                        ldg1._ShowDialog();
                        respuesta = FUNCTIONS._MessageBox(string.Format("¿ Desea crear las fichas de {0} automáticamente para estas cuentas ?", vcSimpleSingular),
                            "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation);

                        if (respuesta == System.Windows.Forms.DialogResult.Yes)
                        {
                            nCreados = _CrearClientesProveedores(tcCodigo, ldt);

                            // Every row is counted by _CrearClientesProveedores and ldt has rows
                            // here, so an accepted creation always re-enables the save.
                            if (nCreados > 0)
                            {
                                lbProceso = true;
                                FUNCTIONS._MessageBox(string.Format("Se han creado {0} nuevos {1} ", nCreados, vcSimplePlural),
                                   "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                }
            }

            return lbProceso;
        }

        /// <summary>
        /// Inserts one client or supplier per account row of tdtCtas into CLIENTES or PROVEED,
        /// chosen by _Cliente. It returns the number of rows processed, which grows for every row
        /// whatever the SQL statements do.
        /// </summary>
        private int _CrearClientesProveedores(string tcCodigo, DataTable tdtCtas)
        {
            int nContador = 0;
            string vcObservacion;

            if (tdtCtas.Rows.Count > 0)
            {
                foreach (DataRow ldr in tdtCtas.Rows)
                {
                    // The note names the level code, e.g. "Creado automáticamente desde nivel 430
                    // ".
                    vcObservacion = string.Format("Creado automáticamente desde nivel {0} ", tcCodigo);

                    // When _GetCuentasPrevisiones returns false, only basic fields are written;
                    // otherwise payment data, the bank and the account's rows in BANC_CUE and
                    // GIRO_CUE are carried over as well.
                    if (!EW_GLOBAL._GetCuentasPrevisiones(ldr["CODIGO"].ToString()))
                    {
                        DB.SQLExec(string.Format("INSERT INTO {5} (CODIGO,NOMBRE,OBSERVACIO,IDIOMA,GIRMESCOMP) VALUES ({0},{1},{2},{3},{4})",
                            DB.SQLString(Convert.ToString(ldr["CODIGO"])), DB.SQLString(Convert.ToString(ldr["NOMBRE"])), DB.SQLString(vcObservacion),
                            DB.SQLString(EW_GLOBAL._Moneda._Codigo), DB.SQLString(Convert.ToString(ldr["GIRMESCOMP"])), DB.SQLDatabase("GESTION", _Cliente ? "CLIENTES" : "PROVEED")));
                    }
                    else
                    {
                        // The bank column is BANCO_PREV for clients and BANCO for suppliers, but
                        // its value always comes from the account's BANCO_PREV; DIAPAG and DIAPAG2
                        // are inserted unquoted and the CSB flag is written as 1 or 0.
                        DB.SQLExec(string.Format("INSERT INTO {0} (CODIGO,NOMBRE,OBSERVACIO,IDIOMA,CIF,FPAG,DIAPAG,DIAPAG2,CSB,GIRMESCOMP," + (_Cliente ? "BANCO_PREV" : "BANCO") + ") VALUES ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11})",
                            DB.SQLDatabase("GESTION", (_Cliente ? "CLIENTES" : "PROVEED")), DB.SQLString(Convert.ToString(ldr["CODIGO"])), DB.SQLString(Convert.ToString(ldr["NOMBRE"])), DB.SQLString(vcObservacion),
                            DB.SQLString(EW_GLOBAL._Moneda._Codigo), DB.SQLString(Convert.ToString(ldr["CIF"])), DB.SQLString(Convert.ToString(ldr["FPAG"])),
                            ldr["DIAPAG"], ldr["DIAPAG2"], (bool)ldr["CSB"] ? 1 : 0, DB.SQLString(Convert.ToString(ldr["GIRMESCOMP"])), DB.SQLString(Convert.ToString(ldr["BANCO_PREV"]))));

                        // Copies every bank row of the account from BANC_CUE into BANC_CLI or
                        // BANC_PRO, moving the CUENTA value into the CLIENTE or PROVEEDOR column.
                        DB.SQLExec(string.Format("INSERT INTO {0} (CODIGO, " + (_Cliente ? "CLIENTE" : "PROVEEDOR") + @", BANCO, DIRECCION, CODPOS, POBLACION, PROVINCIA, CTABANCO, CTASUCUR, DIGCON, CTACUENTA, ORDEN, IBAN, CUENTAIBAN, SWIFT, TIPOCTA) 
                            SELECT CODIGO, CUENTA, BANCO, DIRECCION, CODPOS, POBLACION, PROVINCIA, CTABANCO, CTASUCUR, DIGCON, CTACUENTA, ORDEN, IBAN, CUENTAIBAN, SWIFT, TIPOCTA 
                            FROM " + DB.SQLDatabase("GESTION", "BANC_CUE") + " WHERE CUENTA = {1} ", DB.SQLDatabase("GESTION", (_Cliente ? "BANC_CLI" : "BANC_PRO")), DB.SQLString(Convert.ToString(ldr["CODIGO"]))));

                        // Copies the account's GIRO_CUE rows into GIRO_CLI or GIRO_PRO with the
                        // same key mapping.
                        DB.SQLExec(string.Format("INSERT INTO {0} (" + (_Cliente ? "CLIENTE" : "PROVEEDOR") + @", GIRO, LINEA, PRCREPARTO) 
                            SELECT CUENTA, GIRO, LINEA, PRCREPARTO 
                            FROM " + DB.SQLDatabase("GESTION", "GIRO_CUE") + " WHERE CUENTA = {1} ", DB.SQLDatabase("GESTION", (_Cliente ? "GIRO_CLI" : "GIRO_PRO")), DB.SQLString(Convert.ToString(ldr["CODIGO"]))));

                        // The GIRO_CUE rows are deleted only after being copied, so they end up
                        // only under the new client or supplier, while the BANC_CUE rows stay.
                        DB.SQLExec(string.Format("DELETE FROM {0} WHERE CUENTA = {1} ", DB.SQLDatabase("GESTION", "GIRO_CUE"), DB.SQLString(Convert.ToString(ldr["CODIGO"]))));
                    }

                    nContador += 1;
                }
            }

            return nContador;
        }

        #endregion

        #region public override bool _Delete()
        public override bool _Delete()
        {
            // The delete is refused, with _Error_Message set, when any NIVEL4 code starts with
            // this code: for 430, a level-4 code 4301 blocks it.
            bool lbProceso = true;
            var ldtBusqueda = new DataTable();

            DB.SQLExec(string.Format("SELECT COUNT(*) FROM {0} WHERE CODIGO LIKE {1} ", DB.SQLDatabase("GESTION", "NIVEL4"), DB.SQLString(_Codigo + "%")), ref ldtBusqueda);
            // A null table, no rows or a zero count all let the delete go ahead.
            if (ldtBusqueda != null && (ldtBusqueda.Rows.Count > 0 && Convert.ToInt32(ldtBusqueda.Rows[0][0]) > 0))
            {
                lbProceso = false;
                _Error_Message = "Los dígitos del código aparecen en el nivel 4 y el registro no se borrará.";
            }

            if (lbProceso)
            {
                // lbProceso takes the boolean result of base._Delete.
                lbProceso = base._Delete();
            }

            // Cleared whatever the delete result.
            DescargarDiccionarios();

            return lbProceso;
        }
        #endregion

        public DataTable _LoadAll()
        {
            // Lists sibling level-3 rows: the first two characters of the trimmed code are the
            // level-2 prefix, so 430 lists every code starting with 43. A one-character code is
            // passed whole, and the static overload returns null for it.
            if (!string.IsNullOrWhiteSpace(this._Codigo))
            {
                string vcCodigo = this._Codigo.Trim();
                return _LoadAll(vcCodigo.Length >= 2 ? vcCodigo.Substring(0, 2) : vcCodigo);
            }
            else
            {
                return null;
            }
        }

        public DataTable _LoadAll(Nivel2 nivel2)
        {
            // Returns null for a null level 2 or a blank code; the code is passed untrimmed and
            // trimmed by the static overload.
            if ((nivel2 != null) && !string.IsNullOrWhiteSpace(nivel2._Codigo))
            {
                return _LoadAll(nivel2._Codigo);
            }
            else
            {
                return null;
            }
        }

        public static DataTable _LoadAll(string codigoNivel2)
        {
            // Accepts only a prefix that, once trimmed, is exactly two characters long and parses
            // as an int, e.g. " 43 "; anything else returns null rather than an empty table. Rows
            // come back with CODIGO, NOMBRE and DESCRIP, ordered by CODIGO.
            if (!string.IsNullOrWhiteSpace(codigoNivel2) && 
                (codigoNivel2.Trim().Length == 2) && 
                int.TryParse(codigoNivel2.Trim(), out int aux))
            {
                DataTable dataTable = new DataTable();

                DB.SQLExec("SELECT CODIGO, NOMBRE, DESCRIP" +
                           $" FROM {DB.SQLDatabase("gestion", "nivel3")}" +
                           $" WHERE ( LOWER ( CODIGO ) LIKE {DB.SQLString(codigoNivel2.Trim() + "%")} )" +
                           " ORDER BY 1", ref dataTable);

                return dataTable;
            }
            else
            {
                return null;
            }
        }
    }
}
