/*
 * Maintains one balance design, stored in the Gestion database and keyed by Codigo, on top of the
 * ewMante base. _Pb says which kind of design it is. Four child tables (lines, IS codes,
 * observations, signs) follow the parent in _Save and _Delete. Tree and column edits are passed to
 * those child tables, and for T designs the ANUALES_IS grid is kept in step. ComprobarDiseno
 * parses the account formulas into _dtCuentasBalance and reports problems into _dtResult. Other
 * methods compare IS and deposit codes against the system template designs and generate free
 * design codes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.db;
using brinoria.botones.Clases;
using brinoria.functions;
using brinoria.listados.Clases;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.@global;

namespace brinoria.contabilidad
{
    public partial class DisenoBalances : ewMante, IDisenoBalances
    {
        #region Constructores

        /// <summary>
        /// Constructor principal de la clase de DisenoBalances.
        /// </summary>
        public DisenoBalances()
        {
            // _Clave names the key field and _DataBase the database the ewMante base reads and
            // writes.
            _Clave = "Codigo";
            _DataBase = "Gestion";

            // propiedades de IewMante
            _TituloMantenimiento = "Diseño de balances";
            // The maintenance base uses this type to create the editing form for this entity.
            _FormManteBaseType = typeof(frmDisenoBalances);
        }

        /// <summary>
        /// Constructor con clave primaria de la tabla sobre la que opera
        /// </summary>
        public DisenoBalances(string codigo) : this()
        {
            // The code must be set before _Load, so that the base loads this design's record.
            _Codigo = codigo;
            _Load();
        }

        #endregion constructores


        #region Vars de instancia

        /// <summary>
        /// The child tables behind the lines, IS codes, observations and signs. _Save, _Delete and
        /// BorrarDiseno skip a null child, but the _Filas, _Columnas, _Sociedades, _Observaciones
        /// and _Signo properties do not check for null.
        /// </summary>
        internal DisenoBalances_TablaAnuales _anuales;
        internal DisenoBalances_TablaAnuales_IS _anualesIS;
        internal DisenoBalances_TablaBalObsv _anualesObs;
        internal DisenoBalances_TablaBalSigno _anualesSigno;

        /// <summary>
        /// Counter that gives each formula line parsed by PrepararDatos its own Registro number. It
        /// is never reset, so numbers keep rising across ComprobarDiseno calls, but they stay
        /// distinct within one run.
        /// </summary>
        private int _nValor = 0;
        /// <summary>
        /// The company's PLAN_CONTA value from CONTACNF, read once when the object is built, for
        /// the company in the global wc_empresa. _Tipo_Informe falls back to it.
        /// </summary>
        protected int tipoBalance = Convert.ToInt32(DB.SQLValor("CONTACNF", "EMPRESA", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), "PLAN_CONTA", "GESTION"));
        /// <summary>
        /// Design kind. The switches in this class handle B, P, N, T and F. Several operations
        /// choose tables, joins or extra child work from it. _PbColumna is the PB used for
        /// column-type rows when T and F designs are exported.
        /// </summary>
        protected internal string _Pb = "";
        protected internal string _PbColumna = "";

        #endregion Vars de instancia

        #region Variables internas

        //datatable para almacenar las columnas de la comprobación del diseño
        private DataTable _dtResult = new DataTable();
        /// <summary>
        /// One row per account term parsed from the formulas. It is rebuilt by ComprobarDiseno,
        /// then sorted and replaced in PrepararDatos.
        /// </summary>
        private DataTable _dtCuentasBalance = new DataTable();
        private DataTable _dtAnuales = new DataTable();
        /// <summary>
        /// Lets CheckColumnaCodigoIS ask only on alternate calls. After a prompt, the next call
        /// that finds a duplicate returns true silently and re-arms the prompt.
        /// </summary>
        private bool _lMostrarMensaje = true;

        #endregion variables internas

        #region Propiedades de instancia
        /// <summary>
        /// Report formats, with the values 1 to 3 as stored in T_INFORME. A stored 0 means not set.
        /// </summary>
        public enum TipoInforme
        {
            [Description("Normal")]
            Normal = 1,

            [Description("Abreviado")]
            Abreviado = 2,

            [Description("PYME")]
            PYME = 3,

        }

        /// <summary>
        /// If T_INFORME is missing or stored as 0, the getter returns tipoBalance. Example:
        /// T_INFORME 0 and tipoBalance 2 give 2. The setter does nothing while T_INFORME is not yet
        /// in _lisCampos.
        /// </summary>
        public int _Tipo_Informe
        {
            get
            {
                if (_lisCampos.ContainsKey("T_INFORME"))
                {
                    return Convert.ToInt32(_lisCampos["T_INFORME"]._NewVal) == 0 ? tipoBalance : Convert.ToInt32(_lisCampos["T_INFORME"]._NewVal);
                }

                return tipoBalance;
            }
            set
            {
                if (_lisCampos.ContainsKey("T_INFORME"))
                {
                    _lisCampos["T_INFORME"]._NewVal = value;
                }
            }
        }

        #endregion Propiedades de instancia

        #region Mètodes de instància    
        /// <summary>
        /// Sobreescribe el Save de la superclase para salvar también la información de las tablas dependientes
        /// </summary>
        /// <returns>verdadero si se ha podido salvar, falso en caso contrario y no se guarda el estado anterior</returns>
        public override bool _Save()
        {
            //Guardamos la clase padre, si devolviese false devuelve false
            var lgResult = base._Save();

            //Guardamos clase hija _anuales si no es null
            if (lgResult && _anuales != null)
                lgResult = _anuales._Save();

            // Each child is saved only if everything before it succeeded, so a failure skips every
            // later child.
            if (lgResult && _anualesIS != null)
                lgResult = _anualesIS._Save();

            if (lgResult && _anualesObs != null)
                lgResult = _anualesObs._Save();

            if (lgResult && _anualesSigno != null)
                lgResult = _anualesSigno._Save();

            return lgResult;
        }

        /// <summary>
        /// Sobreescribe el delete de la superclase para borrar también la información de las tablas dependientes
        /// </summary>
        /// <returns>verdadero si se ha podido borrar, falso en caso contrario y no se guarda el estado anterior</returns>
        public override bool _Delete()
        {
            bool lgResult = true;

            // lgResult takes the validation result, so a blocked delete returns false with
            // _Error_Message set by _ValidaDelete.
            if (lgResult = _ValidaDelete())
            {
                //Esborrem el padre
                if(lgResult)
                    lgResult = base._Delete();

                //Esborrem els fills
                if (lgResult && _anuales != null)
                    lgResult = _anuales._Delete();

                if (lgResult && _anualesIS != null)
                    lgResult = _anualesIS._Delete();

                if (lgResult && _anualesObs != null)
                    lgResult = _anualesObs._Delete();

                if (lgResult && _anualesSigno != null)
                    lgResult = _anualesSigno._Delete();
            }

            return lgResult;
        }

        /// <summary>
        /// Refuses the delete when a deposit-of-accounts record (DC_EMPRE) refers to this design
        /// code. The column checked depends on _Pb; for any other kind no check is made and the
        /// delete is allowed.
        /// </summary>
        private bool _ValidaDelete()
        {
            string lcCampo = string.Empty;
            string lcTabla = string.Empty;

            switch (_Pb)
            {
                case "B":
                    lcTabla = "FIT_BS";
                    break;
                case "P":
                    lcTabla = "FIT_PYG";
                    break;
                case "N":
                    lcTabla = "FIT_ECPNA";
                    break;
                case "T":
                    lcTabla = "FIT_ECPNB";
                    break;
                case "F":
                    lcTabla = "FIT_EFE";
                    break;
                default:
                    break;
            }

            // Any non-blank value returned means the design is in use.
            if(!string.IsNullOrWhiteSpace(lcTabla) && !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("DC_EMPRE", lcTabla, _Codigo, lcTabla, "GESTION"))))
            {
                _Error_Message = "El diseño actual ha sido utilizado en el depósito de cuentas.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sobreescribe el New de la superclase para salvar también información de las tablas dependientes
        /// </summary>
        /// <param name="tcCodigo">código de la entidad</param>
        public override void _New(string tcCodigo = "")
        {
            // The report type is set before the base creates the record, so a new design starts
            // with the company's default T_INFORME.
            _Tipo_Informe = tipoBalance;

            base._New(tcCodigo);
        }

        #region Mètodes de instància propis de DisenoBalances

        //propiedades utilizadas para obtener los resultados del manteniñmiento
        //propiedad _Filas de retorno de los registros _anuales, tambien se hace con las columnas
        public IEnumerable<DisenoBalances_Anuales> _Filas
        {
            // These properties read straight through to the child tables, so they throw
            // NullReferenceException until those are assigned.
            get { return _anuales._Filas; }
        }
        //propiedad _Columnas, tipo de columnas que se muestran en la TAB diseño
        public IEnumerable<DisenoBalances_Anuales> _Columnas
        {
            get { return _anuales._Columnas; }
        }
        //Esta propiedad contiene los registros de anuales_is
        public IEnumerable<DisenoBalances_Anuales_IS> _Sociedades
        {
            get { return _anualesIS._Sociedades; }
        }

        public IEnumerable<DisenoBalances_Observaciones> _Observaciones
        {
            get { return _anualesObs._Observaciones; }
        }

        public IEnumerable<DisenoBalances_Signo> _Signo
        {
            get { return _anualesSigno._Signo; }
        }

        #region Funciones de eliminación masiva de datos en diseños

        public void BorrarNotas()
        {
            // Only rows with non-blank notes are passed on; if there are none, the only effect is
            // the error message.
            List<DisenoBalances_Anuales> anualesItemsConNota = _Filas.Where(anual => !string.IsNullOrWhiteSpace(anual._Notas)).ToList();

            if (anualesItemsConNota.Any())
            {
                _anuales.BorrarNotas(anualesItemsConNota);
            }
            else
            {
                _Error_Message = "El diseño no contiene notas.";
            }
        }

        /// <summary>
        /// Clears the lines and IS codes only; the observation and sign tables are left as they
        /// are.
        /// </summary>
        public void BorrarDiseno()
        {
            if (_anuales != null)
            {
                _anuales.BorrarDiseno();
            }

            if (_anualesIS != null)
            {
                _anualesIS.BorrarDiseno();
            }
        }

        #endregion


        //esta función comprueba las cuentas en cada uno de los niveles, para que ninguna de ellas este contenida en otra cuenta, o en otro nivel
        public DataTable ComprobarDiseno()
        {
            //Instanciamos dos datatable para el resultado
            _dtCuentasBalance = new System.Data.DataTable();
            // Cuenta is the raw term, Cuentadef the account without sign or parentheses,
            // Contracuenta the form that cancels it, and Clave the node. Descripcion is the whole
            // formula, Registro the line number, Incorrecta marks rows already reported, and Item
            // is the source line.
            DataColumn nomCuenta = new DataColumn("Cuenta", typeof(string));
            DataColumn codCuenta = new DataColumn("Cuentadef", typeof(string));
            DataColumn contraCuenta = new DataColumn("Contracuenta", typeof(string));
            DataColumn nodo = new DataColumn("Clave", typeof(string));
            DataColumn nomNodo = new DataColumn("Descripcion", typeof(string));
            DataColumn valor = new DataColumn("Registro", typeof(int));
            DataColumn verificado = new DataColumn("Incorrecta", typeof(bool));
            DataColumn objeto = new DataColumn("Item", typeof(DisenoBalances_Anuales));

            _dtCuentasBalance.Columns.AddRange(new DataColumn[] { nomCuenta, codCuenta, contraCuenta, nodo, nomNodo, valor, verificado, objeto });

            //resultado de la comprobación
            _dtResult = new DataTable();
            // Incident list returned to the caller and printed by ImprimirComprobarDiseno.
            DataColumn dc = new DataColumn("Nodo", typeof(string));
            DataColumn dc2 = new DataColumn("Incidencia", typeof(string));
            DataColumn dc3 = new DataColumn("Registro", typeof(int));
            DataColumn dc4 = new DataColumn("Item", typeof(DisenoBalances_Anuales));

            _dtResult.Columns.AddRange(new DataColumn[] { dc, dc2, dc3, dc4 });

            _dtResult.Columns["Registro"].ExtendedProperties.Add("NoVisible", true); // ocultar columna registro
            _dtResult.Columns["Item"].ExtendedProperties.Add("NoVisible", true); // ocultar columna registro

            //solo si hay columnas con filas
            List<DisenoBalances_Anuales> anualesItemsFormula = _Filas.Where(a => a._Fc == "C" || a._Fc == "F" && string.IsNullOrWhiteSpace(a._Descripcion)).ToList();
            // && binds tighter than ||, so the filter keeps every C line plus F lines whose
            // formula text is blank. With none, the result table is returned empty.
            if (anualesItemsFormula.Any())
            {
                PrepararDatos(anualesItemsFormula);

                // Group coverage is skipped for P designs. For the other kinds, every account in
                // groups 1 to 5 must be reached by some term.
                if (_Pb != "P")
                {
                    //se comprueban los grupos si cada cuenta empieza por un grupo este informado en el balance
                    ComprobarGrupoCuentas("1");
                    ComprobarGrupoCuentas("2");
                    ComprobarGrupoCuentas("3");
                    ComprobarGrupoCuentas("4");
                    ComprobarGrupoCuentas("5");
                }
            }

            return this._dtResult;
        }

        // esta función revisa si hay cuentas duplicadas
        private void RevisarDatos()
        {
            string lcNodo = string.Empty;
            string lcCuenta = string.Empty;
            string lcNomCuenta = string.Empty;
            string lcCuentaDef = string.Empty;

            int lnRegistro = 0;
            DisenoBalances_Anuales tldbItem;

            // Rows come in Clave order. Once a row has been reported it is marked Incorrecta and
            // drops out of later searches, so each clash is reported once.
            foreach (DataRow dataRow in _dtCuentasBalance.Rows)
            {
                lcNodo = dataRow.Field<string>("Clave").Trim();
                lcNomCuenta = dataRow.Field<string>("Descripcion").Trim().ToUpper();
                lcCuenta = dataRow.Field<string>("Cuenta").Trim();
                lcCuentaDef = dataRow.Field<string>("Cuentadef").Trim();
                lnRegistro = dataRow.Field<int>("Registro");
                tldbItem = dataRow.Field<DisenoBalances_Anuales>("Item");

                if (dataRow.Field<bool>("Incorrecta") == false)
                {
                    // Looks for other lines (different Registro) that use the same account,
                    // whatever its sign. The matches are copied to a table first, so marking the
                    // current row inside the loop does not change the set being walked.
                    foreach (DataRow dr2 in _dtCuentasBalance.AsEnumerable().Where(a => a.Field<bool>("Incorrecta") == false && a.Field<int>("Registro") != dataRow.Field<int>("Registro") && a.Field<string>("Cuentadef").Trim() == lcCuentaDef).Select(a => new
                    {
                        Cuenta = a.Field<string>("Cuenta"),
                        Cuentadef = a.Field<string>("Cuentadef"),
                        Contracuenta = a.Field<string>("Contracuenta"),
                        Clave = a.Field<string>("Clave"),
                        Descripcion = a.Field<string>("Descripcion"),
                        Registro = a.Field<int>("Registro"),
                        Incorrecta = a.Field<bool>("Incorrecta")
                    }).__CopyToDataTable().Rows)
                    {
                        if (lcCuenta != dr2.Field<string>("Cuenta").Trim())
                        {
                            // Example: "(430)" meeting "(-430)" in another node raises nothing,
                            // because the other term's Contracuenta equals this term. "430"
                            // meeting "-430" is reported as englobada.
                            if (lcCuenta != dr2.Field<string>("Contracuenta").Trim())
                            {
                                DataRow row1 = _dtResult.NewRow();
                                row1["nodo"] = lcNodo;
                                row1["incidencia"] = "El nodo " + dr2.Field<string>("Clave").Trim() + " contiene la cuenta " + dr2.Field<string>("Cuenta").Trim() + "  que está englobada en la cuenta " + lcCuenta + " del nodo " + lcNodo;
                                row1["item"] = tldbItem;
                                _dtResult.Rows.Add(row1);
                            }
                        }
                        else
                        {
                            // The same raw term in two nodes is reported only when neither term
                            // has a Contracuenta.
                            if (string.IsNullOrWhiteSpace(dr2.Field<string>("Contracuenta")))
                            {
                                DataRow row1 = _dtResult.NewRow();
                                row1["nodo"] = lcNodo;
                                row1["incidencia"] = "El nodo " + dr2.Field<string>("Clave").Trim() + " contiene la cuenta " + dr2.Field<string>("Cuenta").Trim() + "  que también está informada en el nodo " + lcNodo;
                                row1["registro"] = lnRegistro;
                                row1["item"] = tldbItem;
                                _dtResult.Rows.Add(row1);
                            }
                        }

                        dataRow["Incorrecta"] = true;
                    }

                    // Terms from the same line with the same account. The current row is included,
                    // so more than one row means the formula repeats that account.
                    DataTable filasRepetida = _dtCuentasBalance.AsEnumerable().Where(b => b.Field<bool>("Incorrecta") == false && b.Field<int>("Registro") == dataRow.Field<int>("Registro") && b.Field<string>("Cuentadef").Trim() == lcCuentaDef).Select(b => new
                    {
                        Cuenta = b.Field<string>("Cuenta"),
                        Cuentadef = b.Field<string>("Cuentadef"),
                        Contracuenta = b.Field<string>("Contracuenta"),
                        Clave = b.Field<string>("Clave"),
                        Descripcion = b.Field<string>("Descripcion"),
                        Registro = b.Field<int>("Registro"),
                        Incorrecta = b.Field<bool>("Incorrecta")
                    }).__CopyToDataTable();

                    if (filasRepetida.Rows.Count > 1)
                    {
                        int repetida = 0;
                        lcCuentaDef = string.Empty;

                        // Example: formula "430,430". The first row matches lcCuenta and sets
                        // repetida to 1; the second row then reports "repetida". A row whose raw
                        // form differs, such as "-430", is reported as englobada instead.
                        foreach (DataRow dr2 in filasRepetida.Rows)
                        {
                            if (lcCuentaDef != (Convert.ToString(dr2["Cuentadef"])).Trim())
                            {
                                lcCuentaDef = (Convert.ToString(dr2["Cuentadef"])).Trim();
                                if (lcCuenta != (Convert.ToString(dr2["Cuenta"])).Trim())
                                {
                                    DataRow row1 = _dtResult.NewRow();
                                    row1["nodo"] = lcNodo;
                                    row1["incidencia"] = "El nodo " + lcNodo + " contiene la cuenta " + (Convert.ToString(dr2["Cuenta"])).Trim() + " que está englobada en la cuenta " + lcCuenta;
                                    row1["item"] = tldbItem;
                                    _dtResult.Rows.Add(row1);
                                    repetida = 0;
                                }
                                else if (repetida > 0)
                                {
                                    DataRow row1 = _dtResult.NewRow();
                                    row1["nodo"] = lcNodo;
                                    row1["incidencia"] = "El nodo " + lcNodo + " contiene la cuenta " + lcCuenta + " repetida";
                                    row1["item"] = tldbItem;
                                    _dtResult.Rows.Add(row1);
                                    repetida = 0;
                                }
                                else
                                {
                                    repetida++;
                                }
                            }
                            else
                            {
                                if (repetida > 0 && lcCuenta == (Convert.ToString(dr2["Cuenta"])).Trim())
                                {
                                    DataRow row1 = _dtResult.NewRow();
                                    row1["nodo"] = lcNodo;
                                    row1["incidencia"] = "El nodo " + lcNodo + " contiene la cuenta " + lcCuenta + " repetida";
                                    row1["item"] = tldbItem;
                                    _dtResult.Rows.Add(row1);
                                    repetida = 0;
                                }
                                else
                                {
                                    repetida++;
                                }
                            }
                        }

                        dataRow["Incorrecta"] = true;
                    }
                }

                // cuentas contrapartida 
                if (!string.IsNullOrWhiteSpace(Convert.ToString(dataRow["Contracuenta"])))
                {
                    if (_dtCuentasBalance.AsEnumerable().Where(c => c.Field<string>("Cuenta").Trim() == dataRow.Field<string>("Contracuenta").Trim()).Select(c => new
                    {
                        Cuenta = c.Field<string>("Cuenta"),
                        Cuentadef = c.Field<string>("Cuentadef"),
                        Contracuenta = c.Field<string>("Contracuenta"),
                        Clave = c.Field<string>("Clave"),
                        Descripcion = c.Field<string>("Descripcion"),
                        Registro = c.Field<int>("Registro"),
                        Incorrecta = c.Field<bool>("Incorrecta")
                    }).__CopyToDataTable().Rows.Count == 0)
                    {
                        DataRow row1 = _dtResult.NewRow();
                        row1["nodo"] = lcNodo;
                        row1["incidencia"] = "El nodo " + lcNodo + " contiene la cuenta " + lcCuenta + " y no existe en el balance la cuenta " + dataRow.Field<string>("Contracuenta").Trim();
                        row1["item"] = tldbItem;
                        _dtResult.Rows.Add(row1);
                    }
                }
            }
        }

        /// <summary>
        /// For T designs the node's row in the IS grid is removed as well, so ANUALES_IS keeps no
        /// rows for a node that no longer exists.
        /// </summary>
        internal void BorrarNodo(DisenoBalances_Anuales anualesItem)
        {
            _anuales.NodoBorrar(anualesItem);

            if(_Pb == "T")
                _anualesIS.SociedadesBorrarFila(anualesItem._Clau);
        }

        internal void BorrarNodos(IEnumerable<DisenoBalances_Anuales> anualesItems)
        {
            _anuales.NodoBorrar(anualesItems);
        }

        /// <summary>
        /// For T designs a new column gets one ANUALES_IS entry for each existing line, so the grid
        /// of lines by columns stays complete.
        /// </summary>
        internal DisenoBalances_Anuales CrearColumna()
        {
            DisenoBalances_Anuales anualesItem = _anuales.ColumnaCrear();

            if(_Pb == "T")
                CrearSociedadesColumna(anualesItem._Clau);

            return anualesItem;
        }

        internal void CrearSociedadesColumna(string tcCodigo)
        {
            foreach (DisenoBalances_Anuales fila in _Filas)
            {
                _anualesIS.SociedadesCrear(tcCodigo, fila._Clau);
            }
        }

        /// <summary>
        /// Counterpart of CrearSociedadesColumna: a new line gets one IS entry for each existing
        /// column.
        /// </summary>
        internal void CrearSociedadesFila(string tcCodigo) 
        {
            foreach (DisenoBalances_Anuales columna in _Columnas)
            {
                _anualesIS.SociedadesCrear(columna._Clau,tcCodigo);
            }
        }

        internal DisenoBalances_Observaciones CrearObservaciones(string tcClau)
        {
            return _anualesObs.ObservacionesCrear(tcClau);
        }

        internal DisenoBalances_Signo CrearSigno(string tcClau, string tcColumna)
        {
            return _anualesSigno.SignoCrear(tcClau,tcColumna);
        }

        /// <summary>
        /// For T designs the column's IS entries are removed along with the column.
        /// </summary>
        internal void BorrarColumna(DisenoBalances_Anuales anualesItem)
        {
            _anuales.ColumnaBorrar(anualesItem);

            if (_Pb == "T")
                _anualesIS.SociedadesBorrarColumna(anualesItem._Clau);
        }

        internal void SubirColumna(DisenoBalances_Anuales anualesItem)
        {
            _anuales.ColumnaSubir(anualesItem);
        }

        internal void BajarColumna(DisenoBalances_Anuales anualesItem)
        {
            _anuales.ColumnaBajar(anualesItem);
        }
        /// <summary>
        /// Looks in the system template designs (regbase50 = 1) of the same kind and report type
        /// for the line whose deposit code is tcCodigo, and returns that line's IS code trimmed, or
        /// an empty string.
        /// </summary>
        internal string GetCodigoIS(string tcCodigo)
        {
            string lcSql = string.Empty;
            DataTable ldtDatos = new DataTable();
            lcSql = " SELECT a.codigois FROM " + DB.SQLDatabase("GESTION", "ANUALES") + " a ";
            switch (_Pb)
            {
                case "B":
                    // There is no WHERE clause. The conditions appended below with AND become part
                    // of this join's ON clause, which for an inner join filters the rows just as a
                    // WHERE would.
                    lcSql = lcSql + " INNER JOIN " + DB.SQLDatabase("GESTION", "CTAANUAL") + " b ON 1 = 1 ";
                    break;

                case "P":
                    lcSql = lcSql + " INNER JOIN " + DB.SQLDatabase("GESTION", "PERANUAL") + " b ON 1 = 1 ";
                    break;

                case "N":
                case "T":
                case "F":
                    lcSql = lcSql + " INNER JOIN " + DB.SQLDatabase("GESTION", "ECPN") + " b ON b.tipo = " + DB.SQLString(_Pb);
                    break;
            }
            // b.t_informe uses _Tipo_Informe, so templates of another report format are never
            // matched.
            lcSql = lcSql + " AND a.fitxer = b.codigo AND b.regbase50 = 1 " + " AND a.pb = " + DB.SQLString(_Pb) + " AND b.t_informe = " + DB.SQLString(_Tipo_Informe) +  " AND a.codigodc = " + DB.SQLString(tcCodigo);

            DB.SQLExec(lcSql, ref ldtDatos);
            if (ldtDatos != null && ldtDatos.Rows.Count > 0)
            {
                return ldtDatos.Rows[0]["codigois"].ToString().TrimEnd();
            }
            else
            {
                return string.Empty;
            }
        }

        internal string CambiarCodigoIS(string tcCodigoIS, string tcCodigo)
        {
            string lcCodigoIS = GetCodigoIS(tcCodigo);

            // The template code is returned unless the codes differ and the user answers No.
            // Example: typed "A1", template "B2", answer Yes gives "B2". Only the typed code is
            // trimmed before comparing.
            if (tcCodigoIS.TrimEnd() != lcCodigoIS && functions.FUNCTIONS._MessageBox("El código deposito introducido no corresponde con el Código IS dado de alta. " +
                    "¿Desea cambiar el valor del código IS al correspondiente según código depósito ?", MessageBoxButtons.YesNo,
                   MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, this._TituloMantenimiento) == DialogResult.No)
            {
                return tcCodigoIS;
            }

            return lcCodigoIS;
        }


        internal string CambiarCodigoIS_Especial(string tcCodigoIS, string tcCodigoISNuevo)
        {
            // Same prompt as CambiarCodigoIS, but the replacement is supplied by the caller
            // instead of looked up, and the comparison is untrimmed.
            if (tcCodigoIS != tcCodigoISNuevo && functions.FUNCTIONS._MessageBox("El código deposito introducido no corresponde con el Código IS dado de alta. " +
                    "¿Desea cambiar el valor del código IS al correspondiente según código depósito ?", MessageBoxButtons.YesNo,
                   MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, this._TituloMantenimiento) == DialogResult.No)
            {
                return tcCodigoIS;
            }

            return tcCodigoISNuevo;
        }

        internal bool CheckCodigoIS(string tcCodigoIS, string tcCodigo)
        {
            if(global.EW_GLOBAL._ModuloActivo("SOCIEDAD") == false)
            {
                return true;//En caso de que el módulo no este activo no se ha de hacer ningún control
            }

            // Any other line (different _Clau) with the same IS code counts. Only the first match
            // is named in the question.
            List<DisenoBalances_Anuales> anowAuxBalance = _Filas.Where(a => a._CodigoIS == tcCodigoIS && a._Clau != tcCodigo).ToList();
            bool lgCheckCodigoIS = true;
            
            if (anowAuxBalance.Count > 0)
            {
                // Only an explicit No blocks the change; every other result lets it continue.
                lgCheckCodigoIS = functions.FUNCTIONS._MessageBox("El código IS: " + tcCodigoIS + " ha sido ya dado de alta para el epígrafe '" + anowAuxBalance[0]._Definicio + "' de este diseño." + System.Environment.NewLine + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, this._TituloMantenimiento) != DialogResult.No;
            }

            return lgCheckCodigoIS;
        }

        internal bool CheckColumnaCodigoIS(string tcCodigoIS, string tcCodigo, string tcColumna)
        {
            // Looks within one line for another column that already uses this IS code.
            List<DisenoBalances_Anuales_IS> anowAuxBalanceIS = _Sociedades.Where(a => a._CodigoIS == tcCodigoIS && a._Clau == tcCodigo && a._Columna != tcColumna).ToList();
            
            if (anowAuxBalanceIS.Count > 0 && _lMostrarMensaje)
            {
                _lMostrarMensaje = false;
                return functions.FUNCTIONS._MessageBox("El código IS: " + tcCodigoIS + " ha sido ya dado de alta para la columna '" + anowAuxBalanceIS[0]._Columna + "' de este diseño." + System.Environment.NewLine + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, this._TituloMantenimiento) == DialogResult.Yes;
            }
            _lMostrarMensaje = true;

            return true;
        }

        /// <summary>
        /// Reverse of GetCodigoIS: finds the template deposit code for an IS code.
        /// </summary>
        internal string GetCodigoDC(string tcCodigo)
        {
            string lcSql = string.Empty;
            string lcWhere = " AND a.codigois = " + DB.SQLString(tcCodigo);
            DataTable ldtAux = new DataTable();
            lcSql = " SELECT a.codigodc FROM " + DB.SQLDatabase("GESTION", "ANUALES") + " a ";

            switch (_Pb)
            {
                case "B":
                    lcSql = lcSql + " INNER JOIN " + DB.SQLDatabase("GESTION", "CTAANUAL") + " b ON 1 = 1 ";
                    break;

                case "P":
                    lcSql = lcSql + " INNER JOIN " + DB.SQLDatabase("GESTION", "PERANUAL") + " b ON 1 = 1 ";
                    break;

                case "N":
                case "T":
                case "F":
                    //En los balances abreviados las cuentas de resumen no llevan código IS. Se han de coger los códigos de la columna
                    if (_Pb == "T")
                    {
                        // For T designs the IS code is matched in the per-column ANUALES_IS rows,
                        // restricted to column lines (PB 'C') of the same template, instead of in
                        // ANUALES.
                        lcSql = lcSql + " INNER JOIN " + DB.SQLDatabase("GESTION", "anuales_is") + " i ON a.FITXER = i.FITXER and a.PB = i.PB AND A.CLAU = I.CLAU " +
                            " INNER JOIN " + DB.SQLDatabase("GESTION", "anuales") + " i2 ON i.FITXER = i2.FITXER and i.COLUMNA = i2.CLAU AND i2.PB = 'C'";
                        lcWhere = " AND i.codigois = " + DB.SQLString(tcCodigo);
                    }
                    lcSql = lcSql + " INNER JOIN " + DB.SQLDatabase("GESTION", "ECPN") + " b ON b.tipo = " + DB.SQLString(_Pb);
                    break;
            }
            lcSql = lcSql + " AND a.fitxer = b.codigo AND b.regbase50 = 1 " + " AND a.pb = " + DB.SQLString(_Pb) + " AND b.t_informe = " + DB.SQLString(_Tipo_Informe) + lcWhere;


            DB.SQLExec(lcSql, ref ldtAux);
            if (ldtAux != null && ldtAux.Rows.Count > 0)
            {
                return ldtAux.Rows[0]["codigodc"].ToString().TrimEnd();
            }
            else
            {
                return string.Empty;
            }
        }

        internal string CambiarCodigoDC(string tcCodigoDC, string tcCodigo)
        {
            string lcCodigoDC = GetCodigoDC(tcCodigo);

            // Works like CambiarCodigoIS, but neither code is trimmed before comparing.
            if (tcCodigoDC != lcCodigoDC && functions.FUNCTIONS._MessageBox("El código IS introducido no corresponde con el código depósito dado de alta. " +
                    "¿Desea cambiar el valor del código depósito al correspondiente según código IS ?", MessageBoxButtons.YesNo,
                   MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, _TituloMantenimiento) == DialogResult.No)
            {
                return tcCodigoDC;
            }

            return lcCodigoDC;
        }

        internal bool CheckCodigoDC(string tcCodigoDC, string tcCodigo)
        {
            // Same duplicate check as CheckCodigoIS, for deposit codes, and it runs whether or not
            // the SOCIEDAD module is active.
            List<DisenoBalances_Anuales> anowAuxBalance = _Filas.Where(a => a._CodigoDC == tcCodigoDC && a._Clau != tcCodigo).ToList();
            bool lgCheckCodigoDC = true;
            
            if (anowAuxBalance.Count > 0)
            {
                lgCheckCodigoDC = functions.FUNCTIONS._MessageBox("El código de depósito: " + tcCodigoDC + " ha sido ya dado de alta para el epígrafe '" + anowAuxBalance[0]._Definicio + "' de este diseño." + System.Environment.NewLine + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, this._TituloMantenimiento) != DialogResult.No;
            }

            return lgCheckCodigoDC;
        }

        /// <summary>
        /// Splits each formula into comma-separated terms, normalises each term into
        /// _dtCuentasBalance, and logs format problems into _dtResult. It then sorts the terms and
        /// runs RevisarDatos.
        /// </summary>
        private void PrepararDatos(List<DisenoBalances_Anuales> anualesItems)
        {
            string lcNodo = string.Empty;
            string lcNomCuenta = string.Empty;
            string lcCuentaDef = string.Empty;
            string lcContraCuentaDef = string.Empty;
            bool lgEncontrado = false;

            // comprobaciones de cuentas de lo balance, hay que comprobar
            foreach (DisenoBalances_Anuales anualItem in anualesItems)
            {
                lcNodo = anualItem._Clau.Trim();
                // The formula is trimmed and upper-cased once, so the stored terms and the
                // messages use that form.
                lcNomCuenta = anualItem._Descripcion.Trim().ToUpper();

                // The line keeps being parsed after this error. Example: "430," splits into "430"
                // and "", so a blank-term incident follows as well.
                if (lcNomCuenta.Length > 0 && lcNomCuenta.Substring(lcNomCuenta.Length - 1, 1) == ",")
                {
                    DataRow row1 = _dtResult.NewRow();
                    row1["nodo"] = lcNodo;
                    row1["incidencia"] = "El nodo " + lcNodo + " contiene el carácter ',' al final de la fórmula sin una cuenta a continuación";
                    row1["item"] = anualItem;
                    _dtResult.Rows.Add(row1);
                }

                foreach (string lcCuenta in lcNomCuenta.Split(new[] { ',' }))
                {
                    lcCuentaDef = "";
                    lcContraCuentaDef = "";
                    lgEncontrado = false;

                    // A term must be non-blank and contain no carriage return; otherwise it goes
                    // to the else branch, which picks the message.
                    if (!string.IsNullOrWhiteSpace(lcCuenta) && lcCuenta.Split('\r').Length == 1)
                    {
                        // "(-430)": Substring(2, 6 - 3) gives "430", and the paired form is
                        // "(430)".
                        if (!lgEncontrado && lcCuenta.Length > 1 && lcCuenta.Substring(0, 2) == "(-" && lcCuenta.Substring(lcCuenta.Length - 1, 1) == ")")
                        {
                            lcCuentaDef = lcCuenta.Substring(2, lcCuenta.Length - 3);
                            lcContraCuentaDef = "(" + lcCuentaDef + ")";
                            lgEncontrado = true;
                        }

                        // "-(430)" also gives "430" but has no paired form.
                        if (!lgEncontrado && lcCuenta.Length > 1 && lcCuenta.Substring(0, 2) == "-(" && lcCuenta.Substring(lcCuenta.Length - 1, 1) == ")")
                        {
                            lcCuentaDef = lcCuenta.Substring(2, lcCuenta.Length - 3);
                            lgEncontrado = true;
                        }

                        // "(430)": Substring(1, 5 - 2) gives "430", and the paired form is
                        // "(-430)".
                        if (!lgEncontrado && lcCuenta.Substring(0, 1) == "(" && lcCuenta.Substring(lcCuenta.Length - 1, 1) == ")")
                        {
                            lcCuentaDef = lcCuenta.Substring(1, lcCuenta.Length - 2);
                            lcContraCuentaDef = "(-" + lcCuentaDef + ")";
                            lgEncontrado = true;
                        }
                        // "-430" gives "430"; a term that is just "-" gives an empty account.
                        if (!lgEncontrado && lcCuenta.Substring(0, 1) == "-")
                        {
                            lcCuentaDef = lcCuenta.Substring(1, lcCuenta.Length - 1);
                            lgEncontrado = true;
                        }

                        if (!lgEncontrado)
                        {
                            lcCuentaDef = lcCuenta;
                            lgEncontrado = true;
                        }

                        // && binds before ||, so this fires when exactly one of "(" or ")"
                        // appears, as in "(430". The empty result is then logged as a missing
                        // parenthesis.
                        if (lcCuenta.Contains("(") && !lcCuenta.Contains(")") || !lcCuenta.Contains("(") && lcCuenta.Contains(")"))
                        {
                            lcCuentaDef = "";
                        }

                        if (!string.IsNullOrWhiteSpace(lcCuentaDef))
                        {
                            DataRow newRow = _dtCuentasBalance.NewRow();
                            newRow["Cuenta"] = lcCuenta;
                            newRow["Cuentadef"] = lcCuentaDef;
                            newRow["Contracuenta"] = lcContraCuentaDef;
                            newRow["Clave"] = lcNodo;
                            newRow["Descripcion"] = lcNomCuenta; ;
                            // Every term of one line shares this Registro; _nValor moves on once
                            // per line, after the inner loop.
                            newRow["Registro"] = _nValor;
                            newRow["Incorrecta"] = false;
                            newRow["item"] = anualItem;
                            _dtCuentasBalance.Rows.Add(newRow);
                        }
                        else
                        {
                            DataRow row1 = _dtResult.NewRow();
                            row1["nodo"] = lcNodo;
                            row1["incidencia"] = "El nodo " + lcNodo + " contiene la cuenta " + lcCuenta + " a la que le falta un paréntesis";
                            row1["item"] = anualItem;
                            _dtResult.Rows.Add(row1);
                        }
                    }
                    else
                    {
                        DataRow row1 = _dtResult.NewRow();
                        row1["nodo"] = lcNodo;

                        if (lcCuenta.Split('\r').Length > 1)
                        {
                            row1["incidencia"] = "El nodo " + lcNodo + " contiene un retorno de carro en la fórmula";
                        }
                        else
                        {
                            row1["incidencia"] = "El nodo " + lcNodo + " contiene una " + (anualItem._Fc == "C" ? "cuenta" : "fórmula") + " en blanco";
                        }
                        row1["item"] = anualItem;
                        _dtResult.Rows.Add(row1);
                    }
                }
                _nValor++;
            }

            // DefaultView.ToTable returns a sorted copy, which replaces the table, so RevisarDatos
            // walks the terms in ascending node-key order.
            _dtCuentasBalance.DefaultView.Sort = " Clave ASC ";
            _dtCuentasBalance = _dtCuentasBalance.DefaultView.ToTable();

            RevisarDatos();
        }

        //cuentas del balance, que no está informadas en ningún nivel
        private void ComprobarGrupoCuentas(string tcGrupo)
        {
            bool lgEncontrado = false;
            DataTable ldtCuentas = new DataTable();
            string lcCuenta = string.Empty;
            // Every ledger account whose code starts with the group digit.
            DB.SQLExec(" SELECT CODIGO FROM " + DB.SQLDatabase("GESTION", "CUENTAS") + " WHERE LEFT(CODIGO, 1) = " + DB.SQLString(tcGrupo) + " ORDER BY CODIGO ", ref ldtCuentas);

            // Terms whose account starts with the same digit. Signs are already gone from
            // Cuentadef, so negative terms count too.
            DataTable ldtDatos = _dtCuentasBalance.AsEnumerable().Where(a => a.Field<string>("Cuentadef").Trim().Substring(0, 1) == tcGrupo).Select(a => new
            {
                Cuentadef = a.Field<string>("Cuentadef")
            }).__CopyToDataTable();

            foreach (DataRow dr in ldtCuentas.Rows)
            {
                lcCuenta = Convert.ToString(dr["codigo"]).Trim();
                lgEncontrado = false;

                // Tries each prefix of the account, from one character up to the full code.
                // Example: for "43000001", a term "430" matches at i = 3 and the search stops.
                for (int i = 1; i <= lcCuenta.Length; i++)
                {
                    lgEncontrado = ldtDatos.AsEnumerable().Where(a => a.Field<string>("Cuentadef").Trim() == lcCuenta.Substring(0, i)).Select(a => new
                    {
                        Cuentadef = a.Field<string>("Cuentadef")
                    }).__CopyToDataTable().Rows.Count > 0;

                    if (lgEncontrado)
                        break;
                }

                // The incident has no node and no Item, because the account is missing from every
                // node.
                if (!lgEncontrado)
                {
                    _nValor++;
                    DataRow row1 = _dtResult.NewRow();
                    row1["nodo"] = string.Empty;
                    row1["incidencia"] = "La cuenta " + lcCuenta + " no existe en el balance en cualquiera de sus niveles";
                    _dtResult.Rows.Add(row1);
                }
            }
        }

        #endregion mètodes d'instància propis de DisenoBalances

        /// <summary>
        /// Devuelve un booleano informando, si el registro es un registro del sistema.
        /// </summary>
        /// <date>25/06/2018</date>
        public bool EsUnRegistroNormal(bool tlGenerarMensajeError = false)
        {
            var llEsRegistroDelSistema = EsUnRegistroDeSistema();

            // Only when the record is a system template and the caller asked for the error does it
            // set the message and cancel the form.
            if ((llEsRegistroDelSistema) & (tlGenerarMensajeError))
            {
                _Estado = _EstadosMantenimiento.EditandoRegistro;

                _Error_Message = "Esta operación no está permitida" +
                                  " ya que este registro está definido como plantilla base.";

                CancelarForm();
            }

            return (!llEsRegistroDelSistema);
        }

        /// <summary>
        /// Indica si el registro está definido como plantilla base del sistema.
        /// </summary>
        public bool EsUnRegistroDeSistema()
        {
            bool llEsRegistroDeSistema = false;

            // REGBASE50 marks template designs; a record without that field is treated as normal.
            if (_lisCampos.ContainsKey("REGBASE50"))
            {
                llEsRegistroDeSistema = Convert.ToBoolean(_lisCampos["REGBASE50"]._NewVal);
            }

            return llEsRegistroDeSistema;
        }

        #region Funciones generadoras de codigos automáticos

        /// <summary>
        /// Takes the highest existing code, in the database's CODIGO order, and increments it with
        /// _SumarCarRecursivo. It tries at most 11 times, stopping at the first code not in use.
        /// llExisteCodigo is true when the code is free. A result longer than two characters
        /// throws. An empty table yields "01".
        /// </summary>
        /// <summary>
        /// Written from the callers (IDisenoBalances, frmDisenoBalancesDuplicar): a free code in
        /// this design's table and type. Each design type overrides it.
        /// </summary>
        public virtual string _ObtenerNumero()
        {
            // A non-blank _Pb is passed as tipo, so both the code listing and the existence check
            // filter on tipo as well.
            return this._ObtenerNumero(this._Tabla, this._Pb);
        }

        /// <summary>
        /// Written from the callers (IDisenoBalances, frmDisenoBalancesDuplicar): copies this design
        /// under nuevoCodigo, as the design types that override it do, with the rows it holds.
        /// </summary>
        public virtual bool Duplicar(string nuevoCodigo)
        {
            // The copy takes the table, name and report type. The _Tipo_Informe setter writes only
            // if T_INFORME is in the new object's _lisCampos. Child rows are copied only through
            // _anuales.Duplicar.
            var copia = new DisenoBalances()
            {
                _Tabla = _Tabla,
                _Codigo = nuevoCodigo,
                _Nombre = _Nombre,
                _Tipo_Informe = _Tipo_Informe
            };
            copia._Save();

            return (_anuales == null || _anuales.Duplicar(nuevoCodigo)) && copia._Save();
        }

        internal string _ObtenerNumero(string tcTabla, string tcTipo = "")
        {
            string lcCodigo = string.Empty;
            DataTable ldtConsulta = new DataTable();
            bool llExisteCodigo = false;
            int i = 0;

            // Codes are read in ascending database order, and the last one is taken as the
            // highest. Codes of unequal length compare character by character, so "9" sorts after
            // "10".
            DB.SQLExec(" SELECT CODIGO FROM " + DB.SQLDatabase("GESTION", tcTabla) + (!string.IsNullOrWhiteSpace(tcTipo) ? " WHERE tipo = " + DB.SQLString(tcTipo) + " " : " ") + " ORDER BY CODIGO ASC", ref ldtConsulta);
            if (ldtConsulta != null && ldtConsulta.Rows.Count > 0)
            {
                lcCodigo = Convert.ToString(ldtConsulta.Rows[ldtConsulta.Rows.Count - 1]["CODIGO"]).Trim();

                do
                {
                    lcCodigo = functions.FUNCTIONS._SumarCarRecursivo(lcCodigo);
                    llExisteCodigo = !_ExisteNumero(lcCodigo, tcTabla, tcTipo);
                    i += 1;
                } while (!llExisteCodigo && i <= 10);

                if (lcCodigo.Length > 2)
                    throw new Exception("No hay códigos de guía libres");

            }
            else
            {
                lcCodigo = "1".PadLeft(2, '0');
            }

            return lcCodigo;
        }

        internal bool _ExisteNumero(string tcCodigo, string tcTabla, string tcTipo = "")
        {
            bool llExiste = false;
            DataTable ldtConsulta = new DataTable();

            // A non-blank tcTipo adds the tipo filter, matching the listing in _ObtenerNumero.
            DB.SQLExec(" SELECT codigo FROM " + DB.SQLDatabase("GESTION", tcTabla) + " WHERE codigo = " + DB.SQLString(tcCodigo) + (!string.IsNullOrWhiteSpace(tcTipo) ? " AND tipo = " + DB.SQLString(tcTipo) + " " : " "), ref ldtConsulta);
            if (ldtConsulta.Rows.Count != 0)
            {
                llExiste = true;
            }

            return llExiste;
        }

        #endregion Funciones generadoras de codigos automáticos
        #endregion mètodes d'instància

        #region Funciones de control de arbol de estructura

        internal DisenoBalances_Anuales CrearNuevoNivel(DisenoBalances_Anuales nodoReferencia)
        {
            return _anuales.CrearNuevoNivel(nodoReferencia);
        }

        /// <summary>
        /// For T designs a new node gets one IS entry for each column, as CrearSociedadesFila does.
        /// </summary>
        internal DisenoBalances_Anuales CrearNuevoNodo(DisenoBalances_Anuales nodoReferencia)
        {
            DisenoBalances_Anuales anualesItem = _anuales.CrearNuevoNodo(nodoReferencia);

            if (_Pb == "T")
                CrearSociedadesFila(anualesItem._Clau);

            return anualesItem;
        }

        internal void SubirNodo(DisenoBalances_Anuales nodoReferencia)
        {
            _anuales.NodoSubir(nodoReferencia);
        }

        internal void BajarNodo(DisenoBalances_Anuales nodoReferencia)
        {
            _anuales.NodoBajar(nodoReferencia);
        }

        /// <summary>
        /// Builds the same columns as Imprimir from items that already carry their level. Example:
        /// Nivel 2 prefixes 10 spaces, so IndentDescription is not needed here.
        /// </summary>
        internal DataTable ToDataTableHerencia(List<DisenoBalances_ItemNiveles> items)
        {
            DataTable dataTable = CrearDatatableItems();

            items.ForEach(i =>
            {
                DataRow newRow = dataTable.NewRow();
                string definicion = new string(' ', i.Nivel * 5) + i.Negocio._Definicio;
                newRow.SetField("Definicion", definicion);
                newRow.SetField("Codigo", i.Negocio._Clau);
                newRow.SetField("Padre", i.Negocio._Pare);
                newRow.SetField("Tipo", i.Negocio._Fc);
                newRow.SetField("Condicion", i.Negocio._Condicion);
                newRow.SetField("Formula", i.Negocio._Descripcion);
                newRow.SetField("Adicional", i.Negocio._Formula);
                newRow.SetField("Grupo", i.Negocio._Fet);
                newRow.SetField("Notas", i.Negocio._Notas);


                switch (i.Negocio._Fc)
                {
                    case "F":
                        newRow.SetField("TipoNombre", "Fórmula");
                        break;
                    case "C":
                        newRow.SetField("TipoNombre", "Cuenta");
                        break;
                    default:
                        newRow.SetField("TipoNombre", "Título");
                        break;

                }

                switch (i.Negocio._Condicion)
                {
                    case (int)DisenoBalances_Anuales.CondicionInfo.NoInformada:
                        newRow.SetField("CondicionNombre", string.Empty);
                        break;
                    case (int)DisenoBalances_Anuales.CondicionInfo.Siempre:
                        newRow.SetField("CondicionNombre", "Siempre");
                        break;
                    case (int)DisenoBalances_Anuales.CondicionInfo.SiPositivo:
                        newRow.SetField("CondicionNombre", "Positivo");
                        break;
                    case (int)DisenoBalances_Anuales.CondicionInfo.SiNegativo:
                        newRow.SetField("CondicionNombre", "Negativo");
                        break;
                    default:
                        newRow.SetField("CondicionNombre", string.Empty);
                        break;
                }

                dataTable.Rows.Add(newRow);
            });

            return dataTable;
        }

        /// <summary>
        /// Shared schema for Imprimir and ToDataTableHerencia. Condicion is an int and Grupo a
        /// bool, so SetField values must convert to those types.
        /// </summary>
        private DataTable CrearDatatableItems()
        {
            DataTable dataTable = new DataTable();
            DataColumn clmDefinicion = new DataColumn("Definicion", typeof(string));
            DataColumn clmCodigo = new DataColumn("Codigo", typeof(string));
            DataColumn clmPadre = new DataColumn("Padre", typeof(string));
            DataColumn clmTipo = new DataColumn("Tipo", typeof(string));
            DataColumn clmCondicion = new DataColumn("Condicion", typeof(int));
            DataColumn clmFormula = new DataColumn("Formula", typeof(string));
            DataColumn clmFormulaAdicional = new DataColumn("Adicional", typeof(string));
            DataColumn clmGrupo = new DataColumn("Grupo", typeof(bool));
            DataColumn clmNotas = new DataColumn("Notas", typeof(string));
            DataColumn clmTipoNombre = new DataColumn("TipoNombre", typeof(string));
            DataColumn clmCondicionNombre = new DataColumn("CondicionNombre", typeof(string));


            dataTable.Columns.AddRange(new DataColumn[] { clmDefinicion, clmCodigo, clmPadre, clmTipo, clmCondicion, clmFormula, clmFormulaAdicional, clmGrupo, clmNotas, clmTipoNombre, clmCondicionNombre });

            return dataTable;
        }

        #endregion
    }
}
