/*
 * Detects detail rows of a customer that were removed during an edit and records a delete for each
 * one. RegistrosIniciales must run first. When the maintenance condition holds, it loads the key
 * columns of this customer's rows into originales and sets _ControlBorrados. The tables covered
 * are those in Tabla except MantadoEmpresa, and the loyalty-card table only when the TUEFID addon
 * is present. ComprobacionesEliminacionDetalles then runs Comprobacion per table: it builds the
 * current keys with GetCurrentRows, asks OfflineConfig.Deletes which original rows are left over,
 * turns each one into a WHERE clause and passes it to ControlTablaExtension. That method records
 * the delete only when the ctrl_cli control check passes, and for mandates it adds a linked delete
 * on MANDEMP.
 */
using gardenix.offline.DataAccess.Model;
using brinoria.@global.DependencyInjection;
using brinoria.@global;
using Sage.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.cliente;
using static brinoria.cliente.Cliente.ContacTelefs;
using static brinoria.cliente.Cliente.DatosBancarios;
using static brinoria.cliente.Cliente.Direcciones;
using static brinoria.cliente.Cliente.Giros;
using static brinoria.cliente.Cliente.Vacaciones;
using static brinoria.cliente.Cliente.Descuentos;
using static brinoria.cliente.Cliente.Actividades;
using brinoria.ewbase;
using static brinoria.cliente.Cuotas;
using static brinoria.ewbase.EntregasFactura;
using static brinoria.cliente.Cliente.MandatosCliente;

namespace gardenix.offline.Negocio.Clases
{
    /// <summary>
    /// One instance tracks one customer; the snapshot in originales belongs to the Cliente given to
    /// the constructor and is rebuilt from scratch on every RegistrosIniciales call.
    /// </summary>
    public class ConfManteClientes
    {

        private Cliente oCliente;
        private OfflineConfig _offlineConfig;
        /// <summary>
        /// Starts false on each RegistrosIniciales call and becomes true only after every snapshot
        /// has loaded; while it is false ComprobacionesEliminacionDetalles records nothing.
        /// </summary>
        protected internal bool _ControlBorrados;

        /// <summary>
        /// Keyed by the table name from GetNombreTabla and holding the key columns of the rows as
        /// they were at snapshot time; Comprobacion skips any table with no entry here.
        /// </summary>
        Dictionary<string, DataTable> originales = new();
        /// <summary>
        /// Passed as the first key argument to every InsertDeleteNet call.
        /// </summary>
        private readonly string claveTab = "CLIENTES";
        /// <summary>
        /// Control table that ControlTablaExtension checks with the customer code before any delete
        /// is recorded.
        /// </summary>
        private readonly string tablaExtendida = "ctrl_cli";
        /// <summary>
        /// Relation identifier handed to CondicionControlMantenimiento to decide whether snapshots
        /// are taken at all.
        /// </summary>
        private readonly int idTabrel = 47;
        private brinoria.interficies.IBaseDA _baseDA;
        /// <summary>
        /// Company code read once when the object is built; it filters the delivery and fee
        /// snapshots and the MANDEMP child delete, so a company change after construction is not
        /// picked up.
        /// </summary>
        private readonly string cEmpresa = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// Catalogue of detail tables; GetNombreTabla maps each member to its table name and
        /// GetCurrentRows maps it to its source of current keys.
        /// </summary>
        private enum Tabla
        {

            Descuentos = 0,
            Actividades = 1,
            CuentasBancarias = 2,
            Contactos = 3,
            TelefonosContactos = 4,
            Telefonos = 5,
            Direccion = 6,
            Giros = 7,
            Vacaciones = 8,
            Entregas = 9,
            TarjetaFidelizacion = 10,
            Cuotas = 11,
            Mandatos = 12,
            /// <summary>
            /// Used only as the target of the child delete that follows a mandate delete; it has no
            /// snapshot of its own.
            /// </summary>
            MantadoEmpresa = 13

        }

