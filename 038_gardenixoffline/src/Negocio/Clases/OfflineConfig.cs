/*
 * Serves as the configuration layer of the offline module. Nearly every public method forwards to
 * an IOfflineConfigDA data-access object created at construction, and this class adds small
 * combinations on top of those calls. It keeps a lazily built static map between native tables,
 * written as database!table, and their control tables; every instance shares that map and Dispose
 * drops it. Delete records are assembled in layers: an id, a per-key order number and a checksum
 * are produced here before the data-access insert. It also holds helpers that need no database,
 * such as image resizing and the in-memory row comparison in Deletes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using gardenix.offline.DataAccess;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;
using brinoria.cliente.Clases;
using brinoria.db.Clases;
using brinoria.ewbase;
using brinoria.functions.Clases;
using brinoria.@global;

namespace gardenix.offline.Negocio.Clases
{
    /// <summary>
    /// Each instance owns its data-access object and releases it through Dispose or the finalizer.
    /// The static table map is shared rather than owned by any one instance.
    /// </summary>
    public class OfflineConfig : ConfigModulo, IDisposable
    {
        /// <summary>
        /// Maps a native table key "DATABASE!TABLE" to its control table, e.g. "GESTION!CLIENTES" →
        /// "CTRL_CLI". It is built on first lookup by InicializarDiccionarioTablaControl. Dispose
        /// on any instance sets it back to null, and the next lookup rebuilds it.
        /// </summary>
        protected static Dictionary<string, string> _oTablasRel;
        public static string _Conex = "";
        /// <summary>
        /// Set once Dispose(bool) has run, so repeated Dispose calls or a later finalizer do
        /// nothing further.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Every data operation goes through this object, and it is disposed together with this
        /// instance.
        /// </summary>
        private IOfflineConfigDA _offlineConfigDA;

        /// <summary>
        /// Builds its own unit of work and data-access object. _DataBase, inherited from
        /// ConfigModulo, is set to "offline".
        /// </summary>
        public OfflineConfig()
        {

            _DataBase = "offline";
            IOfflineUnitOfWork unitOfWork = new OfflineUnitOfWork();
            _offlineConfigDA = new OfflineConfigDA(unitOfWork);
        }

        /// <summary>
        /// Uses a data-access object supplied by the caller instead of building one. This instance
        /// still disposes it in Dispose(bool).
        /// </summary>
        public OfflineConfig(IOfflineConfigDA offlineConfigDA)
        {
            _DataBase = "offline";
            _offlineConfigDA = offlineConfigDA;
        }

        /// <summary>
        /// Finalizer path: it runs only if Dispose() was not called, because Dispose() suppresses
        /// finalization.
        /// </summary>
        ~OfflineConfig()
        {
            Dispose(false);
        }
        /// <summary>
        /// One column name and the value that column must equal; used by the list-based
        /// DeleteTablaControlManten overload.
        /// </summary>
        public struct CamposFiltro
        {
            public string campo;
            public object valor;
        }

        /// <summary>
        /// Holds up to ten column/value pairs that describe one row. Deletes compares only
        /// campo1–campo5, and they must be filled in order from campo1 upward.
        /// </summary>
        public struct CamposFiltroExtendido
        {
            public string campo1;
            public object valor1;
            public string campo2;
            public object valor2;
            public string campo3;
            public object valor3;
            public string campo4;
            public object valor4;
            public string campo5;
            public object valor5;
            public string campo6;
            public object valor6;
            public string campo7;
            public object valor7;
            public string campo8;
            public object valor8;
            public string campo9;
            public object valor9;
            public string campo10;
            public object valor10;
        }

        public struct TablasDetalle
        {
            public string Tabla;
            public string DataBase;
            public string CampoClave;
            public string CampoAuxiliar1;
            public string ValorAuxiliar1;
            public string CampoAuxiliar2;
            public string ValorAuxiliar2;
        }

        public string SQLString(object codigo)
        {
            return _offlineConfigDA.SQLString(codigo, 0, ' ', false);
        }

        public bool _ComprobarEsEmpresaActivaOffline(string cEmpresa)
        {
            return true;
        }

        /// <summary>
        /// Returns true only when the OFFLINE module is active and the wl_ComunicaOffline variable
        /// converts to true. Because &amp;&amp; short-circuits, the variable is not read when the
        /// module is inactive.
        /// </summary>
        public static bool _ComprobarMostrarAddons(string lcGrupo)
        {
            if (EW_GLOBAL._ModuloActivo("OFFLINE") && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ComunicaOffline")))
            {
                return true;
            }

            return false;
        }

        public string GetValorVariable(EnumVariables variable, int idConf = 0)
        {
            return _offlineConfigDA.GetValorVariable(variable, idConf);
        }

        public List<string> ObtenerAlmacenesSucursal(string lcSucursal)
        {
            return _offlineConfigDA.ObtenerAlmacenesSucursal(lcSucursal);
        }

        /// <summary>
        /// The list argument has the shape returned by ObtenerAlmacenesSucursal, so callers fetch
        /// that list first and pass it in; the letter and cash-box builders below follow the same
        /// pattern.
        /// </summary>
        public string ConstruirFiltroAlmacen(string lcFiltrePrincipal, string lcSucursal,
            List<string> listAlmacenesSucursal, string lcTabla)
        {
            return _offlineConfigDA.ConstruirFiltroAlmacen(lcFiltrePrincipal, lcSucursal, listAlmacenesSucursal,
                lcTabla);
        }

        public List<string> ObtenerSeriesSucursal(string lcSucursal)
        {
            return _offlineConfigDA.ObtenerSeriesSucursal(lcSucursal);
        }

        public string ConstruirFiltroLetra(string lcFiltrePrincipal, string lcSucursal,
            List<string> listLetrasSucursal)
        {
            return _offlineConfigDA.ConstruirFiltroLetra(lcFiltrePrincipal, lcSucursal, listLetrasSucursal);
        }

        public List<string> ObtenerCajasSucursal(string lcSucursal)
        {
            return _offlineConfigDA.ObtenerCajasSucursal(lcSucursal);
        }

        public string ConstruirFiltroCaja(string lcFiltrePrincipal, string lcSucursal,
            List<string> listCajasSucursal)
        {
            return _offlineConfigDA.ConstruirFiltroCaja(lcFiltrePrincipal, lcSucursal, listCajasSucursal);
        }

        /// <summary>
        /// Inserta o actualiza la varibale en la tabla de control
        /// </summary>
        /// <param name="variable">Nombre de la variable</param>
        /// <param name="valor">valor de la variable</param>
        /// <param name="tipo">tipo de variable C->caracter; N->numérico; L->lógico; D->date</param>
        public void InsertOrUpdateVariable(EnumVariables variable, string valor, string tipo, int idconf = 0)
        {
            _offlineConfigDA.InsertOrUpdateVariable(variable, valor, tipo, idconf);
        }

        /// <summary>
        /// Función de insert en tablas de control
        /// </summary>
        /// <param name="tcTablaCtrl">Nombre de la tabla de control</param>
        /// <param name="toDiccionarioDatos">Diccionario que contiene los campos y valores a insertar en la tabla</param>
        public bool InsertTablaControl(string tcTablaCtrl, Dictionary<string, object> toDiccionarioDatos)
        {
            return _offlineConfigDA.InsertTablaControl(tcTablaCtrl, toDiccionarioDatos);
        }

        /// <summary>
        /// Base overload: it builds the checksum from id, the where text and baseDatos + "!" +
        /// tabla (for example "GESTION!CLIENTES"). It then passes everything to the data-access
        /// insert and returns whatever that insert returns.
        /// </summary>
        public deletenet InsertDeleteNet(string id, string claveTab, string baseDatos, string tabla, int tipo,
             int orden, string ejercicio, string where)
        {
            return _offlineConfigDA.InsertDeleteNet(id, claveTab, baseDatos, tabla, tipo, orden, ejercicio, where, 
                                                    GenerarChecksumDeleteNet(id, where, (baseDatos + "!" + tabla)));
        }

        /// <summary>
        /// Generates both the id (with GenerarRandomId) and the next order number for claveTab,
        /// then delegates to the base overload.
        /// </summary>
        public deletenet InsertDeleteNet(string claveTab, string baseDatos, string tabla, int tipo,
             string ejercicio, string where)
        {
            string id = GenerarRandomId();
            int lnOrden = GetNewOrdenDeleteNet(claveTab);
            return InsertDeleteNet(id, claveTab, baseDatos, tabla, tipo, lnOrden, ejercicio, where);
        }

        /// <summary>
        /// Order numbers are counted per claveTab by the data-access layer. Both shorter
        /// InsertDeleteNet overloads call this right before inserting.
        /// </summary>
        public int GetNewOrdenDeleteNet(string claveTab)
        {
            return _offlineConfigDA.GetNewOrdenDeleteNet(claveTab);
        }

        /// <summary>
        /// The caller supplies the id, and only the order number is computed here.
        /// </summary>
        public deletenet InsertDeleteNet(string id, string claveTab, string baseDatos, string tabla, int tipo,
            string ejercicio, string where)
        {
            int lnOrden = GetNewOrdenDeleteNet(claveTab);
            return InsertDeleteNet(id, claveTab, baseDatos, tabla, tipo, lnOrden, ejercicio, where);
        }

        /// <summary>
        /// Comprueba si se ha configurado el tipo de sistema
        /// </summary>
        /// <returns>True si está configurado; False si no está configurado</returns>
        public bool _ComprobarConfigCentralSucursal()
        {
            return _offlineConfigDA.ComprobarConfigCentralSucursal();
        }

        /// <summary>
        /// Comprueba si esta aplicación se ha configurado como Central o no
        /// </summary>
        /// <param name="lcCentralSucursal">
        /// 1 Central
        /// 0 Sucursal
        /// </param>
        public bool _ComprobarSiCentralSucursal(string lcCentralSucursal)
        {
            return _offlineConfigDA.ComprobarSiCentralSucursal(lcCentralSucursal);
        }

        /// <summary>
        /// Reads the variables table and returns the assigned branch as a one-entry dictionary of
        /// code → name. The result is empty when the table is null, has no rows, or has no
        /// non-blank CODIGOSUCURSAL value. A missing NOMBRESUCURSAL still yields an entry whose
        /// name is empty.
        /// </summary>
        public Dictionary<string, string> _SucursalAsignada()
        {
            Dictionary<string, string> lddw_aux = new Dictionary<string, string>();

            DataTable loDt = _offlineConfigDA.GetVariablesPorCodigoONombre();

            #region Obtenemos los datos de la tabla variables que se guardan en los add-ons
            string CodigoSucursal = "";
            string NombreSucursal = "";
            string lcVar_Cod = "CODIGOSUCURSAL";
            string lcVar_Nom = "NOMBRESUCURSAL";

            if (loDt != null && loDt.Rows.Count > 0)
            {
                // Variable names are trimmed before comparing, so padded names still match, but
                // the comparison is case-sensitive. Only the first matching row is used.
                DataRow rowCodigo = loDt.AsEnumerable().Where(l => Convert.ToString(l["variable"]).Trim() == lcVar_Cod).FirstOrDefault();

                if (rowCodigo != null)
                {
                    CodigoSucursal = rowCodigo["valor"].ToString().Trim();
                }

                DataRow rowNombre = loDt.AsEnumerable().Where(l => Convert.ToString(l["variable"]).Trim() == lcVar_Nom).FirstOrDefault();

                if (rowNombre != null)
                {
                    NombreSucursal = rowNombre["valor"].ToString().Trim();
                }
            }
            #endregion

            // The code is the dictionary key, so nothing is added without it; a name on its own is
            // not enough.
            if (!string.IsNullOrEmpty(CodigoSucursal))
            {
                lddw_aux.Add(CodigoSucursal, NombreSucursal);
            }

            return lddw_aux;
        }

        /// <summary>
        /// Resizes the image so its longer side becomes 400 pixels, keeping the aspect ratio, and
        /// writes it into tcRutaDestino under the same file name. Smaller images are enlarged
        /// rather than left as they are. Nothing happens when the source file does not exist.
        /// </summary>
        public void ConvertirGuardarImagen(string tcPathOrigen, string tcImagenOrigen, string tcRutaDestino)
        {
            string tcRutaOrigen = Path.Combine(tcPathOrigen, tcImagenOrigen);
            int tnImglength = 400;

            if (System.IO.File.Exists(tcRutaOrigen))
            {
                using (Bitmap bmp = new Bitmap(tcRutaOrigen))
                {
                    // The arithmetic is integer: 1200×800 gives 400*1200/1200 = 400 and
                    // 400*800/1200 = 266, truncated. The longer side is therefore exactly 400 and
                    // the shorter one rounds down.
                    var lnMaxPixel = Math.Max(bmp.Width, bmp.Height);
                    var newWidth = Convert.ToInt32(tnImglength * bmp.Width / lnMaxPixel);
                    var newHeight = Convert.ToInt32(tnImglength * bmp.Height / lnMaxPixel);

                    using (var newBitmap = new Bitmap(newWidth, newHeight))
                    {
                        using (var gfx = Graphics.FromImage(newBitmap))
                        {
                            // Painting white first means transparent areas of the source come out
                            // white in the saved image.
                            gfx.Clear(Color.White);
                            gfx.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                            gfx.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                            gfx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            gfx.DrawImage(bmp, 0, 0, newWidth, newHeight);

                            // Only the file name part of tcImagenOrigen is kept, so any subfolder
                            // in it is dropped from the destination path.
                            string pFile = Path.Combine(tcRutaDestino, Path.GetFileName(tcImagenOrigen));

                            // Only a .jpg extension, in any letter case, produces JPEG output.
                            // Every other extension, including .jpeg, gets PNG data written under
                            // the original name.
                            if (Path.GetExtension(pFile).Trim().ToLower() == ".jpg")
                            {
                                newBitmap.Save(pFile, System.Drawing.Imaging.ImageFormat.Jpeg);
                            }
                            else
                            {
                                newBitmap.Save(pFile, System.Drawing.Imaging.ImageFormat.Png);
                            }
                        }
                    }
                }
            }
        }

        public bool CondicionControlMantenimiento(int idTabRel)
        {
            return _offlineConfigDA.CondicionControlMantenimiento(idTabRel);
        }

        public bool CondicionControlDocumentos(List<string> lisTabrels)
        {
            return _offlineConfigDA.CondicionControlDocumentos(lisTabrels);
        }

        public bool CondicionPrioridadDocumentos(List<string> lisTabrels)
        {
            return _offlineConfigDA.CondicionPrioridadDocumentos(lisTabrels);
        }

        /// <summary>
        /// Returns true when at least one control row matches tcEmpresa and tcNumero, plus tcCampo3
        /// = tcValor3 when those are given. The filtering itself happens in the data-access layer.
        /// </summary>
        public bool RevisarTablaControl(string tcTabla, string tcEmpresa, string tcNumero,
                                        string tcCampo3 = "", string tcValor3 = "")
        {
            DataTable loDt = GetRegistrosTablaControl(tcTabla, tcEmpresa, tcNumero, tcCampo3, tcValor3);
            return (loDt != null && loDt.Rows.Count > 0);
        }

        /// <summary>
        /// Same check, but it also asks for the Idtabrel column. On a match, tnIdTabrel receives
        /// the first row's value; otherwise it keeps whatever the caller passed in.
        /// </summary>
        public bool RevisarTablaControl(string tcTabla, string tcEmpresa, string tcNumero, ref int tnIdTabrel,
                                        string tcCampo3 = "", string tcValor3 = "")
        {
            bool lRt = false;
            DataTable loDt = GetRegistrosTablaControl(tcTabla, tcEmpresa, tcNumero, tcCampo3, tcValor3, true);
            if (loDt != null && loDt.Rows.Count > 0)
            {
                lRt = true;
                tnIdTabrel = Convert.ToInt32(loDt.Rows[0]["Idtabrel"]);
            }

            return lRt;
        }

        public bool RevisarTablaControl(string tcTablaCtrl, Dictionary<string, string> toDiccionarioClaves)
        {
            return _offlineConfigDA.RevisarTablaControl(tcTablaCtrl, toDiccionarioClaves);
        }

        /// <summary>
        /// Dictionary version of the lookup above. tnIdTabrel is written only when a row is found,
        /// and it takes the value from the first row.
        /// </summary>
        public bool RevisarTablaControl(string tcTablaCtrl, Dictionary<string, string> toDiccionarioClaves, ref int tnIdTabrel)
        {
            bool lRt = false;
            DataTable loDt = GetRegistrosTablaControl(tcTablaCtrl, toDiccionarioClaves, true);
            if (loDt != null && loDt.Rows.Count > 0)
            {
                lRt = true;
                tnIdTabrel = Convert.ToInt32(loDt.Rows[0]["Idtabrel"]);
            }

            return lRt;
        }

        public bool RevisarTablaControl(string tcTablaCtrl, Dictionary<string, object> toDiccionarioClaves)
        {
            return _offlineConfigDA.RevisarTablaControl(tcTablaCtrl, toDiccionarioClaves);
        }

        public DataTable Find(string tablaControl, Dictionary<string, object> filtros)
        {
            return _offlineConfigDA.Find(tablaControl, filtros);
        }

        /// <summary>
        /// Built from Path.GetRandomFileName and uppercased, so ids are 12 characters in 8.3 form
        /// with a dot. They are random, with no uniqueness check here.
        /// </summary>
        public string GenerarRandomId()
        {
            return Path.GetRandomFileName().ToUpper();
        }

        /// <summary>
        /// Builds the filter from codigo, adding ejercicio and campo3 only when they are not blank;
        /// valor3 is added even when it is empty. campo3 must not be "codigo", or "ejercicio" when
        /// that key is present, because Dictionary.Add throws ArgumentException on a duplicate key.
        /// </summary>
        public bool RevisarTablaControlManten(string tabla, string codigo, string ejercicio = "",
                     string campo3 = "", string valor3 = "")
        {
            Dictionary<string, string> ldicFiltros = new Dictionary<string, string>(){{"codigo", codigo}};

            if (!string.IsNullOrWhiteSpace(ejercicio))
            {
                ldicFiltros.Add("ejercicio", ejercicio);
            }

            if (!string.IsNullOrWhiteSpace(campo3))
            {
                ldicFiltros.Add(campo3, valor3);
            }

            return RevisarTablaControl(tabla, ldicFiltros);
        }

        /// <summary>
        /// Uses the same filter as the overload above and also reads Idtabrel. tnIdTabrel is set
        /// from the first matching row and left untouched when nothing matches.
        /// </summary>
        public bool RevisarTablaControlManten(string tabla, string codigo, ref int tnIdTabrel,
                                              string ejercicio = "", string campo3 = "", string valor3 = "")
        {
            Dictionary<string, string> ldicFiltros = new Dictionary<string, string>(){{"codigo", codigo}};

            if (!string.IsNullOrWhiteSpace(ejercicio))
            {
                ldicFiltros.Add("ejercicio", ejercicio);
            }

            if (!string.IsNullOrWhiteSpace(campo3))
            {
                ldicFiltros.Add(campo3, valor3);
            }

            bool lRt = false;
            DataTable loDt = GetRegistrosTablaControl(tabla, ldicFiltros, true);
            if (loDt != null && loDt.Rows.Count > 0)
            {
                lRt = true;
                tnIdTabrel = Convert.ToInt32(loDt.Rows[0]["Idtabrel"]);
            }

            return lRt;
        }

        /// <summary>
        /// Función generica para eliminar un registro de una tabla de control
        /// </summary>
        /// <param name="tabla">Nombre de la tabla</param>
        /// <param name="valorCodigo">Valor por el que identificar el registro a eliminar</param>
        /// <param name="campoCodigo">Nombre de la columna por la que identificar el registro a eliminar</param>
        /// <param name="ejercicio">Valor del ejercicio por el que identificar el registro a eliminar</param>
        /// <param name="campo3">Otro campo por el que identificar el registro a eliminar</param>
        /// <param name="valor3">Valor del campo 3 por el que identificar el registro a eliminar</param>
        public bool DeleteTablaControlManten(string tabla, string valorCodigo, string campoCodigo = "codigo", string ejercicio = "",
                              string campo3 = "", string valor3 = "")
        {
            return _offlineConfigDA.DeleteTablaControlManten(tabla, valorCodigo, campoCodigo, ejercicio, campo3, valor3);
        }

        /// <summary>
        /// Función genérica para eliminar un registro de una tabla de control
        /// </summary>
        /// <param name="tabla">Nombre de la tabla</param>
        /// <param name="listaCamposFiltro">Lista de <CamposFiltro> los campos con los que identificar el registro a eliminar
        /// de la tabla de control</param>
        public bool DeleteTablaControlManten(string tabla, List<CamposFiltro> listaCamposFiltro)
        {
            return _offlineConfigDA.DeleteTablaControlManten(tabla, listaCamposFiltro);
        }

        public bool DeleteTablaControlManten(string tabla, Dictionary<string, object> toDiccionarioClaves)
        {
            return _offlineConfigDA.DeleteTablaControlManten(tabla, toDiccionarioClaves);
        }

        /// <summary>
        /// Obtiene la Tabla de control correspondiente a la tabla que se envía
        /// </summary>
        /// <param name="tcTabla">Tabla nativa de la que queremos averiguar la tabla de control</param>
        public string ObtenerTablaControlRelacionada(string tcTabla)
        {
            // Builds the map lazily here because Dispose on any instance sets the shared map to
            // null. The key must match exactly, e.g. "GESTION!ARTICULO" → "CTRL_ART"; the lookup
            // is case-sensitive, and an unknown table returns an empty string.
            if (_oTablasRel == null)
            {
                InicializarDiccionarioTablaControl();
            }

            if (_oTablasRel.ContainsKey(tcTabla))
            {
                return _oTablasRel[tcTabla];
            }

            return string.Empty;
        }

        public string ObtenerTablaOriginalRelacionada(string tcTabla)
        {
            if (_oTablasRel == null)
            {
                InicializarDiccionarioTablaControl();
            }

            // Reverse search by value, e.g. "CTRL_ART" → "GESTION!ARTICULO". With no match,
            // FirstOrDefault yields a default pair whose Key is null, so this returns null rather
            // than the empty string used by the forward lookup. If two keys shared a value, the
            // first one added would win.
            string result = _oTablasRel.FirstOrDefault(kvp => kvp.Value == tcTabla).Key;
            return result;
        }

        /// <summary>
        /// The credit risk is recalculated first and ActualizarTablaActRiesgo runs afterwards for
        /// the same company and client. Both calls run inside the using block, so the calculator is
        /// disposed only after both finish.
        /// </summary>
        public void _RecalcularRiesgoClienteOffline(string tcEmpresa, string tcCliente)
        {
            using (clsLimiteCredito o_clsLimiteCredito = new clsLimiteCredito())
            {
                o_clsLimiteCredito._RecalcularRiesgoClienteOffline( tcEmpresa,  tcCliente);
                _offlineConfigDA.ActualizarTablaActRiesgo(tcEmpresa, tcCliente);
            }
        }

        /// <summary>
        /// Returns the rows of sourceTable that match none of the entries in rowsCurrent, in their
        /// original order. An empty rowsCurrent returns every source row. The work is one
        /// comparison pass per source row times entries, stopping early at a match.
        /// </summary>
        public List<DataRow> Deletes(DataTable sourceTable, List<CamposFiltroExtendido> rowsCurrent)
        {
            List<DataRow> lo_result = new List<DataRow>();
            bool lbSearched = false;

            foreach (DataRow rowSource in sourceTable.Rows)
            {
                foreach (CamposFiltroExtendido rowCurrent in rowsCurrent)
                {
                    #region Controlamos Insert/Delete
                    lbSearched = false;

                    // Each branch handles one fill pattern: campo1..campoN set and the rest empty,
                    // for N = 5 down to 1. Values are compared as strings with trailing spaces
                    // removed, so "A01  " equals "A01". An entry with campo1 empty, or with a gap
                    // such as campo2 empty and campo3 set, matches nothing. Naming a column that
                    // sourceTable lacks throws.
                    if (!string.IsNullOrEmpty(rowCurrent.campo1) && !string.IsNullOrEmpty(rowCurrent.campo2) &&
                        !string.IsNullOrEmpty(rowCurrent.campo3) && !string.IsNullOrEmpty(rowCurrent.campo4) &&
                        !string.IsNullOrEmpty(rowCurrent.campo5)
                        && Convert.ToString(rowSource[rowCurrent.campo1]).TrimEnd() == Convert.ToString(rowCurrent.valor1).TrimEnd()
                        && Convert.ToString(rowSource[rowCurrent.campo2]).TrimEnd() == Convert.ToString(rowCurrent.valor2).TrimEnd()
                        && Convert.ToString(rowSource[rowCurrent.campo3]).TrimEnd() == Convert.ToString(rowCurrent.valor3).TrimEnd()
                        && Convert.ToString(rowSource[rowCurrent.campo4]).TrimEnd() == Convert.ToString(rowCurrent.valor4).TrimEnd()
                        && Convert.ToString(rowSource[rowCurrent.campo5]).TrimEnd() == Convert.ToString(rowCurrent.valor5).TrimEnd())
                    {
                        lbSearched = true;
                    }
                    else if (!string.IsNullOrEmpty(rowCurrent.campo1) && !string.IsNullOrEmpty(rowCurrent.campo2) &&
                        !string.IsNullOrEmpty(rowCurrent.campo3) && !string.IsNullOrEmpty(rowCurrent.campo4) &&
                        string.IsNullOrEmpty(rowCurrent.campo5)
                        && Convert.ToString(rowSource[rowCurrent.campo1]).TrimEnd() == Convert.ToString(rowCurrent.valor1).TrimEnd()
                        && Convert.ToString(rowSource[rowCurrent.campo2]).TrimEnd() == Convert.ToString(rowCurrent.valor2).TrimEnd()
                        && Convert.ToString(rowSource[rowCurrent.campo3]).TrimEnd() == Convert.ToString(rowCurrent.valor3).TrimEnd()
                        && Convert.ToString(rowSource[rowCurrent.campo4]).TrimEnd() == Convert.ToString(rowCurrent.valor4).TrimEnd())
                    {
                        lbSearched = true;
                    }
                    else if (!string.IsNullOrEmpty(rowCurrent.campo1) && !string.IsNullOrEmpty(rowCurrent.campo2) &&
                        !string.IsNullOrEmpty(rowCurrent.campo3) && string.IsNullOrEmpty(rowCurrent.campo4) &&
                        string.IsNullOrEmpty(rowCurrent.campo5)
                        && Convert.ToString(rowSource[rowCurrent.campo1]).TrimEnd() == Convert.ToString(rowCurrent.valor1).TrimEnd()
                        && Convert.ToString(rowSource[rowCurrent.campo2]).TrimEnd() == Convert.ToString(rowCurrent.valor2).TrimEnd()
                        && Convert.ToString(rowSource[rowCurrent.campo3]).TrimEnd() == Convert.ToString(rowCurrent.valor3).TrimEnd())
                    {
                        lbSearched = true;
                    }
                    else if (!string.IsNullOrEmpty(rowCurrent.campo1) && !string.IsNullOrEmpty(rowCurrent.campo2) &&
                        string.IsNullOrEmpty(rowCurrent.campo3) && string.IsNullOrEmpty(rowCurrent.campo4) &&
                        string.IsNullOrEmpty(rowCurrent.campo5)
                        && Convert.ToString(rowSource[rowCurrent.campo1]).TrimEnd() == Convert.ToString(rowCurrent.valor1).TrimEnd()
                        && Convert.ToString(rowSource[rowCurrent.campo2]).TrimEnd() == Convert.ToString(rowCurrent.valor2).TrimEnd())
                    {
                        lbSearched = true;
                    }
                    else if (!string.IsNullOrEmpty(rowCurrent.campo1) && string.IsNullOrEmpty(rowCurrent.campo2) &&
                        string.IsNullOrEmpty(rowCurrent.campo3) && string.IsNullOrEmpty(rowCurrent.campo4) &&
                        string.IsNullOrEmpty(rowCurrent.campo5)
                        && Convert.ToString(rowSource[rowCurrent.campo1]).TrimEnd() == Convert.ToString(rowCurrent.valor1).TrimEnd())
                    {
                        lbSearched = true;
                    }

                    // Stops at the first matching entry. lbSearched is reset at the start of each
                    // inner pass, so after the loop it is true only if the loop ended on a match.
                    if (lbSearched)
                    {
                        break;
                    }
                    #endregion
                }

                if (!lbSearched)
                {
                    lo_result.Add(rowSource);
                }
            }

            return lo_result;
        }

        public DataTable GetOriginals(string bd, string table, string keys, string cWhere)
        {
            return _offlineConfigDA.GetOriginals(bd, table, keys, cWhere);
        }

        /// <summary>
        /// Public wrapper. InsertDeleteNet passes the where clause as sql and "database!table" as
        /// tabla.
        /// </summary>
        public string GenerarChecksumDeleteNet(string id, string sql, string tabla)
        {
            return GenerarChecksumDeleteNet_private(id, sql, tabla);
        }
        /// <summary>
        /// Releases resources now and tells the garbage collector not to run the finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Guardar datos configuración SMTP
        /// </summary>
        /// <param name="tcConfig"></param>
        public void GuardarConfigSMTP(string tcConfig)
        {
            _offlineConfigDA.GuardarConfigSMTP(tcConfig);
        }

        /// <summary>
        /// Obtener datos configuración SMTP
        /// </summary>
        public string ObtenerConfigSMTP()
        {
            return _offlineConfigDA.ObtenerConfigSMTP();
        }
        /// <summary>
        /// The connection type is saved and read back through the data-access layer, the same way
        /// as the SMTP settings above.
        /// </summary>
        public void GuardarTipoConexion(string tipoConexion)
        {
            _offlineConfigDA.GuardarTipoConexion(tipoConexion);
        }
        public string ObtenerTipoConexion()
        {
            return _offlineConfigDA.ObtenerTipoConexion();
        }

        /// <summary>
        /// Runs only once: it disposes the data-access object and clears the table map. Because
        /// that map is static, clearing it also empties it for every other live instance, and they
        /// rebuild it on their next lookup.
        /// </summary>
        private void Dispose(bool isFinalizing)
        {
            if (this.disposed)
                return;

            _offlineConfigDA.Dispose();
            if (_oTablasRel != null)
            {
                _oTablasRel.Clear();
                _oTablasRel = null;
            }

            disposed = true;
        }

        /// <summary>
        /// seleccionarIdTabrel asks the data-access layer to include the Idtabrel column, which the
        /// ref overloads read from the first row.
        /// </summary>
        private DataTable GetRegistrosTablaControl(string tcTabla, string tcEmpresa, string tcNumero, string tcCampo3,
                                                    string tcValor3, bool seleccionarIdTabrel = false)
        {
            return _offlineConfigDA.GetRegistrosTablaControl(tcTabla, tcEmpresa, tcNumero, tcCampo3, tcValor3, seleccionarIdTabrel);
        }

        private DataTable GetRegistrosTablaControl(string tcTabla, Dictionary<string, string> toDiccionarioClaves,
                                                    bool seleccionarIdTabrel = false)
        {
            return _offlineConfigDA.GetRegistrosTablaControl(tcTabla, toDiccionarioClaves, seleccionarIdTabrel);
        }

        /// <summary>
        /// Replaces the map with a fresh one grouped by database prefix (GESTION, COMUNES, TPV,
        /// LOTES, TUEFID). Keys must stay unique because Add throws on a duplicate. The same table
        /// name under different prefixes, such as GESTION!MCAMPOS and LOTES!MCAMPOS, counts as two
        /// separate keys.
        /// </summary>
        private static void InicializarDiccionarioTablaControl()
        {
            _oTablasRel = new Dictionary<string, string>();
            //GESTION
            _oTablasRel.Add("GESTION!CLIENTES", "CTRL_CLI");
            _oTablasRel.Add("GESTION!CUENTAS", "CTRL_CUE");
            _oTablasRel.Add("GESTION!FPAG", "CTRL_FPAG");
            _oTablasRel.Add("GESTION!LINEAS", "CTRL_LINEA");
            _oTablasRel.Add("GESTION!RUTAS", "CTRL_RUTAS");
            _oTablasRel.Add("GESTION!VENDEDOR", "CTRL_VEN");
            _oTablasRel.Add("GESTION!AGENCIA", "CTRL_AGEN");
            _oTablasRel.Add("GESTION!TIPO_FAC", "CTRL_TPFAC");
            _oTablasRel.Add("GESTION!ASIENTOS", "CTRL_ASIEN");
            _oTablasRel.Add("GESTION!ACTIVI", "CTRL_ACTI");
            _oTablasRel.Add("GESTION!PROVEED", "CTRL_PRO");
            _oTablasRel.Add("GESTION!ARTICULO", "CTRL_ART");
            _oTablasRel.Add("GESTION!FAMILIAS", "CTRL_FAM");
            _oTablasRel.Add("GESTION!SUBFAM", "CTRL_SUBFA");
            _oTablasRel.Add("GESTION!MARCAS", "CTRL_MARCA");
            _oTablasRel.Add("GESTION!CARAC", "CTRL_CARAC");
            _oTablasRel.Add("GESTION!MCAMPOS", "CTRL_MCAM");
            _oTablasRel.Add("GESTION!TARIFAS", "CTRL_TARIF");
            _oTablasRel.Add("GESTION!MONEDA", "CTRL_MON");
            _oTablasRel.Add("GESTION!TIPO_IVA", "CTRL_TPIVA");
            _oTablasRel.Add("GESTION!ALMACEN", "CTRL_ALM");
            _oTablasRel.Add("GESTION!BANCOS", "CTRL_BANC");
            _oTablasRel.Add("GESTION!ENTIDAD", "CTRL_ENTI");
            _oTablasRel.Add("GESTION!IDIOMA", "CTRL_IDIOM");
            _oTablasRel.Add("GESTION!TIPO_RET", "CTRL_TPRET");
            _oTablasRel.Add("GESTION!NIVEL1", "CTRL_NIV1");
            _oTablasRel.Add("GESTION!NIVEL2", "CTRL_NIV2");
            _oTablasRel.Add("GESTION!NIVEL3", "CTRL_NIV3");
            _oTablasRel.Add("GESTION!NIVEL4", "CTRL_NIV4");
            _oTablasRel.Add("GESTION!PLANS", "CTRL_PLAN");
            _oTablasRel.Add("GESTION!SECUNDAR", "CTRL_SECUN");
            _oTablasRel.Add("GESTION!CONGASING", "CTRL_CONGA");
            _oTablasRel.Add("GESTION!CONIRPF", "CTRL_CIRPF");
            _oTablasRel.Add("GESTION!OFERTAS", "CTRL_OFER");
            _oTablasRel.Add("GESTION!C_PRESUV", "CTRL_PRESV");
            _oTablasRel.Add("GESTION!C_PEDIVE", "CTRL_PEDV");
            _oTablasRel.Add("GESTION!C_ALBDEP", "CTRL_DEPV");
            _oTablasRel.Add("GESTION!C_ALBVEN", "CTRL_ALBV");
            _oTablasRel.Add("GESTION!C_FACTUVEN", "CTRL_FACV");
            _oTablasRel.Add("GESTION!C_PEDICO", "CTRL_PEDC");
            _oTablasRel.Add("GESTION!C_DEPCOM", "CTRL_DEPC");
            _oTablasRel.Add("GESTION!C_ALBCOM", "CTRL_ALBC");
            _oTablasRel.Add("GESTION!C_FACTUCOM", "CTRL_FACC");
            _oTablasRel.Add("GESTION!C_TRANSDUA", "CTRL_TRDUA");
            _oTablasRel.Add("GESTION!C_PROD", "CTRL_PROD");
            _oTablasRel.Add("GESTION!C_TRANS", "CTRL_TRANS");
            _oTablasRel.Add("GESTION!D_PARTES", "CTRL_PARCO");
            _oTablasRel.Add("GESTION!SECCIONES", "CTRL_SEC");
            _oTablasRel.Add("GESTION!TIPO_COST", "CTRL_TPCOS");
            _oTablasRel.Add("GESTION!TIPOOPERAC", "CTRL_TPOPE");
            _oTablasRel.Add("GESTION!OPERACION", "CTRL_OPERA");
            _oTablasRel.Add("GESTION!C_ALBATR", "CTRL_ALBTR");
            _oTablasRel.Add("GESTION!C_ALBARE", "CTRL_ALBRE");
            _oTablasRel.Add("GESTION!STOCKINI", "CTRL_STINI");
            _oTablasRel.Add("GESTION!REGULARI", "CTRL_REGUL");
            _oTablasRel.Add("GESTION!CIA_CRED", "CTRL_CCRED");
            _oTablasRel.Add("GESTION!TICREDIT", "CTRL_TCRED");
            _oTablasRel.Add("GESTION!GTOS_COM", "CTRL_GTOS");
            _oTablasRel.Add("GESTION!INVENTAR", "CTRL_CINV");
            _oTablasRel.Add("GESTION!PRCLIENT", "CTRL_PRCLI");
            _oTablasRel.Add("GESTION!C_PLANT", "CTRL_PLANT");

            //COMUNES
            _oTablasRel.Add("COMUNES!CONCEP", "CTRL_CONC");
            _oTablasRel.Add("COMUNES!PREVI_CL", "CTRL_PREVV");
            _oTablasRel.Add("COMUNES!PREVIS", "CTRL_PREVC");
            _oTablasRel.Add("COMUNES!COLORES", "CTRL_COLO");
            _oTablasRel.Add("COMUNES!TALLAS", "CTRL_TALL");
            _oTablasRel.Add("COMUNES!GRUPTALL", "CTRL_GTALL");
            _oTablasRel.Add("COMUNES!GRUPCOLO", "CTRL_GCOLO");
            _oTablasRel.Add("COMUNES!TCP", "CTRL_TCP");
            _oTablasRel.Add("COMUNES!CLASIF", "CTRL_CLASI");
            _oTablasRel.Add("COMUNES!PEDINT_C", "CTRL_PEDIN");
            _oTablasRel.Add("COMUNES!EMPLEADO", "CTRL_EMPL");
            _oTablasRel.Add("COMUNES!LETRAS", "CTRL_LET");
            _oTablasRel.Add("COMUNES!OBRA", "CTRL_OBRA");
            _oTablasRel.Add("COMUNES!SUPLIDOS", "CTRL_SUPLI");
            _oTablasRel.Add("COMUNES!MAND_CONCE", "CTRL_MCONC");
            _oTablasRel.Add("COMUNES!G_CONTRI", "CTRL_GCONT");
            _oTablasRel.Add("COMUNES!MODREFEC", "CTRL_MREF");
            _oTablasRel.Add("COMUNES!PLEFACT_C", "CTRL_PLEFA");
            _oTablasRel.Add("COMUNES!TIPO_REG", "CTRL_TPREG");
            _oTablasRel.Add("COMUNES!OPERARIO", "CTRL_OPER");
            _oTablasRel.Add("COMUNES!USUARIOS", "CTRL_USER");

            //Extras TPV
            _oTablasRel.Add("TPV!F_COBROS", "CTRL_FCOB");
            _oTablasRel.Add("TPV!CAJAS", "CTRL_CAJAS");
            _oTablasRel.Add("TPV!DEFVALES", "CTRL_DEFVA");
            _oTablasRel.Add("TPV!CANALES", "CTRL_CAN");
            _oTablasRel.Add("TPV!ARQUEOS", "CTRL_ARQUE");
            _oTablasRel.Add("TPV!REPOSI", "CTRL_REPOS");
            _oTablasRel.Add("TPV!COB_PAGO", "CTRL_RETIR");
            _oTablasRel.Add("TPV!VALES", "CTRL_VALES");

            //Extras Lotes
            _oTablasRel.Add("LOTES!C_FORMUL", "CTRL_FORMU");
            _oTablasRel.Add("LOTES!MCAMPOS", "CTRL_MCAML");

            //Tuefid
            _oTablasRel.Add("TUEFID!FACTORPTOS", "CTRL_FPTOS");


        }

        /// <summary>
        /// Concatenates a fixed prefix, the trimmed id, the SQL text with only trailing whitespace
        /// removed, and the trimmed table name, then passes the result to
        /// Criptografia.GenerateSHA512String. Leading spaces in sql therefore change the checksum,
        /// while trailing ones do not. A null argument throws at its Trim call.
        /// </summary>
        private string GenerarChecksumDeleteNet_private(string id, string sql, string tabla)
        {
            return Criptografia.GenerateSHA512String("#-Sage50-#" + id.Trim() + sql.TrimEnd() + tabla.Trim());
        }

    }
}
