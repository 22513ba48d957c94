/*
 * Defines three grid-backed editors nested in the customer form: a payment-term schedule stored in
 * Giro_cli, holiday periods stored in Vaca_cli, and delivery addresses. Each editor registers its
 * table columns in CrearEstructura, adding the optional tracking columns only when the table
 * actually has them, and hooks the grid's new-row event to seed default values. The line classes
 * Giro and Vacacion hold one row each and reach back to their editor through loParent, which the
 * framework assigns via _Parent; setters for key and business fields call the parent's
 * _Exportar_Null when a value really changes. Giros renumbers its rows in _Load and can emit a
 * delete-then-save script to copy a customer's schedule into another database.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using brinoria.ewbase;
using brinoria.interficies;
using System.ComponentModel;
using System.Data.SqlClient;
using brinoria.functions;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos.UserControls;
using brinoria.reports;
using brinoria.cliente;
using System.Windows.Forms;
using Microsoft.Win32;
using Unity;
using CallaBex.S50.CloudId;

namespace brinoria.cliente
{
    /// <summary>
    /// Forms para realizar el mantenimiento de los clientes
    /// </summary>
    public partial class Cliente : ewMante, IDirecciones, ITelefonos,IVacaciones,IDatosContacto, ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado, ICliente
    {
        #region ------------------------ Subclases ------------------------

        #region ---------- Giros ----------
        public partial class Giros : ewManteTRel<Giros.Giro, Giros.Clave>
        {
            /// <summary>
            /// Registers the columns of Giro_cli, mapping each grid property to its table column
            /// with an optional caption, column type and input mask.
            /// </summary>
            private void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "Giro_cli";
                _Condicion = "";

                // Three-digit mask limited to 0..999, used for both the row number and the
                // days-to-due column.
                ewMascara _Mask3 = new ewMascara("999") { _Rango_Max = 999, _Rango_Min = 0 };
                // Share of the amount as a percentage with two decimals, accepted only between
                // 0.01 and 100.00, so a zero share cannot be typed.
                ewMascara _Mask62 = new ewMascara("999.99") { _Rango_Max = 100.00m, _Rango_Min = 0.01m };

                //Campos que no dependen de la configuración
                _AddCampoTRel("_Cliente", "Cliente", false, true, false, "");
                // _NumGiro has no table column name; its value comes from the sequential numbering
                // done in _Load, not from the database.
                _AddCampoTRel("_NumGiro", "", true, false, false,("Nº previsión"), gridColumnsTypes.Número, _Mask3);
                // Duplicates are refused here at the column level, and the _Giro setter repeats
                // the check per line so grid edits are rejected immediately.
                _AddCampoTRel("_Giro", "Giro", true, true, true, ("Días de vencimiento"), gridColumnsTypes.Número, _Mask3)._PermiteDuplicados = false;
                _AddCampoTRel("_Porcentaje", "Prcreparto", true, true, true, ("% Reparto importe"), gridColumnsTypes.Número, _Mask62);
                _AddCampoTRel("_Linia", "Linea", false, true, false, "");

                //Añadimos los campos Modernizacion                
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid")) { _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_exp")) { _AddCampoTRel("_Guid_Exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importar")) { _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Exportar")) { _AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado")) { _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha")) { _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini")) { _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal")) { _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_Id")) { _AddCampoTRel("_Guid_Id", "Guid_Id", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
            }

            protected override void _Configurar_Grid()
            {
                // The base grid must be configured first so _ManteGrid exists before the new-row
                // handler is attached.
                base._Configurar_Grid();
                _ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(Giros_ManteGrid__DataSource_Row_New_Event);
            }

            /// <summary>
            /// Proposes the due-days of a new row as the previous row's due-days plus 30, e.g. a
            /// last row of 60 gives 90. The new row is the last one in the grid, so Rows.Count - 2
            /// is the row before it; with only the new row present the item keeps its default 0. A
            /// null cell converts to 0, giving 30.
            /// </summary>
            void Giros_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                int vnGiro = 0;
                if (this._ManteGrid._Grid.Rows.Count > 1)
                {
                    vnGiro = Convert.ToInt16(this._ManteGrid._Grid.Rows[this._ManteGrid._Grid.Rows.Count - 2].Cells["_Giro"].Value) + 30;
                    this._CurrentItem._Giro = vnGiro;
                }
            }

            public override void _Load()
            {
                // Base loading fills _Items first; only then can the rows be numbered.
                base._Load();
                int nNumGiro = 0;
                // Numbers rows 1, 2, 3... in _Items order, so _NumGiro always reflects list
                // position after a load rather than anything stored.
                foreach (Giro loItem in this._Items)
                {
                    nNumGiro += 1;
                    loItem._NumGiro = nNumGiro;
                }
            }

            /// <summary>
            /// Construye el fragmento SQL para copiar el item a la empresa seleccionada.
            /// </summary>
            protected override string CreateSQLTraspaso(string tcNextEjer)
            {
                // Builds the script that copies this customer's schedule into the database named
                // by tcNextEjer: first every row for the customer there is deleted, then each
                // current item is written with the statement from GetQuery_SaveItem. With no items
                // the result is an empty string, so rows already in the target are left as they
                // are.
                StringBuilder loSQL = new StringBuilder();

                if (_Items.Count > 0)
                {
                    // The customer filter key _Cliente._Valor limits the delete to this customer's
                    // rows only.
                    loSQL.AppendLine("DELETE FROM " + DB.SQLDatabase(tcNextEjer, this._Tabla) + " WHERE CLIENTE = " + DB.SQLString(this._Claves._Cliente._Valor) + ";");

                    _Items.ToList().ForEach(loItem => loSQL.AppendLine((GetQuery_SaveItem(loItem, tcNextEjer))));
                }
                return loSQL.ToString();
            }

            #region ---------- Giro ----------
            /// <summary>
            /// One payment-term row: due-days, line number, percentage share, and the optional
            /// tracking fields. Setters of _Cliente, _Giro and _Linia dereference loParent, so
            /// _Parent must be set before they are assigned.
            /// </summary>
            public class Giro : ILinTRel, ILineaGiro
            {
                string _cCliente = "";
                int _nGiro = 0;
                int _nLinia = 0;
                int _nNumGiro = 0;
                decimal _nPorcentaje = 0.00m;
                string _cGuid_Exp = "";
                string _cGuid = "";
                DateTime? _dImportar = null;
                DateTime? _dExportar = null;
                int _nCom_estado = 0;
                DateTime _dCom_fecha = new DateTime();
                DateTime _dCom_ini = new DateTime();
                string _cSucursal = "";
                string _cGuid_Id = "";
                /// <summary>
                /// Owning Giros editor, assigned through _Parent; used for the loading flag, the
                /// sibling list, grid refresh and _Exportar_Null.
                /// </summary>
                Giros loParent;

                public string _Cliente
                {
                    get { return _cCliente; }
                    set
                    {
                        // Only an actual change reaches the parent, so assigning the same code
                        // again leaves it untouched.
                        if (value != this._cCliente)
                        {
                            this._cCliente = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public int _Giro
                {
                    get { return _nGiro; }
                    set
                    {
                        if (loParent != null && this.loParent._bIsLoading == false && value != this._nGiro && this.loParent._Items.Where(g => (g._Linia.ToString() + g._Giro.ToString()) == (_Linia.ToString() + value.ToString())).Count() > 0)
                        {
                            FUNCTIONS._MessageBox("Ha introducido un valor que ya está asignado a otro registro.No se permiten valores duplicados en este campo.", "Verificar dato", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // On a duplicate the old value is restored and the grid column
                            // redrawn; the test below then sees no change and nothing is stored.
                            value = this._nGiro;
                            loParent._Refresh("_Giro");
                        }
                        // Reached with the original value after a rejected duplicate, so
                        // _Exportar_Null runs only for accepted changes.
                        if (value != this._nGiro)
                        {
                            this._nGiro = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public int _Linia
                {
                    get { return _nLinia; }
                    set
                    {
                        // As with _Cliente, only a real change of line number reaches the parent.
                        if (value != this._nLinia)
                        {
                            this._nLinia = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public int _NumGiro
                {
                    get { return _nNumGiro; }
                    // Plain storage, unlike _Cliente, _Giro and _Linia: setting the row number
                    // does not call _Exportar_Null.
                    set { this._nNumGiro = value; }
                }

                public decimal _Porcentaje
                {
                    get { return _nPorcentaje; }
                    // Range 0.01..100.00 comes from the grid mask; the setter itself stores any
                    // value and does not call _Exportar_Null.
                    set { this._nPorcentaje = value; }
                }

                #region ---------- Campos de modernización ----------
                /// <summary>
                /// The tracking properties below are plain storage, filled only when
                /// CrearEstructura registered the matching column.
                /// </summary>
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

                /// <summary>
                /// Si no hay override lo generamos para poder dar hacer el traspaso del campo.
                /// </summary>
                public string _Guid_Id
                {
                    // The conditional assignment caches the new upper-case GUID, so later reads
                    // return the same value instead of a fresh one each time.
                    get { return string.IsNullOrWhiteSpace(_cGuid_Id) ? _cGuid_Id = Guid.NewGuid().ToString().ToUpper() : _cGuid_Id; }
                    set { _cGuid_Id = value; }
                }

                #endregion

                public Giro() { }

                /// <summary>
                /// A row counts as complete whenever _Giro is not negative; since the default is 0,
                /// a freshly added row already qualifies.
                /// </summary>
                public bool Fila_Plena() { return (_Giro >= 0); }

                public object _Parent
                {
                    get { return loParent; }
                    // Accepts only a Giros instance; any other type throws InvalidCastException,
                    // while null is stored as is.
                    set { loParent = (Giros)value; }
                }
            }
            #endregion

            /// <summary>
            /// Key of the relation: _Cliente is a filter, so its _Valor selects the customer's
            /// rows, and _Linia is flagged as the line-number field.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Cliente { get; set; }
                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    _Cliente = new ClaveTRel();
                    _Cliente._EsFiltro = true;

                    _Linia = new ClaveTRel();
                    _Linia._EsCampoLinea = true;
                }
            }
        }
        #endregion

        #region---------------------Vacaciones------------------------

        /// <summary>
        /// Editor for a customer's holiday periods, each stored as start and end day/month text in
        /// Vaca_cli.
        /// </summary>
        public class Vacaciones : ewManteTRel<Vacaciones.Vacacion, Vacaciones.Clave>
        {
            public override string _NombreManteTRel
            {
                get
                {

                    // Fixed name this editor reports as _NombreManteTRel.
                    return "Vacaciones";
                }
            }
            public Vacaciones()
            {
                CrearEstructura();
            }

            /// <summary>
            /// The structure must exist before the customer key is set, because _Claves is used
            /// right after CrearEstructura.
            /// </summary>
            public Vacaciones(string tcCodigoCliente)
            {
                CrearEstructura();
                this._Claves._Cliente._Valor = tcCodigoCliente;
            }
            /// <summary>
            /// Registers the columns of Vaca_cli; start and end are formatted text with the mask
            /// 99/99 rather than dates, so no year is stored.
            /// </summary>
            private void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "Vaca_cli";

                _Condicion = "";

                //Campos que no dependen de la configuración
                _AddCampoTRel("_Cliente", "Cliente", false, true, false, "");
                _AddCampoTRel("_Inicio", "Inicio", true, true, true, ("Inicio"),gridColumnsTypes.TextoFormateado,"99/99");
                _AddCampoTRel("_Final", "Final", true, true, true, ("Final"),gridColumnsTypes.TextoFormateado,"99/99");
                _AddCampoTRel("_Linia", "Linea", false, true, false, "");

                //Añadimos los campos Modernizacion                
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid")) { _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importar")) { _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_exp")) { _AddCampoTRel("_Guid_Exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Exportar")) { _AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado")) { _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha")) { _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini")) { _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal")) { _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_Id")) { _AddCampoTRel("_Guid_Id", "Guid_Id", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, ""); }
            }

            protected override void _Configurar_Grid()
            {
                // The base grid must be configured before the new-row handler can be attached to
                // _ManteGrid.
                base._Configurar_Grid();
                _ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(Vacaciones_ManteGrid__DataSource_Row_New_Event);
            }


            /// <summary>
            /// A new row gets five spaces in both dates, matching the width of 99/99. These go
            /// through the setters: five spaces are whitespace, so the format check is skipped,
            /// _Validad_Periodo returns true, and both blanks are stored.
            /// </summary>
            void Vacaciones_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                this._CurrentItem._Inicio = new string(' ',5);
                this._CurrentItem._Final = new string(' ',5);
            }
            #region ---------- Vacacion ----------
            /// <summary>
            /// One holiday period as two dd/mm strings. Every assignment to _Inicio or _Final is
            /// checked against the other end, and a rejected value leaves the old one in place
            /// after a warning.
            /// </summary>
            public class Vacacion : ILinTRel
            {
                string _cCliente = "";
                string _cInicio = "";
                string _cFinal = "";
                int _nLinia = 0;
                string _cGuid_Exp = "";
                string _cGuid = "";
                DateTime? _dImportar = null;
                DateTime? _dExportar = null;
                int _nCom_estado = 0;
                DateTime _dCom_fecha = new DateTime();
                DateTime _dCom_ini = new DateTime();
                string _cSucursal = "";
                string _cGuid_Id = "";
                Vacaciones loParent;

                /// <summary>
                /// Returns false only when both ends are fully entered and form an invalid period;
                /// blank, "/" alone or values not five characters long after trimming are accepted
                /// as not yet complete. Digits are read at positions 0-1 for the day and 3-4 for
                /// the month, e.g. "15/07" gives day 15, month 7.
                /// </summary>
                private bool _Validad_Periodo(string tcInicio, string tcFinal)
                {
                    bool lbCorrecto = true;

                    if (string.IsNullOrWhiteSpace(tcInicio) == false && string.IsNullOrWhiteSpace(tcFinal) == false && tcInicio.Trim() != "/" && tcFinal.Trim() != "/" && tcInicio.Trim().Length==5 && tcFinal.Trim().Length==5)
                    {
                        Int32 lnDiaInicio = Convert.ToInt32(tcInicio.Substring(0, 2));
                        Int32 lnMesInicio = Convert.ToInt32(tcInicio.Substring(3, 2));
                        Int32 lnDiaFinal = Convert.ToInt32(tcFinal.Substring(0, 2));
                        Int32 lnMesFinal = Convert.ToInt32(tcFinal.Substring(3, 2));

                        // Any zero day or month, such as "00/07", is treated as incomplete and the
                        // period is accepted unchecked.
                        if (lnDiaInicio != 0 && lnDiaFinal != 0 && lnMesInicio != 0 && lnMesFinal != 0)
                        {

                            // Both ends are compared within one year: 15/07 to 31/08 passes, 20/08
                            // to 10/08 fails, and a period over year end such as 20/12 to 10/01
                            // fails too.
                            if (lnMesInicio > lnMesFinal || (lnMesInicio == lnMesFinal && lnDiaInicio > lnDiaFinal))
                            {
                                lbCorrecto = false;
                            }
                            else
                            {
                                if (_Validar_Dia_Mes(lnDiaInicio, lnMesInicio, lnDiaFinal, lnMesFinal) == false)
                                {
                                    lbCorrecto = false;
                                }
                            }
                        }
                    }
                    return lbCorrecto;
                }

                /// <summary>
                /// Checks that each day fits its month. Months above 12 return false before
                /// DateTime.DaysInMonth is called, which would otherwise throw for month 13.
                /// </summary>
                private bool _Validar_Dia_Mes(int tnDiaIni, int tnMesIni, int tnDiaFin, int tnMesFin)
                {
                    int lnUltimoDia = 0;

                    if (tnMesIni > 12 || tnMesFin > 12) return false; //Retornar false si el mes supera 12.

                    // Month length is taken from the current year; a 28-day February is raised to
                    // 29 so 29/02 is accepted in any year. Example: 31/04 fails because April has
                    // 30 days.
                    lnUltimoDia = DateTime.DaysInMonth(DateTime.Today.Year, tnMesIni);
                    if (lnUltimoDia == 28) lnUltimoDia = 29;
                    if (tnDiaIni > lnUltimoDia) return false; //Si el día supera el ultimo día del mes devolverá false

                    lnUltimoDia = DateTime.DaysInMonth(DateTime.Today.Year, tnMesFin);
                    if (lnUltimoDia == 28) lnUltimoDia = 29;
                    if (tnDiaFin > lnUltimoDia) return false; //Si el día supera el ultimo día del mes devolverá false
                    return true;
                }

                public string _Cliente
                {
                    get { return _cCliente; }
                    set
                    {
                        if (value != this._cCliente)
                        {
                            this._cCliente = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public string _Inicio
                {
                    get { return _cInicio; }
                    set
                    {
                        // Assigning the current start again does nothing, so no message and no
                        // _Exportar_Null.
                        if (value != this._cInicio)
                        {

                            // A non-blank value other than "/" must be exactly five characters
                            // after trimming; otherwise a warning is shown and the old start is
                            // kept.
                            if (string.IsNullOrWhiteSpace(value) == false && value.Trim() != "/" && value.Trim().Length != 5)
                            {
                                FUNCTIONS._MessageBox("La fecha inicial del periodo vacacional " + value.Trim() + " no tiene un formato correcto.", "Mantenimiento clientes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // The new start is checked against the stored end, e.g. with end
                            // 10/08, a start of 20/08 is rejected.
                            if (_Validad_Periodo(value, this._cFinal))
                            {
                                _cInicio = value;
                                this.loParent._Exportar_Null();
                            }
                            else
                            {
                                FUNCTIONS._MessageBox("La fecha introducida debe estar en un valor correcto por día y mes. Además, la fecha inicial del periodo vacacional no puede ser superior a la fecha final.", "Mantenimiento clientes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }

                public string _Final
                {
                    get { return _cFinal; }
                    set
                    {
                        // Unlike _Inicio there is no equality test first, so assigning the same
                        // end again still validates and still calls _Exportar_Null.
                        if (string.IsNullOrWhiteSpace(value) == false && value.Trim() != "/" && value.Trim().Length != 5)
                        {
                            FUNCTIONS._MessageBox("La fecha final del periodo vacacional " + value.Trim() + " no tiene un formato correcto.", "Mantenimiento clientes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }    
                        // The new end is checked against the stored start, so a start of 20/08
                        // rejects an end of 10/08.
                        if(_Validad_Periodo(this._cInicio, value))
                        {
                            _cFinal = value;
                            this.loParent._Exportar_Null();
                        }
                        else
                        {
                            FUNCTIONS._MessageBox("La fecha introducida debe estar en un valor correcto por día y mes. Además, la fecha final del periodo vacacional no puede ser inferior a la fecha inicial.", "Mantenimiento clientes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }

                public int _Linia
                {
                    get { return _nLinia; }
                    set
                    {
                        // Only a real change of line number reaches the parent.
                        if (value != this._nLinia)
                        {
                            this._nLinia = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                #region ---------- Campos de modernización ----------
                /// <summary>
                /// The tracking properties below are plain storage, filled only when
                /// CrearEstructura registered the matching column.
                /// </summary>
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

                /// <summary>
                /// Si no hay override lo generamos para poder dar hacer el traspaso del campo.
                /// </summary>
                public string _Guid_Id
                {
                    // The conditional assignment caches the generated upper-case GUID, so every
                    // read after the first returns the same value.
                    get { return string.IsNullOrWhiteSpace(_cGuid_Id) ? _cGuid_Id = Guid.NewGuid().ToString().ToUpper() : _cGuid_Id; }
                    set { _cGuid_Id = value; }
                }

                #endregion
                public Vacacion() { }

                /// <summary>
                /// Both ends must hold something other than whitespace, so a new row seeded with
                /// five spaces stays incomplete until both dates are typed.
                /// </summary>
                public bool Fila_Plena() { return !string.IsNullOrWhiteSpace(_Inicio) && !string.IsNullOrWhiteSpace(_Final); }

                public object _Parent
                {
                    get { return loParent; }
                    // Accepts only a Vacaciones instance; any other type throws
                    // InvalidCastException.
                    set { loParent = (Vacaciones)value; }
                }
            }
            #endregion

            /// <summary>
            /// Same key layout as Giros.Clave: customer as filter, _Linia as the line-number field.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Cliente { get; set; }
                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    _Cliente = new ClaveTRel();
                    _Cliente._EsFiltro = true;

                    _Linia = new ClaveTRel();
                    _Linia._EsCampoLinea = true;
                }
            }
        }
        #endregion  
     
        #region ---------- Direcciones ----------
        public partial class Direcciones : ewManteTRel<Direcciones.Direccion, Direcciones.Clave>    
        {
            /// <summary>
            /// Read from the global variable wl_torbetro once per editor instance, as a field
            /// initializer before the constructor body runs; a null result converts to false.
            /// </summary>
            private Boolean lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            public override string _NombreManteTRel
            {
                get
                {

                    // Fixed name this editor reports as _NombreManteTRel.
                    return "Direcciones";
                }
            }
            public Direcciones()
            {
                CrearEstructura();
            }

            public Direcciones(string tcCodigoCliente)
            {
                // As in Vacaciones, the structure is built before the customer code is placed in
                // the filter key.
                CrearEstructura();
                this._Claves._Cliente._Valor = tcCodigoCliente;
            }
        }
        #endregion

        #endregion

    }
}