        /// <summary>
        /// Only resolves OfflineConfig and IBaseDA from the dependency injector; no data is read
        /// until RegistrosIniciales runs.
        /// </summary>
        public ConfManteClientes(Cliente _oCliente)
        {
            oCliente = _oCliente;
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            _baseDA = DependencyInjector.Instance.Retrieve<brinoria.interficies.IBaseDA>();
        }
        public void RegistrosIniciales()
        {
            // Clearing first keeps Dictionary.Add from throwing on duplicate keys when this method
            // is called again on the same instance.
            originales.Clear();
            _ControlBorrados = false;

            // When this condition is false no snapshot is taken and the flag stays false, so no
            // delete checks run later.
            if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
            {

                // Each snapshot loads only the key columns of this customer's rows; the column
                // names must match the fields Comprobacion later reads from the returned rows.
                originales.Add(GetNombreTabla(Tabla.Descuentos), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Descuentos),
                                                                                              "cliente, linia",
                                                                                              "cliente = " + _baseDA.SQLString(oCliente._Codigo) + ""));
                originales.Add(GetNombreTabla(Tabla.Actividades), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Actividades),
                                                                                              "actividad, cliente",
                                                                                              "cliente = " + _baseDA.SQLString(oCliente._Codigo) + ""));
                originales.Add(GetNombreTabla(Tabla.CuentasBancarias), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.CuentasBancarias),
                                                                                              "cliente, codigo",
                                                                                              "cliente = " + _baseDA.SQLString(oCliente._Codigo) + ""));
                originales.Add(GetNombreTabla(Tabla.Contactos), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Contactos),
                                                                                              "cliente, linea",
                                                                                              "cliente = " + _baseDA.SQLString(oCliente._Codigo) + ""));
                originales.Add(GetNombreTabla(Tabla.TelefonosContactos), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.TelefonosContactos),
                                                                                              "cliente, linea",
                                                                                              "cliente = " + _baseDA.SQLString(oCliente._Codigo) + ""));
                originales.Add(GetNombreTabla(Tabla.Telefonos), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Telefonos),
                                                                                              "cliente, linea",
                                                                                              "cliente = " + _baseDA.SQLString(oCliente._Codigo) + ""));
                originales.Add(GetNombreTabla(Tabla.Direccion), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Direccion),
                                                                                              "cliente, linea",
                                                                                              "cliente = " + _baseDA.SQLString(oCliente._Codigo) + ""));
                originales.Add(GetNombreTabla(Tabla.Giros), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Giros),
                                                                                              "cliente, linea",
                                                                                              "cliente = " + _baseDA.SQLString(oCliente._Codigo) + ""));
                originales.Add(GetNombreTabla(Tabla.Vacaciones), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Vacaciones),
                                                                                              "cliente, linea",
                                                                                              "cliente = " + _baseDA.SQLString(oCliente._Codigo) + ""));
                // Deliveries, and fees below, are also filtered by the current company, so rows
                // belonging to other companies are never compared or deleted.
                originales.Add(GetNombreTabla(Tabla.Entregas), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Entregas),
                                                                                              "empresa, cliente, linia",
                                                                                              "cliente = " + _baseDA.SQLString(oCliente._Codigo) + " and empresa = " + _baseDA.SQLString(cEmpresa) + ""));

                // Loyalty cards come from the TUEFID database and are snapshotted only when the
                // customer has that addon; Comprobacion returns early for this table when no
                // snapshot exists.
                if (oCliente._Addons.ContainsKey("TUEFID"))
                {
                    originales.Add(GetNombreTabla(Tabla.TarjetaFidelizacion), _offlineConfig.GetOriginals("TUEFID", GetNombreTabla(Tabla.TarjetaFidelizacion),
                                                                                              "cliente, tarjeta",
                                                                                              "cliente = " + _baseDA.SQLString(oCliente._Codigo) + ""));
                }

                originales.Add(GetNombreTabla(Tabla.Cuotas), _offlineConfig.GetOriginals("COMUNES", GetNombreTabla(Tabla.Cuotas),
                                                                              "empresa, cliente, linea",
                                                                              "cliente = " + _baseDA.SQLString(oCliente._Codigo) + " and empresa = " + _baseDA.SQLString(cEmpresa) + ""));
                originales.Add(GetNombreTabla(Tabla.Mandatos), _offlineConfig.GetOriginals("COMUNES", GetNombreTabla(Tabla.Mandatos),
                                                                              "cliente, linia, mandato",
                                                                              "cliente = " + _baseDA.SQLString(oCliente._Codigo) + ""));
                // Set only at the end, so an exception from any GetOriginals call above leaves
                // delete checking disabled.
                _ControlBorrados = true;
            }
        }
        /// <summary>
        /// Call this after the customer's changes are applied in memory and before
        /// RegistrosIniciales runs again, because it compares against the last snapshot taken.
        /// </summary>
        public void ComprobacionesEliminacionDetalles()
        {

            if (originales == null)
            {
                return;
            }

            if (_ControlBorrados)
            {
                // Each call gives the key columns and their types in matching order; campos[0]
                // must be the customer column, because Comprobacion uses its value as the control
                // code.
                Comprobacion(Tabla.Descuentos, new string[] { "cliente", "linia" }, new string[] { "string", "int" });
                Comprobacion(Tabla.Actividades, new string[] { "cliente", "actividad" }, new string[] { "string", "string" });
                Comprobacion(Tabla.CuentasBancarias, new string[] { "cliente", "codigo" }, new string[] { "string", "string" });
                Comprobacion(Tabla.Contactos, new string[] { "cliente", "linea" }, new string[] { "string", "int" });
                Comprobacion(Tabla.Telefonos, new string[] { "cliente", "linea" }, new string[] { "string", "int" });
                Comprobacion(Tabla.TelefonosContactos, new string[] { "cliente", "linea" }, new string[] { "string", "int" });
                Comprobacion(Tabla.Direccion, new string[] { "cliente", "linea" }, new string[] { "string", "int" });
                Comprobacion(Tabla.Giros, new string[] { "cliente", "linea" }, new string[] { "string", "int" });
                Comprobacion(Tabla.Vacaciones, new string[] { "cliente", "linea" }, new string[] { "string", "int" });
                // The column order here differs from the snapshot's column list, which only
                // changes the order of the AND terms in the WHERE clause.
                Comprobacion(Tabla.Entregas, new string[] { "cliente", "empresa", "linia" }, new string[] { "string", "string", "int" });

                if (oCliente._Addons.ContainsKey("TUEFID"))
                {
                    Comprobacion(Tabla.TarjetaFidelizacion, new string[] { "cliente", "tarjeta" }, new string[] { "string", "string" });
                }

                Comprobacion(Tabla.Cuotas, new string[] { "cliente", "empresa", "linea" }, new string[] { "string", "string", "int" });
                // The mandato column is listed here because Comprobacion reads it again to build
                // the MANDEMP child delete.
                Comprobacion(Tabla.Mandatos, new string[] { "cliente", "linia", "mandato" }, new string[] { "string", "int", "string" });
            }
        }
        /// <summary>
        /// Any value without a case yields an empty string, which matches no snapshot key, so
        /// Comprobacion returns without doing anything.
        /// </summary>
        private string GetNombreTabla(Tabla tabla)
        {

            string ftabla = string.Empty;

            switch (tabla)
            {
                case Tabla.Descuentos:
                    ftabla = "DESCUEN";
                    break;
                case Tabla.Actividades:
                    ftabla = "ACTI_CLI";
                    break;
                case Tabla.CuentasBancarias:
                    ftabla = "BANC_CLI";
                    break;
                case Tabla.TelefonosContactos:
                    ftabla = "CONTLF_CLI";
                    break;
                case Tabla.Contactos:
                    ftabla = "CONT_CLI";
                    break;
                case Tabla.Telefonos:
                    ftabla = "TELF_CLI";
                    break;
                case Tabla.Direccion:
                    ftabla = "ENV_CLI";
                    break;
                case Tabla.Giros:
                    ftabla = "GIRO_CLI";
                    break;
                case Tabla.Vacaciones:
                    ftabla = "VACA_CLI";
                    break;
                case Tabla.Entregas:
                    ftabla = "ENTRE_CL";
                    break;
                case Tabla.Cuotas:
                    ftabla = "CUOTAS";
                    break;
                case Tabla.TarjetaFidelizacion:
                    ftabla = "CLITARJFID";
                    break;
                case Tabla.Mandatos:
                    ftabla = "MANDATOS";
                    break;
                case Tabla.MantadoEmpresa:
                    ftabla = "MANDEMP";
                    break;
                default:
                    break;
            }

            return ftabla;
        }
        /// <summary>
        /// Builds the key set that still exists for a table, using field names that match the
        /// snapshot columns; a table without a case returns an empty list, which Deletes receives
        /// as is.
        /// </summary>
        private List<OfflineConfig.CamposFiltroExtendido> GetCurrentRows(Tabla tabla)
        {


            List<OfflineConfig.CamposFiltroExtendido> currentRows = new List<OfflineConfig.CamposFiltroExtendido>();

            switch (tabla)
            {
                case Tabla.Descuentos:
                    // Most tables take their keys from the in-memory collections of the Cliente,
                    // so edits not yet saved are reflected.
                    currentRows = oCliente._TRelDescuen._Items
                        .Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "cliente", valor1 = t._Cliente, campo2 = "linia", valor2 = t._Linia }).ToList();
                    break;
                case Tabla.Actividades:
                    currentRows = oCliente._Actividades._Items
                        .Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "cliente", valor1 = t._Cliente, campo2 = "actividad", valor2 = t._Actividad }).ToList();
                    break;
                case Tabla.CuentasBancarias:
                    // Bank accounts compare the codigo column against each item's _Linia value.
                    currentRows = oCliente._TRelDatosBancarios._Items
                        .Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "cliente", valor1 = t._Cliente, campo2 = "codigo", valor2 = t._Linia }).ToList();
                    break;
                case Tabla.TelefonosContactos:
                    currentRows = oCliente._TRelContacTelefs._Items
                        .Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "cliente", valor1 = t._Cliente, campo2 = "linea", valor2 = t._Linia }).ToList();
                    break;
                case Tabla.Contactos:
                    // Contacts, phones and loyalty cards are instead read again from the store
                    // with the same query as the snapshot, then filtered to this customer code in
                    // memory.
                    currentRows = _offlineConfig.GetOriginals("GESTION", "CONT_CLI", "cliente, linea", "cliente = " + _baseDA.SQLString(oCliente._Codigo) + "")
                    .AsEnumerable().Where(r => r.Field<string>("cliente") == oCliente._Codigo)
                    .Select(r => new OfflineConfig.CamposFiltroExtendido { campo1 = "cliente", valor1 = r.Field<string>("cliente"), campo2 = "linea", valor2 = r.Field<int>("linea") }).ToList();
                    break;
                case Tabla.Telefonos:
                    currentRows = _offlineConfig.GetOriginals("GESTION", "TELF_CLI", "cliente, linea", "cliente = " + _baseDA.SQLString(oCliente._Codigo) + "")
                    .AsEnumerable().Where(r => r.Field<string>("cliente") == oCliente._Codigo)
                    .Select(r => new OfflineConfig.CamposFiltroExtendido { campo1 = "cliente", valor1 = r.Field<string>("cliente"), campo2 = "linea", valor2 = r.Field<int>("linea") }).ToList();
                    break;
                case Tabla.Direccion:
                    currentRows = oCliente._TRelDirecciones._Items
                        .Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "cliente", valor1 = t._Cliente, campo2 = "linea", valor2 = t._Linia }).ToList();
                    break;
                case Tabla.Giros:
                    currentRows = oCliente._TRelGiros._Items
                        .Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "cliente", valor1 = t._Cliente, campo2 = "linea", valor2 = t._Linia }).ToList();
                    break;
                case Tabla.Vacaciones:
                    currentRows = oCliente._TRelVacaciones._Items
                        .Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "cliente", valor1 = t._Cliente, campo2 = "linea", valor2 = t._Linia }).ToList();
                    break;
                case Tabla.Entregas:
                    // Delivery keys take the customer from _Codigo and add the company as a third
                    // field.
                    currentRows = oCliente._TRelEntregas._Items
                        .Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "cliente", valor1 = t._Codigo, campo2 = "linia", valor2 = t._Linia, campo3 = "empresa", valor3 = t._Empresa }).ToList();
                    break;
                case Tabla.Cuotas:
                    currentRows = oCliente._TRelCuotas._Items
                        .Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "cliente", valor1 = t._Cliente, campo2 = "linea", valor2 = t._Linea, campo3 = "empresa", valor3 = t._Empresa }).ToList();
                    break;
                case Tabla.Mandatos:
                    currentRows = oCliente._TRelMandatos._Items
                        .Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "cliente", valor1 = t._Cliente, campo2 = "linia", valor2 = t._Linia, campo3 = "mandato", valor3 = t._Mandato }).ToList();
                    break;
                case Tabla.TarjetaFidelizacion:
                    currentRows = _offlineConfig.GetOriginals("TUEFID", "CLITARJFID", "cliente, tarjeta", "cliente = " + _baseDA.SQLString(oCliente._Codigo) + "")
                    .AsEnumerable().Where(r => r.Field<string>("cliente") == oCliente._Codigo)
                    .Select(r => new OfflineConfig.CamposFiltroExtendido { campo1 = "cliente", valor1 = r.Field<string>("cliente"), campo2 = "tarjeta", valor2 = r.Field<string>("tarjeta") }).ToList();
                    break;
                default:
                    break;
            }

            return currentRows;

        }


        /// <summary>
        /// Example: for Descuentos with a removed row where cliente is C1 and linia is 3, the loop
        /// builds " WHERE cliente = " + SQLString(C1) + " and linia = 3", and cod is C1.
        /// </summary>
        private void Comprobacion(Tabla tabla, string[] campos, string[] tipos)
        {

            string nombreTabla = GetNombreTabla(tabla);

            if (originales == null || (!originales.Keys.Contains(nombreTabla)))
            {
                return;
            }

            // Fiscal year is taken from the global wc_any variable and passed along with each
            // recorded delete.
            string ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();

            List<OfflineConfig.CamposFiltroExtendido> currentRows = GetCurrentRows(tabla);
            // Deletes receives the snapshot table and the current keys; each DataRow it returns is
            // treated as a removed detail row.
            List<DataRow>? registros = _offlineConfig.Deletes(originales[nombreTabla], currentRows);

            if (registros.Count > 0)
            {

                foreach (DataRow registro in registros)
                {
                    string sql = " WHERE ";
                    // The first listed column is always the customer column, and its value is used
                    // for the ctrl_cli check.
                    string cod = registro[campos[0]].ToString();
                    for (int i = 0; i < campos.Length; i++)
                    {
                        // Any type other than "string" goes through Convert.ToInt32, so a
                        // non-numeric value in such a column throws a FormatException.
                        sql += (i > 0 ? " and " : "") + campos[i] + " = " + (tipos[i] == "string" ? _baseDA.SQLString(registro[campos[i]]).ToString() : System.Convert.ToInt32(registro[campos[i]]).ToString());
                    }

                    // Only mandate rows pass their mandato value; for every other table the
                    // argument is empty and unused.
                    ControlTablaExtension(cod, ejercicio, sql, nombreTabla, nombreTabla == GetNombreTabla(Tabla.Mandatos) ? Convert.ToString(registro["mandato"]) : "");
                }

            }
        }

        /// <summary>
        /// Records one delete for a removed detail row, choosing the database from the table name,
        /// and for mandates records a second, linked delete.
        /// </summary>
        private void ControlTablaExtension(string codCli, string ejercicio, string sql, string tabla, string mandato = "")
        {

            string database = string.Empty;


            // Nothing is recorded unless RevisarTablaControl accepts ctrl_cli with codigo set to
            // the customer code.
            if (_offlineConfig.RevisarTablaControl(tablaExtendida, new Dictionary<string, string>
                {
                    { "codigo", codCli }
                }))
            {
                // The database chosen here matches the one each table was snapshotted from in
                // RegistrosIniciales.
                if (tabla == GetNombreTabla(Tabla.Cuotas) || tabla == GetNombreTabla(Tabla.Mandatos))
                {
                    database = "COMUNES";
                }
                else if (tabla == GetNombreTabla(Tabla.TarjetaFidelizacion))
                {
                    database = "TUEFID";
                }
                else
                {
                    database = "GESTION";
                }
                // The returned item is kept so that a mandate's follow-up delete can reference it
                // as its parent.
                deletenet ItemPadre = _offlineConfig.InsertDeleteNet(claveTab, database, tabla, 0, ejercicio, sql);
                if (tabla == GetNombreTabla(Tabla.Mandatos))
                {
                    // ORDEN++ passes the parent's current order and then increments the parent's
                    // field; the child delete targets MANDEMP rows for the current company with
                    // the same mandate code.
                    _offlineConfig.InsertDeleteNet(ItemPadre.ID, claveTab, database, GetNombreTabla(Tabla.MantadoEmpresa), 0, ItemPadre.ORDEN++, ejercicio, " WHERE empresa = " + _baseDA.SQLString(cEmpresa) + " and mandato = " + _baseDA.SQLString(mandato) + "");
                }
            }

        }


    }
}
