/*
 * Detects which detail rows of a supplier were removed during editing and records a delete for
 * each through OfflineConfig. RegistrosIniciales must run first: when the maintenance-control
 * condition for idTabrel holds, it snapshots the key columns of ten detail tables into originales,
 * keyed by table name, and sets _ControlBorrados. ComprobacionesEliminacionDetalles then works
 * through each table. It builds the current keys with GetCurrentRows and hands them, with the
 * snapshot, to OfflineConfig.Deletes. Each returned row becomes a WHERE clause passed to
 * ControlTablaExtension, which logs it only if the ctrl_pro control check on the supplier code
 * passes.
 */
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using static brinoria.ewbase.EntregasFactura;
using brinoria.ewbase;
using brinoria.docscompra;
using brinoria.interficies;
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Clases
{
    public class ConfManteProveedores
    {
        /// <summary>
        /// Each value maps to one table name through GetNombreTabla, and that name is also the key
        /// used in originales.
        /// </summary>
        enum Tabla { Descuentos, Actividades, CuentasBancarias, Contactos, TelefonosContactos, Telefonos, Direccion, Giros, Vacaciones, Entregas }
        private brinoria.docscompra.Proveedor oProveedor;
        private OfflineConfig _offlineConfig;
        private brinoria.interficies.IBaseDA _baseDA;
        /// <summary>
        /// Snapshot of key columns per table, filled by RegistrosIniciales and compared against
        /// current keys in Comprobacion.
        /// </summary>
        private Dictionary<string, DataTable> originales = new Dictionary<string, DataTable>();
        private readonly string claveTab = "PROVEED";
        private readonly string tablaExtendida = "ctrl_pro";
        /// <summary>
        /// Id passed to CondicionControlMantenimiento; snapshots are taken only when that check
        /// holds.
        /// </summary>
        private readonly int idTabrel = 48;
        /// <summary>
        /// True only after every snapshot in RegistrosIniciales has been added; if a GetOriginals
        /// call throws, it stays false and no deletion checks run.
        /// </summary>
        protected internal bool _ControlBorrados;
        /// <summary>
        /// Company code read once at construction; used only to narrow the ENTRE_CL snapshot to the
        /// current company.
        /// </summary>
        private readonly string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// The supplier reference is kept rather than copied, so GetCurrentRows sees whatever edits
        /// are made to its collections after this point.
        /// </summary>
        public ConfManteProveedores(brinoria.docscompra.Proveedor _oProveedor)
        {
            oProveedor = _oProveedor;
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            _baseDA = DependencyInjector.Instance.Retrieve<brinoria.interficies.IBaseDA>();
        }

        public void RegistrosIniciales()
        {
            // Clearing first lets this run again for a new edit without Add throwing on keys left
            // from the previous snapshot.
            originales.Clear();
            _ControlBorrados = false;
            if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
            {
                // originales descuentos
                originales.Add(GetNombreTabla(Tabla.Descuentos), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Descuentos), "proveed, linea", "proveed = " + _baseDA.SQLString(oProveedor._Codigo, 0, ' ', false)));
                // originales actividades
                originales.Add(GetNombreTabla(Tabla.Actividades), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Actividades), "actividad, proveedor", "proveedor = " + _baseDA.SQLString(oProveedor._Codigo, 0, ' ', false)));
                // originales bancos
                originales.Add(GetNombreTabla(Tabla.CuentasBancarias), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.CuentasBancarias), "proveedor, codigo", "proveedor = " + _baseDA.SQLString(oProveedor._Codigo, 0, ' ', false)));
                // contactos cabecera
                originales.Add(GetNombreTabla(Tabla.Contactos), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Contactos), "proveedor, linea", "proveedor = " + _baseDA.SQLString(oProveedor._Codigo, 0, ' ', false)));
                // contactos telefonos
                originales.Add(GetNombreTabla(Tabla.TelefonosContactos), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.TelefonosContactos), "proveedor, linea", "proveedor = " + _baseDA.SQLString(oProveedor._Codigo, 0, ' ', false)));
                // telefonos cabecera
                originales.Add(GetNombreTabla(Tabla.Telefonos), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Telefonos), "proveedor, linea", "proveedor = " + _baseDA.SQLString(oProveedor._Codigo, 0, ' ', false)));
                // DIRECCIONES
                originales.Add(GetNombreTabla(Tabla.Direccion), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Direccion), "proveedor, linea", "proveedor = " + _baseDA.SQLString(oProveedor._Codigo, 0, ' ', false)));
                // GIROS
                originales.Add(GetNombreTabla(Tabla.Giros), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Giros), "proveedor, linea", "proveedor = " + _baseDA.SQLString(oProveedor._Codigo, 0, ' ', false)));
                // VACACIONES
                originales.Add(GetNombreTabla(Tabla.Vacaciones), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Vacaciones), "proveedor, linea", "proveedor = " + _baseDA.SQLString(oProveedor._Codigo, 0, ' ', false)));
                // ENTREGAS
                originales.Add(GetNombreTabla(Tabla.Entregas), _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Entregas), "empresa, cliente, linia", "cliente = " + _baseDA.SQLString(oProveedor._Codigo, 0, ' ', false) + " and empresa = " + _baseDA.SQLString(cEmpresa, 0, ' ', false)));
                // Set after the last Add, so a partial snapshot never enables the checks.
                _ControlBorrados = true;
            }
        }
        /// <summary>
        /// Must follow RegistrosIniciales. The column and type arrays passed here drive the WHERE
        /// clause built in Comprobacion, and the first column must hold the supplier code because
        /// Comprobacion sends it to the control check.
        /// </summary>
        public void ComprobacionesEliminacionDetalles()
        {
            if (originales == null) return;
            if (_ControlBorrados)
            {
                Comprobacion(Tabla.Descuentos, new string[] { "proveed", "linea" }, new string[] { "string", "int" });
                Comprobacion(Tabla.Actividades, new string[] { "proveedor", "actividad" }, new string[] { "string", "string" });
                Comprobacion(Tabla.CuentasBancarias, new string[] { "proveedor", "codigo" }, new string[] { "string", "string" });
                Comprobacion(Tabla.Contactos, new string[] { "proveedor", "linea" }, new string[] { "string", "int" });
                Comprobacion(Tabla.Telefonos, new string[] { "proveedor", "linea" }, new string[] { "string", "int" });
                Comprobacion(Tabla.TelefonosContactos, new string[] { "proveedor", "linea" }, new string[] { "string", "int" });
                Comprobacion(Tabla.Direccion, new string[] { "proveedor", "linea" }, new string[] { "string", "int" });
                Comprobacion(Tabla.Giros, new string[] { "proveedor", "linea" }, new string[] { "string", "int" });
                Comprobacion(Tabla.Vacaciones, new string[] { "proveedor", "linea" }, new string[] { "string", "int" });
                // Entregas keys on three columns, and its snapshot was filtered by the current
                // company as well as the supplier code.
                Comprobacion(Tabla.Entregas, new string[] { "cliente", "empresa", "linia" }, new string[] { "string", "string", "int" });
            }
        }
        /// <summary>
        /// Every current Tabla member has a case here.
        /// </summary>
        private string GetNombreTabla(Tabla tabla)
        {
            string sNomTabla = string.Empty;
            switch (tabla)
            {
                case Tabla.Descuentos: sNomTabla = "DESC_PRO"; break;
                case Tabla.Actividades: sNomTabla = "ACTI_PRO"; break;
                case Tabla.CuentasBancarias: sNomTabla = "BANC_PRO"; break;
                case Tabla.TelefonosContactos: sNomTabla = "CONTLF_PRO"; break;
                case Tabla.Contactos: sNomTabla = "CONT_PRO"; break;
                case Tabla.Telefonos: sNomTabla = "TELF_PRO"; break;
                case Tabla.Direccion: sNomTabla = "ENV_PRO"; break;
                case Tabla.Giros: sNomTabla = "GIRO_PRO"; break;
                case Tabla.Vacaciones: sNomTabla = "VACA_PRO"; break;
                case Tabla.Entregas: sNomTabla = "ENTRE_CL"; break;
            }
            return sNomTabla;
        }
        /// <summary>
        /// Builds the key set the supplier holds now, as field/value pairs in the shape Deletes
        /// compares against the snapshot. Most tables read the in-memory collections of oProveedor,
        /// and Entregas adds empresa as a third pair.
        /// </summary>
        private List<OfflineConfig.CamposFiltroExtendido> GetCurrentRows(Tabla tabla)
        {
            List<OfflineConfig.CamposFiltroExtendido> lista = new List<OfflineConfig.CamposFiltroExtendido>();
            switch (tabla)
            {
                case Tabla.Descuentos: lista = oProveedor._TRelDescuen._Items.Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "proveed", valor1 = t._Proveedor, campo2 = "linea", valor2 = t._Linia }).ToList(); break;
                case Tabla.Actividades: lista = oProveedor._Actividades._Items.Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "proveedor", valor1 = t._Proveedor, campo2 = "actividad", valor2 = t._Actividad }).ToList(); break;
                case Tabla.CuentasBancarias: lista = oProveedor._TRelDatosBancarios._Items.Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "proveedor", valor1 = t._Proveedor, campo2 = "codigo", valor2 = t._Linia }).ToList(); break;
                case Tabla.TelefonosContactos: lista = oProveedor._TRelContacTelefs._Items.Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "proveedor", valor1 = t._Proveedor, campo2 = "linea", valor2 = t._Linia }).ToList(); break;
                // Contacts and header phones are not taken from the supplier object. They are
                // re-read from the database with the same query as the snapshot, then filtered
                // again by exact supplier code.
                case Tabla.Contactos: lista = _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Contactos), "proveedor, linea", "proveedor = " + _baseDA.SQLString(oProveedor._Codigo, 0, ' ', false)).AsEnumerable().Where(r => r.Field<string>("proveedor") == oProveedor._Codigo).Select(r => new OfflineConfig.CamposFiltroExtendido { campo1 = "proveedor", valor1 = r.Field<string>("proveedor"), campo2 = "linea", valor2 = r.Field<int>("linea") }).ToList(); break;
                case Tabla.Telefonos: lista = _offlineConfig.GetOriginals("GESTION", GetNombreTabla(Tabla.Telefonos), "proveedor, linea", "proveedor = " + _baseDA.SQLString(oProveedor._Codigo, 0, ' ', false)).AsEnumerable().Where(r => r.Field<string>("proveedor") == oProveedor._Codigo).Select(r => new OfflineConfig.CamposFiltroExtendido { campo1 = "proveedor", valor1 = r.Field<string>("proveedor"), campo2 = "linea", valor2 = r.Field<int>("linea") }).ToList(); break;
                case Tabla.Direccion: lista = oProveedor._TRelDirecciones._Items.Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "proveedor", valor1 = t._Proveedor, campo2 = "linea", valor2 = t._Linia }).ToList(); break;
                case Tabla.Giros: lista = oProveedor._TRelGiros._Items.Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "proveedor", valor1 = t._Proveedor, campo2 = "linea", valor2 = t._Linia }).ToList(); break;
                case Tabla.Vacaciones: lista = oProveedor._TRelVacaciones._Items.Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "proveedor", valor1 = t._Proveedor, campo2 = "linea", valor2 = t._Linia }).ToList(); break;
                case Tabla.Entregas: lista = oProveedor._TRelEntregas._Items.Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "cliente", valor1 = t._Codigo, campo2 = "linia", valor2 = t._Linia, campo3 = "empresa", valor3 = t._Empresa }).ToList(); break;
            }
            return lista;
        }
        /// <summary>
        /// Skips tables with no snapshot. campos and tipos are parallel arrays, and tipos[i]
        /// decides whether the value of campos[i] is quoted through SQLString or written as an
        /// integer.
        /// </summary>
        private void Comprobacion(Tabla tabla, string[] campos, string[] tipos)
        {
            string sNomTabla = GetNombreTabla(tabla);
            if (originales == null || !originales.Keys.Contains(sNomTabla)) return;
            // Global variable wc_any is read for each table and passed on unchanged as the
            // exercise argument of InsertDeleteNet.
            string sEjericico = EW_GLOBAL._GetVariable("wc_any").ToString();
            List<OfflineConfig.CamposFiltroExtendido> rows = GetCurrentRows(tabla);
            List<DataRow> borrados = _offlineConfig.Deletes(originales[sNomTabla], rows);
            if (borrados.Count > 0)
            {
                foreach (DataRow dr in borrados)
                {
                    // The value of the first key column is the supplier code sent to the control
                    // check.
                    string sWhere = " WHERE ", sCodPro = dr[campos[0]].ToString();
                    for (int i = 0; i < campos.Length; i++)
                    {
                        // For a Descuentos row with proveed P01 and linea 3, this gives " WHERE
                        // proveed = " plus the SQLString form of P01, then " and linea = 3".
                        // Convert.ToInt32 throws if an int key holds DBNull.
                        sWhere += (i > 0 ? " and " : "") + campos[i] + " = " + (tipos[i] == "string" ? _baseDA.SQLString(dr[campos[i]], 0, ' ', false).ToString() : Convert.ToInt32(dr[campos[i]]).ToString());
                    }
                    ControlTablaExtension(sCodPro, sEjericico, sWhere, sNomTabla);
                }
            }
        }
        /// <summary>
        /// The delete is recorded only when RevisarTablaControl on ctrl_pro accepts the supplier
        /// code; otherwise nothing is logged for that row. claveTab and the literal 0 are passed
        /// through unchanged.
        /// </summary>
        private void ControlTablaExtension(string codPro, string ejercicio, string sql, string tabla)
        {
            if (_offlineConfig.RevisarTablaControl(tablaExtendida, new Dictionary<string, string> { { "codigo", codPro } }))
            {
                _offlineConfig.InsertDeleteNet(claveTab, "GESTION", tabla, 0, ejercicio, sql);
            }
        }
    }
}
