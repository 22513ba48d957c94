using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Purchase screens and controls (duplicate document, header information page, currency box,
    /// view-line button) and the sales template classes (planned runs, e-invoice data). No SQL
    /// Server here: each statement is captured at DB._SQLEXEC_Before and answered only where a
    /// case gives the rows SQL Server would return.
    /// </summary>
    [Collection("Sesion108")]
    public class PantallasComprasYPlantillasVentaTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<Tuple<string, DataTable>> _lstRespuestas = new List<Tuple<string, DataTable>>();
        private readonly List<string> _lstRespondidas = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.interficies.Diccionario.IDiccionarioTabla _dicCfgFact = EW_GLOBAL._diccionarioCfgFact;
        private readonly bool _lEdicionPerfiles = EW_GLOBAL._EdicionPerfiles;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly Dictionary<KeyDiccionarioLenCampos, int?> _dicAnchos = new Dictionary<KeyDiccionarioLenCampos, int?>();

        public PantallasComprasYPlantillasVentaTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            sage._50.main_s50.RegisterTypesDependencyInjector();
            // The session's user as the start builds it (SAGESYSTEM is taken without reading its row).
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            foreach (KeyDiccionarioLenCampos leCampo in new[] { KeyDiccionarioLenCampos.wn_digitos, KeyDiccionarioLenCampos.wn_almacen, KeyDiccionarioLenCampos.wn_fpag, KeyDiccionarioLenCampos.wn_obra })
                Ancho(leCampo, leCampo == KeyDiccionarioLenCampos.wn_digitos ? 9 : 5);
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wc_moneda", "000");
            Global("wa_consolid", new[] { "01" });
            EW_GLOBAL._ConsolidaEmp.Clear();
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            if (_lstRespuestas.Count > 0)
                DB._SetTimeCacheTo(0);
            _lstRespondidas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            foreach (KeyValuePair<KeyDiccionarioLenCampos, int?> loAncho in _dicAnchos)
            {
                if (loAncho.Value.HasValue)
                    DiccionarioFactory.GetDiccionarioLenCampos().SetValue(loAncho.Key, loAncho.Value.Value);
                else
                    DiccionarioFactory.GetDiccionarioLenCampos().Remove(loAncho.Key);
            }
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._diccionarioCfgFact = _dicCfgFact;
            EW_GLOBAL._EdicionPerfiles = _lEdicionPerfiles;
            EW_GLOBAL._ConsolidaEmp.Clear();
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        // The width of a code, which the company's load sets.
        private void Ancho(KeyDiccionarioLenCampos teCampo, int tnAncho)
        {
            var loAnchos = DiccionarioFactory.GetDiccionarioLenCampos();
            if (!_dicAnchos.ContainsKey(teCampo))
                _dicAnchos[teCampo] = loAnchos.TryGetValue(teCampo, out int lnAnterior) ? lnAnterior : null;
            loAnchos.SetValue(teCampo, tnAncho);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.Where(r => lcSql.Contains(r.Item1)).Select(r => r.Item2).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstRespondidas) _lstRespondidas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        /// <summary>
        /// What SQL Server would answer to every statement that holds tcClave: columns "name:type"
        /// (s string, i int), then the rows' values one after another.
        /// </summary>
        private void Responder(string tcClave, string tcColumnas, params object[] taValores)
        {
            var ldt = new DataTable();
            foreach (string[] laColumna in tcColumnas.Split(' ').Select(c => c.Split(':')))
                ldt.Columns.Add(laColumna[0], laColumna[1] == "i" ? typeof(int) : typeof(string));
            for (int i = 0; i < taValores.Length; i += ldt.Columns.Count)
                ldt.Rows.Add(taValores.Skip(i).Take(ldt.Columns.Count).ToArray());
            _lstRespuestas.Add(Tuple.Create(tcClave, ldt));
            DB._SetTimeCacheTo(1);
        }

        /// <summary>Runs a step on a UI thread, as the program runs its screens, and rethrows its failure.</summary>
        private static void EnPantalla(Action toPaso)
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try { toPaso(); }
                catch (Exception ex) { loError = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            if (loError != null)
                throw new Exception(loError.GetType().Name + ": " + loError.Message, loError);
        }

        private static object Campo(object toObjeto, string tcNombre)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null) return loCampo.GetValue(toObjeto);
            }
            throw new MissingMemberException(toObjeto.GetType().Name, tcNombre);
        }

        private static object Llamar(object toObjeto, string tcMetodo, params object[] taArgs)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                MethodInfo loMetodo = loTipo.GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loMetodo != null)
                {
                    try { return loMetodo.Invoke(toObjeto, taArgs); }
                    catch (TargetInvocationException loEx) { throw loEx.InnerException; }
                }
            }
            throw new MissingMethodException(toObjeto.GetType().Name, tcMetodo);
        }

        #region Planned runs of sales templates

        // Saving a run that already exists for this company updates only this company's row: the
        // UPDATE carries the same company filter as the existence check.
        [Fact]
        public void Planificacion_GuardarUnaEjecucionExistenteSoloTocaSuEmpresa()
        {
            Responder("SELECT plantilla, linea FROM", "plantilla:s linea:i", "PL1", 1);
            var loPlan = new brinoria.docsven.Clases.clsPlanificacionPlantillaVenta { _Empresa = "01", _Plantilla = "PL1", _Linea = 1 };

            loPlan._Save();

            string lcUpdate = _lstSql.Single(s => s.StartsWith("UPDATE ", StringComparison.OrdinalIgnoreCase));
            Assert.EndsWith(" AND empresa = " + DB.SQLString("01"), lcUpdate.TrimEnd());
        }

        // The documents of an invoice run: the delivery notes are taken once per invoice and
        // company, and every column the query reads from them is there.
        [Fact]
        public void Planificacion_DocumentosDeUnaEjecucionDeFacturas()
        {
            Responder("SELECT d.plantilla, pd.linea, d.guid_id", "plantilla:s linea:i guid_id:s tipo:i cliente:s guid_des:s aviso:s",
                "PL1", 1, "G1", 5, "430000001", "D1", "");

            new brinoria.docsven.Clases.clsPlanificacionPlantillaVenta().LoadRegistro("PL1", 1, null, true);

            string lcSql = _lstSql.Single(s => s.Contains("as tipo_doc"));
            Match loSub = Regex.Match(lcSql, @"INNER JOIN \(SELECT (.*?) FROM \S+C_ALBVEN GROUP BY empresa, factura\) a ON doc.numero = a.factura AND a.empresa = doc.empresa", RegexOptions.IgnoreCase);
            Assert.True(loSub.Success, lcSql);
            foreach (Match loCol in Regex.Matches(lcSql, @"\ba\.(\w+)"))
                Assert.Matches(@"(^|,\s*|AS\s+)" + loCol.Groups[1].Value + @"\b", loSub.Groups[1].Value);
        }

        #endregion

        #region E-invoice data

        // A document of a kind with no client (none of the five supported) gets the company's
        // e-invoice defaults instead of failing.
        [Fact]
        public void FacturaElectronica_DocumentoSinClienteTomaLosDatosDeLaEmpresa()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            EW_GLOBAL._diccionarioCfgFact = DiccionarioTablaFactory.CreateDiccionarioTabla(DiccionarioTablaFactory.KeyDiccionarioTabla.CfgFact, "01");
            // The settings row is read on first use; the company's e-mail is then put in it.
            EW_GLOBAL._diccionarioCfgFact.GetValue("ef_emailco");
            EW_GLOBAL._diccionarioCfgFact.SetValue("ef_emailco", "facturas@empresa.es");

            var loDatos = new brinoria.docsven.Clases.DatosFraElectronicaDoc(new object());

            Assert.Equal("facturas@empresa.es", loDatos._OtroEmail);
            Assert.False(loDatos._EnviarFraElectrEmail);
        }

        #endregion

        #region Purchase screens and controls

        // Lines moved into a target document that already has an operator, with the operator
        // control on: the transfer is given the target's operator, not the source's.
        [Fact]
        public void DocumentosPorProveedor_TraspasoConservaElOperarioDelDestino()
        {
            dynamic loCabDestino = new ExpandoObject();
            loCabDestino._Operario = "OP2";
            loCabDestino._Proveedor = "400000001";
            dynamic loDestino = new ExpandoObject();
            loDestino._Cabecera = loCabDestino;
            loDestino._Numero = "1";
            var loConfig = new brinoria.docsven.ConfiguradorTraspasoAlbaran { _Control_Obra = false, _Control_FormaPago = false, _Control_Almacen = false };
            dynamic loCabOrigen = new ExpandoObject();
            loCabOrigen._Operario = "OP1";
            dynamic loOrigen = new ExpandoObject();
            loOrigen._Cabecera = loCabOrigen;
            loOrigen._Lineas = new List<object>();
            loOrigen._Obtener_Config_Traspaso_DocDestino = (Func<brinoria.docsven.ConfiguradorTraspasoAlbaran._DestinosTraspaso, brinoria.docsven.ConfiguradorTraspasoAlbaran>)(d => loConfig);
            object loOperario = null;
            loOrigen._To_Albaran = (Func<Dictionary<string, object>, string>)(p => { loOperario = p["operario"]; return ""; });

            EnPantalla(() =>
            {
                using (var loForm = new brinoria.docscompra.Forms.frmDocumentosPorProveedor())
                {
                    loForm._DocumentoOrigen = loDestino;
                    Llamar(loForm, "EjecutarTraspsasoDocumento", (object)loOrigen);
                }
            });

            Assert.Equal("OP2", loOperario);
        }

        // The proposals screen with "transferred only" chosen: the detail listing gets the same
        // status filter as the header listing.
        [Fact]
        public void PropuestasPorProveedor_ElDetalleLlevaElFiltroDeTraspasadas()
        {
            object loTraspasados = null;

            EnPantalla(() =>
            {
                using (var loForm = new brinoria.docscompra.Forms.frmDocumentosPropuestasPorProveedor())
                {
                    // Not shown, so still being set up: the header reload the choice asks for waits.
                    typeof(brinoria.docscompra.Forms.frmDocumentosPorProveedor).GetField("_configurandoControles", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loForm, true);
                    ((RadioButton)Campo(loForm, "rbTrasp2")).Checked = true;
                    var loList = (brinoria.listados.Clases.Listados)Llamar(loForm, "_Refrescar_Detalle_Cargar_Opciones_Listado", new object[] { null });
                    loList._Opciones.TryGetValue("lTraspasados", out loTraspasados);
                }
            });

            Assert.Equal(true, loTraspasados);
        }

        // The duplicate dialog opened with a document fills the supplier box with the document's
        // supplier.
        [Fact]
        public void DuplicarDocumento_ProponeElProveedorDelDocumento()
        {
            dynamic loCabecera = new ExpandoObject();
            loCabecera._Proveedor = "400000001";
            dynamic loDocumento = new ExpandoObject();
            loDocumento._Cabecera = loCabecera;
            string lcCodigo = null;

            EnPantalla(() =>
            {
                using (var loForm = new brinoria.docscompra.Forms.frmDuplicarDocumentoCompra())
                {
                    loForm._Documento = loDocumento;
                    Llamar(loForm, "OnShown", EventArgs.Empty);
                    lcCodigo = ((brinoria.txtbox.UserControls.txtProveed)Campo(loForm, "txtProveed1"))._Codigo;
                }
            });

            Assert.Equal("400000001", lcCodigo.Trim());
        }

        // The header page built before its document, with the purchase operator setting on: the
        // operator row stays shown.
        [Fact]
        public void PaginaCabecera_SinDocumentoMuestraElOperarioSiLaEmpresaLoUsa()
        {
            Global("wl_designmode", false);
            Global("wl_Opercomp", true);
            EW_GLOBAL._EdicionPerfiles = false;
            float lnAlto = 0;
            bool llVisible = false;

            EnPantalla(() =>
            {
                using (var loPagina = new brinoria.docscompra.InfDocsPaginaCompraCabecera())
                {
                    IntPtr loHandle = loPagina.Handle;
                    lnAlto = ((TableLayoutPanel)Campo(loPagina, "ewtablelayoutpanelInformacion")).RowStyles[3].Height;
                    llVisible = ((Control)Campo(loPagina, "ewpanelOperario")).Visible;
                }
            });

            Assert.True(lnAlto > 0);
            Assert.True(llVisible);
        }

        // A read-only currency box hidden and shown again (a tab switch) keeps its rate read-only.
        [Fact]
        public void Divisa_SoloLecturaSigueAsiTrasOcultarYMostrar()
        {
            bool llSoloLectura = false;

            EnPantalla(() =>
            {
                using (var loDivisa = new brinoria.docscompra.UserControls.txtDivisaCompra())
                {
                    loDivisa._ReadOnly = true;
                    loDivisa.Hide();
                    loDivisa.Show();
                    llSoloLectura = ((NumericUpDown)Campo(loDivisa, "_oNudCotiza")).ReadOnly;
                }
            });

            Assert.True(llSoloLectura);
        }

        /// <summary>The document line grid as the view-line button finds it on the document's form.</summary>
        public class GridDocumento : UserControl
        {
            public DataGridView _Grid = new DataGridView();
        }

        private static List<object> VerLinea(List<object> toLineas)
        {
            var loMostradas = new List<object>();
            EnPantalla(() =>
            {
                using (var loForm = new Form())
                using (var loBoton = new brinoria.docscompra.btVerDocumentoCompraLinea())
                {
                    loForm.Controls.Add(new GridDocumento { Name = "gridArtDocCompra" });
                    dynamic loCabecera = new ExpandoObject();
                    loCabecera._Proveedor = "400000001";
                    dynamic loDocumento = new ExpandoObject();
                    loDocumento._Numero = "1";
                    loDocumento._Empresa = "01";
                    loDocumento._Cabecera = loCabecera;
                    loDocumento._oForm = loForm;
                    loDocumento._Lineas = toLineas;
                    loDocumento._Es_Valido = (Func<bool>)(() => true);
                    loDocumento._Save = (Func<bool>)(() => true);
                    loDocumento._Show_Documento_Linea = (Action<object, brinoria.docsven.eTipoDocumento>)((l, t) => loMostradas.Add(l));
                    loBoton._Documento = loDocumento;
                    Llamar(loBoton, "btVerDocumentoCompraLinea_Click", loBoton, EventArgs.Empty);
                }
            });
            return loMostradas;
        }

        // The view-line button with no current row in the grid: the first line is shown, and a
        // document with no lines shows nothing.
        [Fact]
        public void VerLinea_SinFilaActualMuestraLaPrimeraYSinLineasNinguna()
        {
            Assert.Equal(new object[] { "L1" }, VerLinea(new List<object> { "L1", "L2" }));
            Assert.Empty(VerLinea(new List<object>()));
        }

        #endregion
    }
}
