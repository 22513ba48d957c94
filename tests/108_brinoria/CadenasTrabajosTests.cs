using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The jobs' chains, each from its caller: statements are captured and cancelled
    /// at DB._SQLEXEC_Before (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class CadenasTrabajosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly List<brinoria.@global.Diccionarios.KeyDiccionarioLenCampos> _lstLongitudes = new List<brinoria.@global.Diccionarios.KeyDiccionarioLenCampos>();
        private readonly brinoria.interficies.Diccionario.IDiccionarioLenCampos _oLongitudes = brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos();

        public CadenasTrabajosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wo_lotesconfig", new LotesConfig());
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            Global("wc_usuario", "SAGESYSTEM");
            // No currency of the company is read: a document or entry reads none of its fields.
            Global("wc_moneda", "");
            EW_GLOBAL._Moneda = null;
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            EW_GLOBAL._Empresa = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            EW_GLOBAL._Moneda = _oMoneda;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            _lstLongitudes.ForEach(k => _oLongitudes.Remove(k));
        }

        /// <summary>The field lengths a step pads codes with (the company's, in SQL Server).</summary>
        private void Longitudes(params string[] taCampos)
        {
            foreach (string lcCampo in taCampos)
            {
                var loClave = (brinoria.@global.Diccionarios.KeyDiccionarioLenCampos)Enum.Parse(typeof(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos), lcCampo);
                if (_oLongitudes.ContainsKey(loClave))
                    continue;
                _oLongitudes.SetValue(loClave, 8);
                _lstLongitudes.Add(loClave);
            }
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        private static object Llamar(object toObjeto, string tcMetodo, params object[] taArgumentos)
        {
            return toObjeto.GetType().GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(toObjeto, taArgumentos);
        }

        /// <summary>
        /// Runs a step on a UI thread under Xvfb; the dialogs it shows are closed, and the windows
        /// it leaves open disposed.
        /// </summary>
        private void EnPantalla(Action toPaso)
        {
            var loHilo = new System.Threading.Thread(() =>
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                System.Threading.ThreadExceptionEventHandler loManejador = (s, e) => _oSalida.WriteLine("error: " + e.Exception);
                Application.ThreadException += loManejador;
                var loTimer = new Timer { Interval = 300 };
                loTimer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList().ForEach(f => f.Close());
                loTimer.Start();
                try { toPaso(); }
                catch (Exception ex) { _oSalida.WriteLine("error: " + (ex is TargetInvocationException ? ex.InnerException : ex)); }
                loTimer.Stop();
                Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList().ForEach(f => f.Dispose());
                Application.ThreadException -= loManejador;
            }) { IsBackground = true };
            loHilo.SetApartmentState(System.Threading.ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(120000));
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        // 1. The Intrastat file of sales generated from FicIntrastat's itemised lines carries their
        // CN8, and "Ver documento" opens the line's delivery note by its number and series.
        [Fact]
        public void Intrastat_ElFicheroLlevaElCN8YVerDocumentoAbreElAlbaranDeLaLinea()
        {
            string lcCarpeta = Path.Combine(Path.GetTempPath(), "intrastat_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lcCarpeta);
            Global("wc_rutaidep", lcCarpeta);
            var ldtLineas = new DataTable();
            foreach (string lcColumna in "cod_intra provincia c_ent transac transporte puerto cn8 paisorigen proc_es".Split(' '))
                ldtLineas.Columns.Add(lcColumna);
            foreach (string lcColumna in "peso_art unidades importe val_es".Split(' '))
                ldtLineas.Columns.Add(lcColumna, typeof(decimal));
            foreach (string lcColumna in "numero albaran tipo letra cliente nif".Split(' '))
                ldtLineas.Columns.Add(lcColumna);
            ldtLineas.Columns.Add("fecha", typeof(DateTime));
            ldtLineas.Rows.Add("FR", "28", "EXW", "11", "3", "", "84713000", "ES", "", 0m, 2m, 100m, 100m,
                               "01         7A ", "         7", "V", "A ", "43000001", "FR123", new DateTime(2024, 3, 5));
            Longitudes("wn_familia", "wn_articulo", "wn_talla", "wn_color", "wn_digitos", "wn_nombrearticulo", "wn_serie", "wn_vendedor");
            string lcFichero = null;
            try
            {
                EnPantalla(() =>
                {
                    var loPantalla = new brinoria.contabilidad.Forms.frmListImportExport(1, true, true, "", ldtLineas, "2024", true);
                    loPantalla.Show();
                    Application.DoEvents();
                    lcFichero = ((Control)VentanaPrograma.Campo(loPantalla, "txtFichero")).Text;
                    Llamar(loPantalla, "btnGenerarFichero_Click", null, EventArgs.Empty);
                    var loGrid = (DataGridView)VentanaPrograma.Campo(loPantalla, "grdFichero");
                    loGrid.CurrentCell = loGrid.Rows[0].Cells["Cn8"];
                    _lstSql.Clear();
                    EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                    EW_GLOBAL._Empresa._ConfigTPV = new brinoria.empresa.Empresa.ConfigTPV("01");
                    Llamar(loPantalla, "btnVerDocumento_Click", null, EventArgs.Empty);
                });
                Assert.Contains(";84713000;", File.ReadAllText(lcFichero));
                Assert.Contains(_lstSql, s => s.Contains("D_ALBVEN") && s.Contains("'         7'") && s.Contains("'A '"));
            }
            finally
            {
                if (lcFichero != null && File.Exists(lcFichero)) File.Delete(lcFichero);
                Directory.Delete(lcCarpeta, true);
            }
        }

        // 10. The Intrastat file generated without the optional exercise takes the session's one
        // (from 2022: the NIF follows the statistical value).
        [Fact]
        public void Intrastat_SinEjercicioElFicheroUsaElDeLaSesion()
        {
            string lcEjercicio = DB.Ejercicio_EW;
            string lcCarpeta = Path.Combine(Path.GetTempPath(), "intrastat_" + Guid.NewGuid().ToString("N"));
            var ldtLineas = new DataTable { Columns = { "cn8", { "val_es", typeof(decimal) }, "nif" } };
            ldtLineas.Rows.Add("84713000", 100m, "FR123");
            try
            {
                DB.Ejercicio_EW = "2024";
                EnPantalla(() => new brinoria.contabilidad.FicheroIntrastat()._GenerarFichero(ldtLineas, Path.Combine(lcCarpeta, "intra.txt"), "", 1));
                Assert.Contains(";FR123;", File.ReadAllText(Path.Combine(lcCarpeta, "intra.txt")));
            }
            finally
            {
                DB.Ejercicio_EW = lcEjercicio;
                if (Directory.Exists(lcCarpeta)) Directory.Delete(lcCarpeta, true);
            }
        }

        // 2. The routes comparison of a document filters by the document's route.
        [Fact]
        public void ComparativoDeRutas_FiltraPorLaRutaDelDocumento()
        {
            // A delivery note whose header was loaded with route R2 (its _Ruta setter stops at the
            // document's _Control_Modificado, a method).
            var loAlbaran = new brinoria.docventatpv.obveVanTPV();
            typeof(brinoria.docsven.Docsven.obveVanCab).GetField("_cRuta", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loAlbaran._Cabecera, "R2");
            using (var loBoton = new brinoria.botones.Clases.btGraficas { _NombreListado = "COM_RTA", _Documento = loAlbaran })
            {
                loBoton._Recuperar_Informacion_Contextual();
                Assert.Equal("R2", ((brinoria.listados.Clases.ConfiguradorFiltroVisual)loBoton._DefaultValues["txtRutaDesdeHasta"])._Unico);
            }
        }

        // 3. A purchase proposal's line is inserted with the columns its table has.
        [Fact]
        public void LineaDePropuestaDeCompra_SeInsertaSinColumnasQueSuTablaNoTiene()
        {
            var loPropuesta = new brinoria.docscompra.ewDocCompraPROPUESTA { _Numero = "7" };
            new brinoria.docscompra.ewDocCompraLinPROPUESTA(loPropuesta)._Save(true);

            string lcInsert = Assert.Single(_lstSql, s => s.StartsWith("INSERT INTO [2024AB].dbo.D_PRECOM"));
            Assert.DoesNotContain("nombrecliente", lcInsert);
            Assert.DoesNotContain("doc_num", lcInsert);
        }

        // 4. With purchases in other currencies, the article's supplier references keep their
        // currency, part of the key the purchase line's price look-up reads them by.
        [Fact]
        public void ReferenciasDeProveedorConDivisas_LeenLaDivisa()
        {
            Global("wl_divisacompra", true);
            // The discounts' mask, which the company's masks give (they are in SQL Server).
            var loMascaras = brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioMascaras();
            bool llMascara = loMascaras.ContainsKey(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc);
            if (!llMascara)
                loMascaras.SetValue(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc, "999.99");
            // The company's currency, whose price mask the cost columns take.
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            try
            {
                Assert.NotNull(new brinoria.articulo.Articulo { _Codigo = "ART1" }._Referencias);
            }
            finally
            {
                if (!llMascara)
                    loMascaras.Remove(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc);
            }

            Assert.Contains(_lstSql, s => s.StartsWith("Select") && s.Contains("Referpro.Moneda"));
        }

        // 5. A prospect shown on its screen (not read-only) can be converted to a customer.
        [Fact]
        public void ClientePotencial_SuPantallaOfreceConvertirloAlMostrarlo()
        {
            bool llOfrecido = false;
            EnPantalla(() =>
            {
                var loFuturo = new brinoria.cliente.FuturoCliente();
                using (var loPantalla = new brinoria.cliente.Forms.frmFuturosClientes(loFuturo))
                {
                    loFuturo._Estado = ewMante._EstadosMantenimiento.MostrandoRegistro;
                    Llamar(loPantalla, "_MenuOpcProc");
                    loPantalla._MenuContext_OpcProc.Close();
                    llOfrecido = loPantalla._MenuContext_OpcProc.Items["convertircliente"].Enabled;
                }
            });
            Assert.True(llOfrecido);
        }

        // 8. A new line of a delivery note is inserted with the note's date.
        [Fact]
        public void LineaNuevaDeAlbaran_SeInsertaConLaFechaDelAlbaran()
        {
            var loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "7" };
            loAlbaran._Cabecera._Fecha = new DateTime(2024, 3, 5);
            new brinoria.docventatpv.obveVanLinTPV(loAlbaran)._Save();

            string lcInsert = Assert.Single(_lstSql, s => s.StartsWith("INSERT INTO [2024AB].dbo.D_ALBVEN"));
            Assert.Contains(", fecha", lcInsert);
            Assert.Contains(", @fecha", lcInsert);
        }

        // 9. A sales invoice's VAT record (type Defecto, as _Save takes it) is written to the
        // issued book, IVAREPER.
        [Fact]
        public void RegistroDeIvaDeUnaVenta_SeGuardaEnIvareper()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            var loAsiento = new brinoria.contabilidad.Asientos(brinoria.contabilidad.eTipoOrigenAsiento.EntradaAsientos) { _oForm = new brinoria.formul.FormBase() };
            var loLinea = new brinoria.contabilidad.AsientosLinea(loAsiento);
            var loIva = new brinoria.contabilidad.AsientosDatosIva(loLinea, null, false) { _Cuenta = "43000001", _Bimpo = 100 };
            loLinea._DatosIva = loIva;
            loLinea._Factura = "F1";
            loAsiento._Numero = 7;
            loIva._Save();

            Assert.Contains(_lstSql, s => s.Contains("Insert Into [2024AB].dbo.Ivareper"));
            Assert.DoesNotContain(_lstSql, s => s.Contains("Insert Into [2024AB].dbo.Ivasopor"));
        }
    }
}
