using log4net;
using Microsoft.Office.Interop.Word;
using Sage.OneDriveManagement;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.tpv;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Web;
using System.Web.UI;
using Forms = brinoria.formul.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class CONTABILIDAD
    {

        /// <summary>
        /// Indica si la empresa predeterminada del grupo tiene cuentas bancarias conectadas y devuelve cuántas tiene.
        /// </summary>
        /// <param name="tcGrupo">Grupo de empresas.</param>
        /// <param name="tnNumCuentasConectadas">Número de cuentas bancarias conectadas.</param>
        public static bool _CuentasBancariasConectadasGrupo(string tcGrupo, out int tnNumCuentasConectadas)
        {
            tnNumCuentasConectadas = 0;

            // The group's common database holds the fiscal years; the one flagged predet gives, in
            // conexion, the company database whose banks are counted.
            string lcQuery = "select conexion from " + DB.SQLDatabaseReal("COMU" + tcGrupo, "ejercici") + " where predet=" + DB.SQLTrue();
            DataTable ldtRetorno = new DataTable();
            DB.SQLExec(lcQuery, ref ldtRetorno);

            // Si hay error, no hay cuentas conectadas.
            if (ldtRetorno == null || ldtRetorno.Rows.Count == 0)
            {
                return false;
            }

            // Only the first row is read, so if several years are flagged predet, the rest are
            // ignored.
            string lcEmpresa = Convert.ToString(ldtRetorno.Rows[0]["conexion"]).Trim();
            DataTable ldtCuentas = new DataTable();
            // A bank counts only if it is flagged connected and has both a non-blank external
            // account id and a code.
            DB.SQLExec("select codigo from " + DB.SQLDatabaseReal(lcEmpresa, "bancos") + " where bcconected=" + DB.SQLTrue() + " and bcbnkaccid!='' and codigo!=''", ref ldtCuentas);

            // The out value is set to 0 at the start so it is valid on the early return as well.
            tnNumCuentasConectadas = ldtCuentas.Rows.Count;
            bool llConectadas = ldtCuentas.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(ldtCuentas);
            FUNCTIONS._DisposeDatatable(ldtRetorno);
            return llConectadas;
        }

        /// <summary>
        /// Muestra un diálogo con información sobre los asientos de un listado.
        /// </summary>
        /// <param name="tlstAsis">Listado con los codigos de los asientos a mostrar.</param>
        /// <param name="tcTitulo">Título del mensaje a mostrar al usuario.</param>
        public static void _PresentarListaAsientos(List<string> tlstAsis, string tcTitulo)
        {
            // An empty list shows nothing at all, not even the "no entry" message.
            if (tlstAsis.Count == 0)
                return;

            //Si hemos recibido dos o más asientos los mostramos en un listado que permita
            //eleccionar el asiento a mostrar y poder visualzarlo.
            DataTable ldt = obtenerDtAsientos(tlstAsis);
            // Entries that cannot be loaded or have no lines are dropped while the table is built,
            // so this can be empty even when the list was not.
            if (ldt.Rows.Count == 0)
            {
                FUNCTIONS._MessageBox("No se ha podido detectar ningún asiento.", tcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }


            // With two or more entries a selection grid is shown; with exactly one, the entry is
            // opened directly.
            if (ldt.Rows.Count > 1)
            {
                // asi and empresa are kept in the table for reopening the entry but hidden from
                // the grid.
                ldt.Columns["asi"].ExtendedProperties.Add("NoVisible", true);
                ldt.Columns["empresa"].ExtendedProperties.Add("NoVisible", true);

                ewMascara loMascaraCalc = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
                ewMascara loMascaraNumAsi = new ewMascara("999,999,999");
                ldt.Columns["numero"].ExtendedProperties.Add("Mascara", loMascaraNumAsi._Mascara_Net);
                ldt.Columns["importe"].ExtendedProperties.Add("Mascara", loMascaraCalc._Mascara_Net);
                brinoria.formul.Forms.Seleccionar loForm = new brinoria.formul.Forms.Seleccionar()
                {
                    _Boto_Aceptar = true,
                    MinimumSize = new Size(400, 250),
                    MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height),
                    _Ajustar_Alto_A_Registros = true,
                    _HeightMin = 250,
                    _Texto_Cancelar = "&Salir",
                    _ReadOnly = true,
                    _Solo_lectura = true,
                    _Redimensionable = true,
                    _MultipleSeleccion = true,
                    _Titulo = tcTitulo,
                    _Texto_Aceptar = "&Ver asiento",
                    _DataTable = ldt
                };

                loForm._AfterLoadEvent += loFormSeleccionar__AfterLoadEvent;

                //TS19348 - Interface para permitir visualizar un asiento de los listados o varios asientos
                bool lbSalir = false;
                // The grid is shown again after each entry is viewed, so the user can open
                // several; Cancel, or OK with no row selected, ends the loop.
                do
                {
                    loForm._ShowDialog();

                    if (DialogResult.OK == loForm.DialogResult && loForm._DataRowSelect != null)
                    {
                        //Tenemos que cargar de nuevo el asiento
                        Asientos loAsiento = new Asientos(Convert.ToString(loForm._DataRowSelect["asi"]), eTipoOrigenAsiento.Defecto);

                        //Mostramos el asiento
                        if (loAsiento._Numero != 0 && loAsiento._Lineas.Count > 0)
                        {
                            loAsiento._Show();
                        }
                        else
                        {
                            //Si no hay asiento mostrar un mensaje de error y salir
                            FUNCTIONS._MessageBox("No se ha podido cargar el asiento.", tcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        //Salimos
                        lbSalir = true;
                    }
                } while (!lbSalir);


            }
            else
            {
                Asientos loAsiento = new Asientos(Convert.ToString(ldt.Rows[0]["asi"]), eTipoOrigenAsiento.Defecto);

                //Mostramos el asiento                
                if (loAsiento._Numero != 0 && loAsiento._Lineas.Count > 0)
                {
                    loAsiento._Show();
                }
                else
                {
                    //Si no hay asiento mostrar un mensaje de error y salir
                    FUNCTIONS._MessageBox("No se ha podido cargar el asiento.", tcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

            }
        }

        //TS19348 - Interface para permitir visualizar un asiento de los listados o varios asientos
        private static DataTable obtenerDtAsientos(List<string> tlstAsis)
        {
            string lcCuentasD = "";
            string lcCuentasH = "";
            string lcCuentas = "";
            DataTable ldt = new DataTable();

            //Montamos la tabla que nos servirá de origen para visualizar la información
            ldt = DBfunctions._Crear_DtTable(new object[,]
                                            {
                                            {"empresa", "string", 2, "Y"},
                                            {"numero", "int", 10, "Y"},
                                            {"fecha", "datetime", 10, "Y"},
                                            {"cuentas", "string", 500, "Y"},
                                            {"importe", "decimal", 10, "Y"},
                                            {"asi", "string", 20, "Y"}
                                            });

            ldt.Columns["empresa"].Caption = "Empresa";
            ldt.Columns["numero"].Caption = "Número asiento";
            ldt.Columns["fecha"].Caption = "Fecha";
            ldt.Columns["cuentas"].Caption = "Cuentas Debe/Haber";
            ldt.Columns["importe"].Caption = "Importe total asiento";

            foreach (string lcAsi in tlstAsis)
            {
                //Lo primero es comprobar que el asiento tenga lineas, de esta manera eliminaremos los asientos
                //de otros departementos que no tengan lineas
                //Para cargar el asiento lo primero que tenemos que hacer es cargar el cabecero                
                Asientos loAsiento = new Asientos(lcAsi, eTipoOrigenAsiento.Defecto);

                //Si el asiento se ha cargado correctamente y tiene lineas las mostramos en el datatable
                if (loAsiento._Numero != 0 && loAsiento._Lineas.Count > 0)
                {
                    DataRow ldr = ldt.NewRow();
                    // The company column always takes the current global company, not one read
                    // from the entry.
                    ldr["empresa"] = EW_GLOBAL._Empresa._Codigo;
                    ldr["numero"] = loAsiento._Numero;
                    ldr["fecha"] = loAsiento._Fecha;
                    ldr["asi"] = lcAsi;

                    lcCuentasD = "";
                    lcCuentasH = "";
                    lcCuentas = "";

                    foreach (AsientosLinea loLinea in loAsiento._Lineas)
                    {
                        if (loLinea._Debe != 0)
                        {
                            // Every account gets a trailing ", "; after Trim the last comma is
                            // removed below, e.g. "572, 430, " becomes "572, 430".
                            lcCuentasD += $@"{loLinea._Cuenta}, ";
                        }

                        if (loLinea._Haber != 0)
                        {
                            lcCuentasH += $@"{loLinea._Cuenta}, ";
                        }
                    }

                    lcCuentasD = lcCuentasD.Trim();
                    lcCuentasH = lcCuentasH.Trim();

                    if (!string.IsNullOrWhiteSpace(lcCuentasD))
                        if (lcCuentasD.Substring(lcCuentasD.Length - 1, 1) == ",")
                            lcCuentasD = lcCuentasD.Substring(0, lcCuentasD.Length - 1);

                    if (!string.IsNullOrWhiteSpace(lcCuentasH))
                        if (lcCuentasH.Substring(lcCuentasH.Length - 1, 1) == ",")
                            lcCuentasH = lcCuentasH.Substring(0, lcCuentasH.Length - 1);

                    // Debit and credit accounts are joined as "D / H"; only when no line has
                    // either amount are all accounts listed separated by spaces.
                    if (!string.IsNullOrWhiteSpace(lcCuentasD) || !string.IsNullOrWhiteSpace(lcCuentasH))
                        lcCuentas = $@"{lcCuentasD} / {lcCuentasH}";
                    else
                    {
                        lcCuentas = "";
                        foreach (AsientosLinea loLinea in loAsiento._Lineas)
                        {
                            lcCuentas += $@"{loLinea._Cuenta} ";
                        }
                    }

                    // Cut to 500 characters to fit the width declared for the cuentas column.
                    if (lcCuentas.Length >= 500)
                        lcCuentas = lcCuentas.Substring(0, 500);

                    ldr["cuentas"] = lcCuentas;
                    // The debit total is shown, and the credit total only when the debit total is
                    // zero.
                    ldr["importe"] = loAsiento._TotalDebe != 0 ? loAsiento._TotalDebe : loAsiento._TotalHaber;

                    ldt.Rows.Add(ldr);
                }
            }

            //Ordenamos el data table por número de asiento
            DataView ldv = ldt.DefaultView;
            // ToTable copies the view in numero order, so the caller receives a table already
            // sorted by entry number.
            ldv.Sort = "numero";
            ldt = ldv.ToTable();

            //Devolvemos el resultado
            return ldt;
        }

        /// <summary>
        /// Runs once the grid exists, since its columns are not available until the form has
        /// loaded.
        /// </summary>
        private static void loFormSeleccionar__AfterLoadEvent(object sender)
        {
            brinoria.formul.Forms.Seleccionar loSelecionar = (brinoria.formul.Forms.Seleccionar)sender;

            loSelecionar._Grid.Columns["numero"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            loSelecionar._Grid.Columns["fecha"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            loSelecionar._Grid.Columns["cuentas"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            loSelecionar._Grid.Columns["importe"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        }


        #region Sage ON Line - Envío de emails (Dependencias)

        /// <summary>
        /// Informa si la cuenta recibida como parámetro es de tipo cuenta de entrega a cubrir de cliente.
        /// No se comprueba que exista, simplemente si es de tipo cliente cuentas de entrega a cubrir.
        /// </summary>
        /// <param name="tcCodigo">Código de la cuenta a comprobar.</param>
        public static bool _EsEntregaCliente(string tcCodigo)
        {
            // Compares the first 3 characters of the account with the prefix stored in the global
            // setting wc_CtaEnt.
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_CtaEnt", 3);

        }
        /// <summary>
        /// Informa si la cuenta recibida como parámetro es de tipo Proveedores de anticipos concedidos.
        /// No se comprueba que exista, simplemente si es de tipo Proveedores de anticipos concedidos
        /// </summary>
        /// <param name="tcCodigo">Código de la cuenta a comprobar.</param>
        public static bool _EsEntregaProveedor(string tcCodigo)
        {
            // No tiene que comprobar si la cuenta esta bloqueada
            return CompararPrefijoConClaveDeLaGlobal(tcCodigo, "wc_CtaEntP", 3);
        }
        #endregion

        #region _CuentaContable

        /// <summary>
        /// Recibe como parámetro el código de una cuenta y devuelve un listado con los planes configurado para dicha cuenta (código)
        /// </summary>
        /// <param name="tcCuenta">Código de la cuenta</param>
        public static List<string> _CuentaContable_ListaPlanes(string tcCuenta)
        {
            List<string> listaCuentasContables = new List<string>();

            if (string.IsNullOrWhiteSpace(tcCuenta))
                return listaCuentasContables;

            // Realiza la comprobación sobre la nueva tabla dentro del asiento
            DataTable ldt = new DataTable();
            // Blank plan or blank first-level rows are excluded, and group by returns each plan
            // once.
            DB.SQLExec("select plancont from " + DB.SQLDatabase("gestion", "otras") + " where codigo=" + DB.SQLString(tcCuenta) + " and plancont != ' ' and secundaria != ' ' group by plancont order by plancont ", ref ldt);
            listaCuentasContables = ldt.AsEnumerable().Select(r => r.Field<String>("plancont")).ToList();
            return listaCuentasContables;

        }

        /// <summary>
        /// Recibe como parámetro el código del que se extraen los planes de analítica por cuenta contable relacionada. Devuelve un datatable con todos los planes
        /// </summary>
        /// <param name="tcCuenta">Código de la cuenta a procesar</param>
        public static DataTable _CuentaContable_PlanesDetalles(string tcCuenta)
        {
            DataTable ldt = new DataTable();
            if (string.IsNullOrWhiteSpace(tcCuenta))
                tcCuenta = new string('@', 8);

            // Realiza la comprobación sobre la nueva tabla dentro del asiento
            DB.SQLExec("select plancont, secundaria, secnivel2, porcentaje from " + DB.SQLDatabase("gestion", "otras") + " where codigo=" + DB.SQLString(tcCuenta) + " order by plancont, secundaria, secnivel2 ", ref ldt);
            return ldt;
        }

        /// <summary>
        /// Recibe como parámetro el código de cuenta, el plan, la primera cuenta analtítica y la segunda, y comporueba que se encuentre en la base de datos. Devuelve
        /// True o False
        /// </summary>
        public static bool _CuentaContable_ExisteNivelPlanCuen(string tcCuenta, string tcPlan, string tcCuentaNivel1, string tcCuentaNivel2)
        {
            // Si vienen vacías las dos no es ningún error, es válido
            if (string.IsNullOrWhiteSpace(tcCuentaNivel1) && string.IsNullOrWhiteSpace(tcCuentaNivel2))
                return true;

            // Si no se recibe el código para comparar
            if (string.IsNullOrWhiteSpace(tcCuenta))
                return false;

            // Variable a devolver
            bool lbExisteLinea = false;

            // Realiza la comprobación sobre la nueva tabla dentro del asiento
            DataTable ldt = new DataTable();

            // Comprueba si tiene que buscar el primer nivel pero no el segundo
            if (!string.IsNullOrWhiteSpace(tcCuentaNivel1) && string.IsNullOrWhiteSpace(tcCuentaNivel2))
            {
                DB.SQLExec("select codigo, plancont, secundaria, secnivel2 from " + DB.SQLDatabase("gestion", "otras") + " where codigo=" + DB.SQLString(tcCuenta) + " and plancont=" + DB.SQLString(tcPlan) + " and secundaria=" + DB.SQLString(tcCuentaNivel1), ref ldt);
                lbExisteLinea = ldt.Rows.Count >= 1;
            }
            else
            {
                // Comprueba tanto el primer como el segundo nivel
                DB.SQLExec("select codigo, plancont, secundaria, secnivel2 from " + DB.SQLDatabase("gestion", "otras") + " where codigo=" + DB.SQLString(tcCuenta) + " and plancont=" + DB.SQLString(tcPlan) + " and secundaria=" + DB.SQLString(tcCuentaNivel1) + " and secnivel2=" + DB.SQLString(tcCuentaNivel2), ref ldt);
                lbExisteLinea = ldt.Rows.Count >= 1;
            }

            // Devuelve el resultado de la comparación.
            return lbExisteLinea;
        }
        #endregion

        #region _Almacen
        /// <summary>
        /// Recibe como parámetro el código de un almacén y devuelve un datatable con los detalles de los planes contables asociados a dicho almacen
        /// </summary>
        /// <param name="tcAlmacen">Código del almacén</param>
        public static DataTable _Almacen_PlanesDetalles(string tcAlmacen)
        {
            DataTable ldt = new DataTable();
            if (string.IsNullOrWhiteSpace(tcAlmacen))
                tcAlmacen = "?@";

            // Realiza la comprobación sobre la nueva tabla dentro del asiento
            DB.SQLExec("select plancont, secnivel1, secnivel2, porcentaje from " + DB.SQLDatabase("gestion", "alma_anali") + " where almacen=" + DB.SQLString(tcAlmacen) + " order by plancont, secnivel1, secnivel2 ", ref ldt);
            return ldt;
        }

        /// <summary>
        /// Recibe como parámetro el código de un almacén y devuelve una lista con todos los planes contables asociados a dicho almacén
        /// </summary>
        /// <param name="tcAlmacen">Código del almacén</param>
        public static List<string> _Almacen_ListaPlanes(string tcAlmacen)
        {
            List<string> listaCuentasContables = new List<string>();
            if (string.IsNullOrWhiteSpace(tcAlmacen))
                return listaCuentasContables;

            // Realiza la comprobación sobre la nueva tabla dentro del asiento
            DataTable ldt = new DataTable();
            DB.SQLExec("select plancont from " + DB.SQLDatabase("gestion", "alma_anali") + " where almacen=" + DB.SQLString(tcAlmacen) + " and plancont != ' ' and secnivel1 != ' ' group by plancont order by plancont ", ref ldt);
            listaCuentasContables = ldt.AsEnumerable().Select(r => r.Field<String>("plancont")).ToList();
            return listaCuentasContables;
        }
        #endregion


        #region _FacturaVenta
        /// <summary>
        /// Recibe como parámetro el código de una factura y devuelve un datatable con los detalles de los planes contables asociados a dicha factura
        /// </summary>
        /// <param name="tcEmpresa">Código de la empresa</param>
        /// <param name="tcFactura">Código de la factura</param>
        public static DataTable _FacturaVenta_PlanesDetalles(string tcEmpresa, string tcFactura)
        {
            DataTable ldt = new DataTable();

            // Realiza la comprobación sobre la nueva tabla dentro del asiento
            DB.SQLExec("select plancont, secundaria, secnivel2, porcentaje from " + DB.SQLDatabase("gestion", "c_factvana") + " where empresa=" + DB.SQLString(tcEmpresa) + " and factura=" + DB.SQLString(tcFactura) + " order by plancont, secundaria, secnivel2 ", ref ldt);
            return ldt;
        }

        /// <summary>
        /// Variación sobre el método _FacturaCobrada pero sin mostrar pantalla de aviso al usuario.
        /// <para>Recibe una factura a comprobar y devuelve true si la factura pasada como parámetro 
        /// es una factura de cobro propia de la empresa y esta cobrada
        /// </para>
        /// <para>
        /// La comprobación de "Cobrada" se hace en base a lo siguiente: Se comprueba el forma la 
        /// factura pasada como parámetro y si existe en la tabla "C_PREVI_CL" de cobros en Previsiones.
        /// </para>
        /// <para>Si existe se comprueba el campo banco y asiento y si no esta en ninguna remesa y no esta vacío alguno de los dos campos quiere decir que la factura esta cobrada</para>
        /// <para>El proceso es el mismo que el de "_FacturaCobrada" pero sin mostrar la pantalla de aviso al usuario</para>
        /// </summary>
        /// <param name="tcEmpresa">Código de la empresa</param>
        /// <param name="tcFactura">Código de la factura</param>
        /// <param name="tnPeriodo">Periodo.</param>
        /// <param name="tcCliente">Código de cliente.</param>
        public static bool _FacturaVentaTotalmenteCobrada(string tcEmpresa, string tcFactura, int tnPeriodo, string tcCliente)
        {
            bool lbCobrada = true;
            string lcQuery = string.Empty;
            DataTable ldtPrev = new DataTable();
            DataTable ldtFactRe = new DataTable();
            DataTable ldtPagares = new DataTable();

            List<DB.QueryParams> listaParametros = new List<DB.QueryParams>();
            listaParametros.Add(new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
            listaParametros.Add(new DB.QueryParams("@factura", tcFactura, SqlDbType.Char));
            listaParametros.Add(new DB.QueryParams("@periodo", tnPeriodo.ToString(), SqlDbType.Int));
            listaParametros.Add(new DB.QueryParams("@cliente", tcCliente, SqlDbType.Char));

            // Query el motor
            lcQuery = $@"select empresa, factura, importe, banco, asiento, remesa, refundir, pagare
                         from {DB.SQLDatabase("comunes", "previ_cl")}
                         where empresa=@empresa and factura=@factura and periodo=@periodo and cliente=@cliente";


            ldtPrev = new DataTable();
            // The invoice counts as collected unless a test below finds a pending line; with no
            // forecast lines at all, or when the query fails, true is returned.
            if (DB.SQLExecParams(lcQuery, ref ldtPrev, listaParametros) && ldtPrev.Rows.Count > 0)
            {
                // Si existe pero no esta metida en remesa ni ha sido asentada y el campo banco no esta informado entonces esta pendiente                                    
                EnumerableRowCollection<DataRow> loRowsCobradas = ldtPrev.AsEnumerable().Where(row => string.IsNullOrWhiteSpace(row.Field<string>("refundir")) && string.IsNullOrWhiteSpace(row.Field<string>("pagare")));
                // Lines with refundir set point to other invoices merged into this one; those
                // invoices are checked below with the same pending rule.
                EnumerableRowCollection<DataRow> loRowsRefundi = ldtPrev.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(row.Field<string>("refundir")));
                // Lines with pagare set are covered by a promissory note; whether they are
                // collected depends on the note's own posted entries, checked further down.
                EnumerableRowCollection<DataRow> loRowsPagare = ldtPrev.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(row.Field<string>("pagare")));

                // A plain line (no refundir and no pagare) is pending when it has no bank, has no
                // posted entry (asiento false) and is not in any remittance (remesa 0). One such
                // line is enough to report the invoice as not collected.
                if (loRowsCobradas.Where(row => string.IsNullOrWhiteSpace(row.Field<string>("banco")) && !row.Field<bool>("asiento") && row.Field<int>("remesa") == 0).Count() > 0)
                {
                    lbCobrada = false;
                }
                else
                {
                    #region Analizar facturas refundidas
                    // Si existe pero un campo refundir informado vamos a por las facturas originales
                    if (loRowsRefundi.Count() > 0)
                    {
                        // Distinct keeps one query parameter per referenced invoice even when
                        // several forecast lines share it.
                        List<string> llstFacturas = loRowsRefundi.Where(row => !string.IsNullOrWhiteSpace(row.Field<string>("refundir"))).Select(row => row.Field<string>("refundir")).Distinct().ToList();

                        if (llstFacturas.Count > 0)
                        {
                            // The parameter list is rebuilt because @factura no longer applies;
                            // each referenced invoice gets its own numbered parameter instead.
                            listaParametros.Clear();
                            listaParametros.Add(new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
                            listaParametros.Add(new DB.QueryParams("@periodo", tnPeriodo.ToString(), SqlDbType.Int));
                            listaParametros.Add(new DB.QueryParams("@cliente", tcCliente, SqlDbType.Char));
                            int lnCont = 0;
                            string lcCondicionFacturas = "and (factura=";
                            foreach (string lcFactura in llstFacturas)
                            {
                                listaParametros.Add(new DB.QueryParams($@"@factura{lnCont.ToString().Trim()}", lcFactura, SqlDbType.Char));

                                // Builds "(factura=@factura0 or factura=@factura1 )" for two
                                // invoices: every item but the last adds " or factura=", so the
                                // closing ")" appended afterwards completes the group.
                                lcCondicionFacturas +=  $@"@factura{lnCont.ToString().Trim()} {(lnCont < llstFacturas.Count - 1 ? " or factura=" : " ")}";
                                lnCont++;
                            }
                            lcCondicionFacturas += ")";

                            // Query el motor
                            lcQuery = $@"select empresa, factura, importe, banco, asiento, remesa, refundir, pagare
                                        from {DB.SQLDatabase("comunes", "previ_cl")}
                                        where empresa=@empresa {lcCondicionFacturas} and periodo=@periodo and cliente=@cliente";

                            // If no rows come back for the referenced invoices, lbCobrada stays
                            // true.
                            if (DB.SQLExecParams(lcQuery, ref ldtFactRe, listaParametros) && ldtFactRe.Rows.Count > 0)
                            {
                                // Si existe pero no esta metida en remesa ni ha sido asentada y el campo banco no esta informado entonces esta pendiente
                                if (ldtFactRe.AsEnumerable().Where(row => string.IsNullOrWhiteSpace(row.Field<string>("banco")) && !row.Field<bool>("asiento") && row.Field<int>("remesa") == 0).Count() > 0)
                                    lbCobrada = false;
                            }
                        }
                    }
                    #endregion

                    #region Analizar pagarés
                    // Promissory notes are only checked while the invoice still counts as
                    // collected, which avoids a query whose outcome would not change the result.
                    if (lbCobrada && loRowsPagare.Count() > 0)
                    {
                        List<string> llstPagares = loRowsPagare.Where(row => !string.IsNullOrWhiteSpace(row.Field<string>("pagare"))).Select(row => row.Field<string>("pagare")).Distinct().ToList();

                        if (llstPagares.Count > 0)
                        {
                            // The note query filters only by company and customer, so the period
                            // and invoice parameters are left out of the list.
                            listaParametros.Clear();
                            listaParametros.Add(new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
                            listaParametros.Add(new DB.QueryParams("@cliente", tcCliente, SqlDbType.Char));
                            int lnCont = 0;
                            string lcCondicionPagaes = "and (pagare=";
                            foreach (string lcPagare in llstPagares)
                            {
                                listaParametros.Add(new DB.QueryParams($@"@pagare{lnCont.ToString().Trim()}", lcPagare, SqlDbType.Char));

                                // Same construction as for the invoices: "(pagare=@pagare0 or
                                // pagare=@pagare1 )".
                                lcCondicionPagaes += $@"@pagare{lnCont.ToString().Trim()} {(lnCont < llstPagares.Count - 1 ? " or pagare=" : " ")}";
                                lnCont++;
                            }
                            lcCondicionPagaes += ")";

                            // Query el motor
                            lcQuery = $@"select empresa, pagare, cliente, banco, asiento, asiefecob, asiefedesc
                                        from {DB.SQLDatabase("gestion", "pagare_c")}
                                        where empresa=@empresa {lcCondicionPagaes} and cliente=@cliente";

                            // A note is pending when none of its three entry fields (asiento,
                            // asiefecob, asiefedesc) is filled in; a single such note marks the
                            // invoice as not collected.
                            if (DB.SQLExecParams(lcQuery, ref ldtPagares, listaParametros) && ldtPagares.Rows.Count > 0)
                            {
                                // Si existe pero no tiene asiento no esta cobrado
                                if (ldtPagares.AsEnumerable().Where(row => string.IsNullOrWhiteSpace(row.Field<string>("asiento")) && string.IsNullOrWhiteSpace(row.Field<string>("asiefecob")) && string.IsNullOrWhiteSpace(row.Field<string>("asiefedesc"))).Count() > 0)
                                    lbCobrada = false;
                            }
                        }
                    } 
                    #endregion
                }
            }

            // Fin del proceso
            FUNCTIONS._DisposeDatatable(ldtPrev);
            // All three tables are released here, including the ones that were never filled
            // because their branch did not run.
            FUNCTIONS._DisposeDatatable(ldtFactRe);
            FUNCTIONS._DisposeDatatable(ldtPagares);

            // Devolvemos true o false
            return lbCobrada;
        }

        /// <summary>
        /// Recibe como parámetro el código de una empresa y el de una factura y devuelve una lista con todos los planes contables asociados a dicha factura
        /// </summary>
        /// <param name="tcEmpresa">Código de la empresa</param>
        /// <param name="tcFactura">Código de la factura</param>
        public static List<string> _FacturaVenta_ListaPlanes(string tcEmpresa, string tcFactura)
        {
            List<string> listaCuentasContables = new List<string>();
            // Without company and invoice an empty list is returned and no query is run.
            if (string.IsNullOrWhiteSpace(tcEmpresa) || string.IsNullOrWhiteSpace(tcFactura))
                return listaCuentasContables;

            // Realiza la comprobación sobre la nueva tabla dentro del asiento
            DataTable ldt = new DataTable();
            DB.SQLExec("select plancont from " + DB.SQLDatabase("gestion", "c_factvana") + " where empresa=" + DB.SQLString(tcEmpresa) + " and factura=" + DB.SQLString(tcFactura) + " and plancont != ' ' and secundaria != ' ' group by plancont order by plancont ", ref ldt);
            listaCuentasContables = ldt.AsEnumerable().Select(r => r.Field<String>("plancont")).ToList();
            return listaCuentasContables;
        }
        #endregion


        #region _FacturaCompra
        /// <summary>
        /// Recibe como parámetro el código de una factura y devuelve un datatable con los detalles de los planes contables asociados a dicha factura
        /// </summary>
        /// <param name="tcEmpresa">Código de la empresa</param>
        /// <param name="tcProveedor">Código del proveedor</param>
        /// <param name="tcFactura">Código de la factura</param>
        public static DataTable _FacturaCompra_PlanesDetalles(string tcEmpresa, string tcProveedor, string tcFactura)
        {
            DataTable ldt = new DataTable();

            // Realiza la comprobación sobre la nueva tabla dentro del asiento
            DB.SQLExec("select plancont, secundaria, secnivel2, porcentaje from " + DB.SQLDatabase("gestion", "c_factcana") + " where empresa=" + DB.SQLString(tcEmpresa) + " and proveedor = " + DB.SQLString(tcProveedor) + " and factura=" + DB.SQLString(tcFactura) + " order by plancont, secundaria, secnivel2 ", ref ldt);
            return ldt;
        }

        /// <summary>
        /// Recibe como parámetro el código de una empresa y el de una factura y devuelve una lista con todos los planes contables asociados a dicha factura
        /// </summary>
        /// <param name="tcEmpresa">Código de la empresa</param>
        /// <param name="tcProveedor">Código del proveedor</param>
        /// <param name="tcFactura">Código de la factura</param>
        public static List<string> _FacturaCompra_ListaPlanes(string tcEmpresa, string tcProveedor, string tcFactura)
        {
            List<string> listaCuentasContables = new List<string>();
            if (string.IsNullOrWhiteSpace(tcEmpresa) || string.IsNullOrWhiteSpace(tcProveedor) || string.IsNullOrWhiteSpace(tcFactura))
                return listaCuentasContables;

            // Realiza la comprobación sobre la nueva tabla dentro del asiento
            DataTable ldt = new DataTable();
            DB.SQLExec("select plancont from " + DB.SQLDatabase("gestion", "c_factcana") + " where empresa=" + DB.SQLString(tcEmpresa) + " and proveedor = " + DB.SQLString(tcProveedor) + " and factura=" + DB.SQLString(tcFactura) + " and plancont != ' ' and secundaria != ' ' group by plancont order by plancont ", ref ldt);
            listaCuentasContables = ldt.AsEnumerable().Select(r => r.Field<String>("plancont")).ToList();
            return listaCuentasContables;
        }
        #endregion

        #region _Cuenta
        /// <summary>
        /// Recibe como parámetro una cuenta y comprueba si existe
        /// </summary>
        /// <param name="tcCuenta">Código de la cuenta a comprobar si existe</param>
        public static bool _Cuenta_Existe(string tcCuenta)
        {
            if (string.IsNullOrWhiteSpace(tcCuenta))
                return false;

            DataTable ldt = new DataTable();
            DB.SQLExec("select codigo from " + DB.SQLDatabase("gestion", "cuentas") + " where codigo=" + DB.SQLString(tcCuenta), ref ldt);
            return ldt.Rows.Count > 0;
        }
        #endregion

        /// <summary>
        /// Devuelve un String que representa la parte de SQL correspondiente para filtrar las cuentas de tipo Proveedor, Acreedor y Remuneraciones pendientes de pago,
        /// junto con los prefijos de proveedores y las cuentas de deuda a corto y largo plazo
        /// </summary>
        public static string _FiltroCuentasSoloProveedores()
        {
            // Filtro por los prefijos de proveedores, acreedores y remuneraciones pendientes de pago
            string lcProveed = Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed")).Substring(0, 3);
            string lcAcreed = Convert.ToString(EW_GLOBAL._GetVariable("wc_acreed")).Substring(0, 3);
            string lcRemuPenPag = Convert.ToString(EW_GLOBAL._GetVariable("wc_remupenpag")).Substring(0, 3);

            // The parenthesis opened here is closed at the end, so the OR terms form one group and
            // can be joined to other conditions with AND.
            string lcFiltro = "(CODIGO Like '" + lcProveed + "%' or CODIGO Like '" + lcAcreed + "%' or CODIGO Like '" + lcRemuPenPag + "%'";

            foreach (DataRow loRow in _PrefijosProveedores().Rows)
            {
                // TrimEnd removes padding so LIKE matches the prefix, e.g. "400  " becomes "400%".
                lcFiltro += " OR CODIGO LIKE '" + Convert.ToString(loRow["codigo"]).TrimEnd() + "%' ";
            }

            foreach (DataRow loRow in _CuentasDeudaCortoLargoPlazo().Rows)
            {
                lcFiltro += " OR CODIGO LIKE '" + Convert.ToString(loRow["codigo"]).TrimEnd() + "%' ";
            }

            lcFiltro += ")";
            return lcFiltro;
        }

        /// <summary>
        /// Obtiene el Datatable de las facturas de cobro de Origen y Destino pendientes
        /// </summary>
        /// <param name="tcEmpresa">Código de la empresa a filtrar</param>
        /// <param name="tcFactura">Código del número de factura a filtrar.</param>
        /// <param name="tnOrden">Número de orden de la previsión.</param>
        /// <param name="tlSoloPendientes">Sólo las previsiones pendientes o todas.</param>
        public static DataTable _PrevisionesCobroFacturaOrden(string tcEmpresa, string tcFactura, int tnOrden, bool tlSoloPendientes = true)
        {
            // Query el motor
            string lcQuery = @"select p.empresa, p.periodo, p.cliente, left(" + DB.SQLNvl("c.nombre", "'" + new string(' ', 30) + "'") + @",30) as nombre
                ,p.emision, p.factura, p.orden, p.impagado, p.pendiente
                ,p.importe, p.importediv, p.vencim, p.remesa, p.asi, p.banco, p.mandato, p.pagare, p.refundir
                from " + DB.SQLDatabase("comunes", "previ_cl") + @" p
                left join " + DB.SQLDatabase("gestion", "clientes") + @" c on p.cliente=c.codigo
                where empresa=" + DB.SQLString(tcEmpresa) +
                    " and factura=" + DB.SQLString(tcFactura) + " and orden=" + DB.SQLString(tnOrden) +
                    (tlSoloPendientes ? " and remesa=0 and asi='' and impagado=0 and banco='' " : "");

            // Obtiene los datos
            DataTable ldt = new DataTable();
            DB.SQLExec(lcQuery, ref ldt);
            return ldt;
        }
    }
}
