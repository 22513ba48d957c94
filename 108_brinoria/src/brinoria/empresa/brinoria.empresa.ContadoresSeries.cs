/*
 * Shows, for each numbering series of the current company, its document counters in an editable
 * grid and writes edited counters back. CrearEstructura declares the grid fields. _Load fills one
 * ContadorSerie per series, using a query whose column aliases match those field column names.
 * _Save turns every item back into UPDATE statements and runs them as one batch. The ContadoresTPV
 * flag switches both the counter columns and the document type codes, so _Load and _Save must stay
 * paired on each column's type code.
 */
using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.empresa
{
    public partial class Empresa
    {
        public partial class ContadoresSerie : ewManteTRel<ContadoresSerie.ContadorSerie, ContadoresSerie.Clave>
        {

            /// <summary>
            /// Se crea la estructura del mantenimiento no dependiente
            /// </summary>
            private void CrearEstructura()
            {
                _DataBase = "GESTION";
                _Tabla = "SERIES";
                _Condicion = "";

                // A single integer mask is passed to every counter column, so all counters share
                // the same range: 0 up to the bound chosen below.
                ewMascara mascNumero999999999 = new ewMascara();
                mascNumero999999999._Rango_Min = 0;

                // The upper bound depends on the global "wl_torbetro" flag: 200000000 when it is true,
                // 99999999 otherwise. The lower bound is always 0, so negative counters are
                // rejected by the mask.
                mascNumero999999999._Rango_Max = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? 200000000 : 99999999;

                ewMascara mascNumero = mascNumero999999999;
                mascNumero._Mascara_Net = "";

                //propiedades de los campos
                _AddCampoTRel("_Empresa", "EMPRESA", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto);
                // The key fields _Empresa (column EMPRESA) and _Serie (column CODIGO) are hidden
                // and not editable, yet updatable. Their column names are the ones _Load selects.
                _AddCampoTRel("_Serie", "CODIGO", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto);
                // _Nombre fills the remaining grid width and is read-only. _Load fills it with the
                // series code and name joined, e.g. code 01 and name Norte give "01 - Norte".
                _AddCampoTRel("_Nombre", "NOMBRE",
                              ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                              DataGridViewAutoSizeColumnMode.Fill,
                              "Nombre", gridColumnsTypes.Texto
                              );
                // Outside TPV mode four editable counter columns come first, while TPV mode adds
                // only _Tickets. _Facturas is appended last in both modes.
                if (!ContadoresTPV)
                {
                    _AddCampoTRel("_Albaranes", "ALBARANES",
                                  ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si,
                                  "Albaranes", gridColumnsTypes.Entero, mascNumero
                                  );
                    _AddCampoTRel("_Pedidos", "PEDIDOS",
                                  ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si,
                                  "Pedidos", gridColumnsTypes.Entero, mascNumero
                                  );
                    _AddCampoTRel("_Presupuestos", "PRESUPUESTOS",
                                  ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si,
                                  "Presupuestos", gridColumnsTypes.Entero, mascNumero);

                    _AddCampoTRel("_Depositos", "DEPOSITOS",
                                  ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Depósitos",
                                  gridColumnsTypes.Entero, mascNumero
                                  );
                }
                else
                {
                    _AddCampoTRel("_Tickets", "TICKETS",
                                  ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si,
                                  "Tickets", gridColumnsTypes.Entero, mascNumero
                                  );
                }
                _AddCampoTRel("_Facturas", "FACTURAS",
                              ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si,
                              "Facturas", gridColumnsTypes.Entero, mascNumero
                              );
            }
            /// <summary>
            /// Loads one row per series code of the LETRAS table in COMUNES, each with the counters
            /// this company holds for it in SERIES. A before-addon returning false cancels the call
            /// before any query is built or items are loaded.
            /// </summary>
            public override void _Load()
            {
                string lcSql;
                String lcParametrosBefore = "";
                String lcAddonBefore = "";

                if (!_Addons_Load(TipoExecute.Before, ref lcParametrosBefore, ref lcAddonBefore, String.Empty, String.Empty))
                {
                    return;
                }

                // Format placeholders: {0} is the escaped company code, {1} the series list table
                // aliased l, and {2} the counters table. Each counter is a correlated subquery on
                // company, series and document type.
                lcSql = "SELECT CODIGO + ' - ' + NOMBRE as NOMBRE, ";
                if (!ContadoresTPV)
                {
                    // These type codes must match _Save: 1 is ALBARANES, 2 PEDIDOS, 3
                    // PRESUPUESTOS, 4 DEPOSITOS and 7 FACTURAS.
                    lcSql += " (SELECT ISNULL(CONTADOR, 0) FROM {2}  WHERE EMPRESA='{0}' AND SERIE= l.CODIGO  AND TIPODOC = 1 ) AS ALBARANES, ";
                    lcSql += " (SELECT ISNULL(CONTADOR, 0) FROM {2} WHERE EMPRESA='{0}'  AND SERIE = l.CODIGO  AND TIPODOC=2 ) AS PEDIDOS, ";
                    lcSql += " (SELECT ISNULL(CONTADOR, 0) FROM {2} WHERE EMPRESA='{0}'  AND SERIE = l.CODIGO  AND TIPODOC=3 ) AS PRESUPUESTOS, ";
                    lcSql += " (SELECT ISNULL(CONTADOR, 0) FROM {2} WHERE EMPRESA='{0}'  AND SERIE = l.CODIGO  AND TIPODOC=4 ) AS DEPOSITOS,  ";
                    lcSql += " (SELECT ISNULL(CONTADOR, 0) FROM {2} WHERE EMPRESA='{0}'  AND SERIE = l.CODIGO  AND TIPODOC=7 ) AS FACTURAS  ";
                }
                else
                {
                    // In TPV mode type 6 feeds TICKETS and type 8 feeds FACTURAS, so the FACTURAS
                    // column reads a different counter in each mode.
                    lcSql += " (SELECT ISNULL(CONTADOR, 0) FROM {2} WHERE EMPRESA='{0}'  AND SERIE = l.CODIGO  AND TIPODOC = 6 ) AS TICKETS,  ";
                    lcSql += " (SELECT ISNULL(CONTADOR, 0) FROM {2} WHERE EMPRESA='{0}'  AND SERIE = l.CODIGO  AND TIPODOC = 8 ) AS FACTURAS  ";
                }

                // EMPRESA is a constant column holding the company code, so every loaded item
                // carries it. Rows come ordered by series code.
                lcSql += " , CODIGO, '{0}' as EMPRESA FROM {1} AS l ORDER BY CODIGO ";

                // The company code has its single quotes doubled before it lands inside the quoted
                // literal, e.g. a'b is sent as 'a''b'.
                lcSql = string.Format(lcSql, EscaparComillas(_CodigoEmpresa), brinoria.db.DB.SQLDatabase("COMUNES", "LETRAS"), brinoria.db.DB.SQLDatabase("GESTION", "SERIES"));

                _LoadItems(lcSql, "");

                String lcParametrosAfte = "";
                String lcAddonAfter = "";

                // The after-addons are reached only when the load was not cancelled, and their
                // result is ignored.
                _Addons_Load(TipoExecute.After, ref lcParametrosAfte, ref lcAddonAfter, String.Empty, String.Empty);
            }

            /// <summary>
            /// Guardar el mantenimiento dependiente
            /// </summary>
            /// <returns></returns>
            public override bool _Save()
            {
                // Builds one batch with a semicolon-terminated UPDATE per counter of every item:
                // five per series outside TPV mode and two in TPV mode, so 3 series give 15 or 6
                // statements. A before-addon returning false makes the method return false with
                // nothing written.
                String lcSql = "";

                if (!_Addons_Save(TipoExecute.Before))
                {
                    return false;
                }

                // Each UPDATE only changes an existing row of SERIES for that company, series and
                // type. A missing row is not created here.
                foreach (ContadoresSerie.ContadorSerie loItem in _Items)
                {
                    if (!ContadoresTPV)
                    {
                        // The counter value goes into a quoted literal and the series code is
                        // escaped like the company code. The type codes mirror those read by
                        // _Load.
                        lcSql = lcSql + string.Format("UPDATE {0} SET CONTADOR = '{1}' WHERE EMPRESA = '{2}' AND SERIE = '{3}' AND TIPODOC = {4} ", brinoria.db.DB.SQLDatabase("GESTION", "SERIES"), loItem._Albaranes, EscaparComillas(_CodigoEmpresa), EscaparComillas(loItem._Serie), 1) + ";";

                        lcSql = lcSql + string.Format("UPDATE {0} SET CONTADOR = '{1}' WHERE EMPRESA = '{2}' AND SERIE = '{3}' AND TIPODOC = {4} ", brinoria.db.DB.SQLDatabase("GESTION", "SERIES"), loItem._Pedidos, EscaparComillas(_CodigoEmpresa), EscaparComillas(loItem._Serie), 2) + ";";

                        lcSql = lcSql + string.Format("UPDATE {0} SET CONTADOR = '{1}' WHERE EMPRESA = '{2}' AND SERIE = '{3}' AND TIPODOC = {4} ", brinoria.db.DB.SQLDatabase("GESTION", "SERIES"), loItem._Presupuestos, EscaparComillas(_CodigoEmpresa), EscaparComillas(loItem._Serie), 3) + ";";

                        lcSql = lcSql + string.Format("UPDATE {0} SET CONTADOR = '{1}' WHERE EMPRESA = '{2}' AND SERIE = '{3}' AND TIPODOC = {4} ", brinoria.db.DB.SQLDatabase("GESTION", "SERIES"), loItem._Depositos, EscaparComillas(_CodigoEmpresa), EscaparComillas(loItem._Serie), 4) + ";";

                        lcSql = lcSql + string.Format("UPDATE {0} SET CONTADOR = '{1}' WHERE EMPRESA = '{2}' AND SERIE = '{3}' AND TIPODOC = {4} ", brinoria.db.DB.SQLDatabase("GESTION", "SERIES"), loItem._Facturas, EscaparComillas(_CodigoEmpresa), EscaparComillas(loItem._Serie), 7) + ";";
                    }
                    else
                    {
                        lcSql = lcSql + string.Format("UPDATE {0} SET CONTADOR = '{1}' WHERE EMPRESA = '{2}' AND SERIE = '{3}' AND TIPODOC = {4} ", brinoria.db.DB.SQLDatabase("GESTION", "SERIES"), loItem._Tickets, EscaparComillas(_CodigoEmpresa), EscaparComillas(loItem._Serie), 6) + ";";

                        lcSql = lcSql + string.Format("UPDATE {0} SET CONTADOR = '{1}' WHERE EMPRESA = '{2}' AND SERIE = '{3}' AND TIPODOC = {4} ", brinoria.db.DB.SQLDatabase("GESTION", "SERIES"), loItem._Facturas, EscaparComillas(_CodigoEmpresa), EscaparComillas(loItem._Serie), 8) + ";";
                    }
                }
                // The after-addons are called once the batch is built and before it is executed,
                // and their result is not checked.
                _Addons_Save(TipoExecute.After);

                // With no items the batch stays empty, and the method reports success without
                // calling the database.
                if (string.IsNullOrWhiteSpace(lcSql))
                {
                    return true;
                }
                return brinoria.db.DB.SQLExec(lcSql);
            }

            /// <summary>
            /// Duplica las comillas simples de un valor para usarlo dentro de un literal SQL
            /// </summary>
            /// <param name="tcValor">Valor a escapar</param>
            /// <returns></returns>
            private static string EscaparComillas(string tcValor)
            {
                // A null value is returned as null. Otherwise each single quote becomes two, e.g.
                // x'y'z becomes x''y''z.
                if (tcValor == null)
                    return null;

                return tcValor.Replace("'", "''");
            }

            /// <summary>
            /// Key of a row: only the company part is flagged as a filter, the series part is not.
            /// </summary>
            public class Clave : IClaves
            {
                /// <summary>
                /// Constructor de la clave de trabajo Tabla principal
                /// </summary>
                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Serie = new ClaveTRel();
                    _Serie._EsFiltro = false;
                }

                /// <summary>
                /// Codigo de la empresa
                /// </summary>
                public ClaveTRel _Empresa { get; set; }

                /// <summary>
                /// Codigo de serie
                /// </summary>
                public ClaveTRel _Serie { get; set; }
            }

            /// <summary>
            /// One grid row, holding the series identity plus one int counter per document type.
            /// Strings default to empty and counters to 0. Only the counters of the current mode
            /// appear in the grid and are saved.
            /// </summary>
            public class ContadorSerie : ILinTRel
            {
                #region Propiedades privadas

                private string _cEmpresa = String.Empty;
                private string _cDefinicion = String.Empty;
                private string _cSerie = String.Empty;
                private int _nContadorAlbaranes = 0;
                private int _nContadorPedidos = 0;
                private int _nContadorFacturas = 0;
                private int _nContadorPresupuestos = 0;
                private int _nContadorDepositos = 0;
                private int _nContadorTickets = 0;

                private bool _lDeleted = false;
                private brinoria.empresa.Empresa.ContadoresSerie _oParent = null;
                #endregion

                #region Propiedades publicas del público
                public ContadorSerie() { }

                /// <summary>
                /// Codigo de la empresa
                /// </summary>
                public String _Empresa
                {
                    get { return _cEmpresa; }
                    set { _cEmpresa = value; }
                }

                /// <summary>
                /// Codigo de serie
                /// </summary>
                public String _Serie
                {
                    get { return _cSerie; }
                    set { _cSerie = value; }
                }


                /// <summary>
                /// Definición de la serie
                /// </summary>
                public String _Nombre
                {
                    // Backed by _cDefinicion, the field Fila_Plena tests.
                    get { return _cDefinicion; }
                    set { _cDefinicion = value; }
                }

                /// <summary>
                /// Contador serie albaranes
                /// </summary>
                public int _Albaranes
                {
                    get { return _nContadorAlbaranes; }
                    set { _nContadorAlbaranes = value; }
                }
                /// <summary>
                /// Contador serie depositos
                /// </summary>
                public int _Depositos
                {
                    get { return _nContadorDepositos; }
                    set { _nContadorDepositos = value; }
                }
                /// <summary>
                /// Contador serie Presupuestos
                /// </summary>
                public int _Presupuestos
                {
                    get { return _nContadorPresupuestos; }
                    set { _nContadorPresupuestos = value; }
                }

                /// <summary>
                /// Contador serie facturas
                /// </summary>
                public int _Facturas
                {
                    get { return _nContadorFacturas; }
                    set { _nContadorFacturas = value; }
                }

                /// <summary>
                /// Contador serie pedidos
                /// </summary>
                public int _Pedidos
                {
                    get { return _nContadorPedidos; }
                    set { _nContadorPedidos = value; }
                }

                /// <summary>
                /// Contador de la serie tickets
                /// </summary>
                public int _Tickets
                {
                    get { return _nContadorTickets; }
                    set { _nContadorTickets = value; }
                }

                /// <summary>
                /// Propiedad necesaria para la clase que hereda de ILinTRel 
                /// Si es true se marca la linea para que se borre del array
                /// </summary>
                public Boolean _Deleted
                {
                    get { return _lDeleted; }
                    set { _lDeleted = value; }
                }

                public object _Parent
                {
                    get { return _oParent; }
                    // The cast means only a ContadoresSerie or null can be assigned. Any other
                    // object throws InvalidCastException.
                    set { _oParent = (brinoria.empresa.Empresa.ContadoresSerie)value; }
                }


                #endregion

                /// <summary>
                /// Determina si el fuiente es valido
                /// </summary>
                /// <returns></returns>
                public Boolean Fila_Plena()
                {
                    // A row counts as complete only when _Nombre holds non-whitespace text. The
                    // counters are not checked, so rows with all counters at 0 still pass.
                    if (String.IsNullOrWhiteSpace(_cDefinicion))
                        return false;

                    return true;
                }
            }
        }

    }
}
