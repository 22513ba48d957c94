/*
 * Keeps the rows of table FPag_Gir in the Comunes database for one payment method: each Giro row
 * holds days to maturity and a percentage share of the amount, and Clave marks _FPag as the filter
 * and _Linia as the line field. CrearEstructura registers the columns for each new instance,
 * adding the optional tracking columns only when the table has them. The grid gives a new row the
 * previous row's days plus 30, and _Load numbers the loaded rows from 1. Each Giro reaches back
 * through its _Parent to reject duplicate days and to call _Exportar_Null when a stored value
 * changes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.objetos.UserControls;
using System.Windows.Forms;

namespace brinoria.cliente
{
    /// <summary>
    /// Row collection edited in a grid through the ewManteTRel base, with Giro as the row type and
    /// Clave as the key; the two constructors differ only in whether the _FPag key value is set.
    /// </summary>
    public class GirosFPag : ewManteTRel<GirosFPag.Giro, GirosFPag.Clave>
    {
        public override string _NombreManteTRel
        {
            get { return "Giros"; }
        }

        public GirosFPag()
            : base()
        {
            CrearEstructura();
        }

        /// <summary>
        /// CrearEstructura runs first because it creates the columns; the payment method code then
        /// goes into the _FPag key, which Clave marks as the filter.
        /// </summary>
        public GirosFPag(string tcCodigoFPago)
            : base()
        {
            CrearEstructura();
            _Claves._FPag._Valor = tcCodigoFPago;
        }

        private void CrearEstructura()
        {
            _DataBase = "Comunes";
            _Tabla = "FPag_Gir";
            _Condicion = "";

            // Whole-number mask for the days and row-number columns, limited to 0 through 999.
            ewMascara loMascara999 = new ewMascara("999");
            loMascara999._Rango_Max = 999;
            loMascara999._Rango_Min = 0;

            // Percentage mask: a share may be 0.01 to 100.00, so a zero share is out of range.
            ewMascara loMascara999_99 = new ewMascara("999.99");
            loMascara999_99._Rango_Max = 100.00M;
            loMascara999_99._Rango_Min = 0.01M;
            
            _AddCampoTRel("_FPag", "FPag", false, true, false, "", gridColumnsTypes.Texto);
            // _NumGiro has an empty column name; its value comes from the numbering in _Load.
            _AddCampoTRel("_NumGiro", "", true, false, false, "Nº previsión", gridColumnsTypes.Número, loMascara999);
            // _PermiteDuplicados is turned off on the days column, and the _Giro setter also
            // rejects a value already used by another row.
            _AddCampoTRel("_Giro", "Giro", true, true, true, "Días de vencimiento", gridColumnsTypes.Número, loMascara999)._PermiteDuplicados = false;
            // The percentage column takes the remaining grid width through the Fill size mode.
            _AddCampoTRel("_Porcentaje", "Prcreparto", DataGridViewAutoSizeColumnMode.Fill, true, true, true, "% Reparto importe", gridColumnsTypes.Número, loMascara999_99);
            _AddCampoTRel("_Linia", "Linea", false, true, false, "", gridColumnsTypes.Texto);

            // Each optional column is registered only when DB.SQLExisteCampo finds it in FPag_Gir,
            // so the same class works on tables with or without these columns; all of them are
            // hidden, updatable and not editable.
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid"))
            {
                _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_exp"))
            {
                _AddCampoTRel("_Guid_Exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importar"))
            {
                _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Exportar"))
            {
                _AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
            {
                _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
            {
                _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
            {
                _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal"))
            {
                _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_Id"))
            {
                _AddCampoTRel("_Guid_Id", "Guid_Id", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

        }

        protected override void _Configurar_Grid()
        {
            base._Configurar_Grid();

            // Attached after base._Configurar_Grid, so new grid rows get a default number of days.
            this._ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(Giros_ManteGrid__DataSource_Row_New_Event);
        }

        private void Giros_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
        {
            int lnGiro = 0;
            // Runs only when the grid already has more than one row; the value comes from the row
            // at Count - 2. For example, with rows of 30 and 60 days plus the new one, Count is 3,
            // row 1 holds 60 and the new row gets 90.
            if (_ManteGrid._Grid.Rows.Count > 1)
            {
                //Cogemos el valor de la línea anterior y le sumamos 30 
                lnGiro = Convert.ToInt16(_ManteGrid._Grid.Rows[_ManteGrid._Grid.Rows.Count - 2].Cells["_Giro"].Value) + 30;
                // Assigning through _CurrentItem sends the default through the _Giro setter and
                // its duplicate check.
                _CurrentItem._Giro = lnGiro;
            }
            
        }

        /// <summary>
        /// After the base loads the rows, numbers them 1, 2, 3 and so on in _Items order; the count
        /// starts again from 1 on each load.
        /// </summary>
        public override void _Load()
        {
            base._Load();

            int lnNumGiro = 0;
            foreach (Giro loGiro in _Items)
            {
                lnNumGiro++;
                loGiro._NumGiro = lnNumGiro;
            }
        }

        /// <summary>
        /// One row of the list. The _FPag, _Giro and _Linia setters call the parent's
        /// _Exportar_Null when the value changes, so _Parent must be set before any of them is
        /// given a new value; the other setters only store the value.
        /// </summary>
        public class Giro : ILinTRel, ILineaGiro
        {
            private string _cFPag = "";
            private int _nGiro = 0;
            private int _nLinia;
            private int _nNumGiro = 0;
            private decimal _nPorcentaje = 0.00M;
            private string _cGuid_Exp = "";
            private string _cGuid = "";
            private DateTime? _dImportar;
            private DateTime? _dExportar;
            private int _nCom_estado;
            private DateTime _dCom_fecha;
            private DateTime _dCom_ini;
            private string _cSucursal = "";
            private string _cGuid_Id = "";
            private GirosFPag loParent;

            public string _FPag
            {
                get { return _cFPag; }
                set
                {
                    if (value != _cFPag)
                    {
                        _cFPag = value;
                        loParent._Exportar_Null();
                    }

                }
            }

            public int _Giro
            {
                get { return _nGiro; }
                set
                {
                    // The duplicate check is skipped while the parent is loading, so rows read
                    // from the table are taken as they are; it is also skipped when the value is
                    // unchanged.
                    if (loParent != null && !loParent._bIsLoading && value != _nGiro)
                    {
                        // The match looks for any other row of this payment method with the same
                        // days to maturity.
                        int casos = loParent._Items.Where(g => g != this && g._Giro == value).Count();

                        if (casos > 0)
                        {
                            FUNCTIONS._MessageBox("Ha introducido un valor que ya está asignado a otro registro.No se permiten valores duplicados en este campo.",
                                                  "Verificar dato",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error);
                            // Rejecting puts the old value back: with rows of 30 and 60 days,
                            // typing 30 on the second row shows the message, keeps 60 and
                            // refreshes the _Giro column so the grid shows 60 again.
                            value = _nGiro;
                            loParent._Refresh("_Giro");
                        }
                    }

                    // After a rejection value equals _nGiro, so nothing is stored and
                    // _Exportar_Null is not called.
                    if (value != _nGiro)
                    {
                        _nGiro = value;
                        loParent._Exportar_Null();
                    }
                }
            }

            public int _Linia
            {
                get { return _nLinia; }
                set
                {
                    if (value != _nLinia)
                    {
                        _nLinia = value;
                        loParent._Exportar_Null();
                    }
                }
            }

            /// <summary>
            /// Row number set by _Load; setting it or _Porcentaje does not call _Exportar_Null.
            /// </summary>
            public int _NumGiro
            {
                get { return _nNumGiro; }
                set { _nNumGiro = value; }
            }

            public decimal _Porcentaje
            {
                get { return _nPorcentaje; }
                set { _nPorcentaje = value; }
            }

            public string _Guid_Exp
            {
                get { return _cGuid_Exp; }
                set { _cGuid_Exp = value; }
            }
            public string _Guid
            {
                get { return _cGuid; }
                set { _cGuid = value; }
            }
            public DateTime? _Importar
            {
                get { return _dImportar; }
                set { _dImportar = value; }
            }
            public DateTime? _Exportar
            {
                get { return _dExportar; }
                set { _dExportar = value; }
            }
            public int _Com_estado
            {
                get { return _nCom_estado; }
                set { _nCom_estado = value; }
            }
            public DateTime _Com_fecha
            {
                get { return _dCom_fecha; }
                set { _dCom_fecha = value; }
            }
            public DateTime _Com_ini
            {
                get { return _dCom_ini; }
                set { _dCom_ini = value; }
            }
            public string _Sucursal
            {
                get { return _cSucursal; }
                set { _cSucursal = value; }
            }
            public string _Guid_Id
            {
                get
                {
                    // Created on first read when empty or whitespace, as an upper-case GUID, and
                    // kept so later reads return the same value.
                    if (String.IsNullOrWhiteSpace(_cGuid_Id))
                    {
                        _cGuid_Id = Guid.NewGuid().ToString().ToUpper();
                    }
                    return _cGuid_Id;
                }
                set { _cGuid_Id = value; }
            }

            public Giro()
                : base()
            {
            }

            /// <summary>
            /// A row counts as filled when its days are zero or more, so a new row with the default
            /// 0 qualifies.
            /// </summary>
            public bool Fila_Plena()
            {
                return _Giro >= 0;
            }

            /// <summary>
            /// The setter casts to GirosFPag, so assigning any other type throws
            /// InvalidCastException; null is accepted.
            /// </summary>
            public object _Parent
            {
                get
                {
                    return loParent;
                    
                }
                set
                {
                    loParent = (GirosFPag)value;
                }
            }

        }

        /// <summary>
        /// Key for the rows: _FPag is marked as the filter and _Linia as the line field.
        /// </summary>
        public class Clave : IClaves
        {

            public ClaveTRel _FPag { get; set; }
            public ClaveTRel _Linia { get; set; }

            public Clave()
                : base()
            {
                _FPag = new ClaveTRel();
                _FPag._EsFiltro = true;

                _Linia = new ClaveTRel();
                _Linia._EsCampoLinea = true;
            }
        }
    }
}
