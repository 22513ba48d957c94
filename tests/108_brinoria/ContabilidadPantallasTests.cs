using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.contabilidad.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Accounting screens and processes written from their callers, run from those
    /// callers under Xvfb. No SQL Server here: each statement is captured and cancelled at
    /// DB._SQLEXEC_Before, except those answered in the program's query cache (DB._SetTimeCacheTo).
    /// </summary>
    [Collection("Sesion108")]
    public class ContabilidadPantallasTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        // Read before wc_usuario is set: the first read of Usuario makes the session's user.
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly List<string> _lstTablas = new List<string>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly brinoria.interficies.Diccionario.IDiccionarioTabla _dicCfgFact = EW_GLOBAL._diccionarioCfgFact;

        public ContabilidadPantallasTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            // The accounts of the company's settings the accounts screen reads.
            Global("wc_varia", "61000001");
            Global("wc_anticiprem", "46000000");
            Global("wc_banco", "57200000");
            // Level-3 customer and supplier groups are read from NIVEL3, answered below.
            Global("wo_Nivel3Clientes", null);
            Global("wo_Nivel3Proveedores", null);
            // No company loaded: a screen built by an earlier test may leave a blank one (FormBase).
            EW_GLOBAL._Empresa = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            // The columns answered below stay in DB's schema cache: they are forgotten.
            _lstTablas.ForEach(t => DB._DeleteSchema("GESTION", t));
            _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            DiccionarioFactory.GetDiccionarioLenCampos().Remove(KeyDiccionarioLenCampos.wn_digitos);
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            EW_GLOBAL._diccionarioCfgFact = _dicCfgFact;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        /// <summary>Answers the statements it knows with the table they give (null for the others).</summary>
        private Func<string, DataTable> _fnResponder = tcSql => null;

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            DataTable ldtRespuesta = _fnResponder(tcSql);
            if (ldtRespuesta != null)
                Respuesta(tcSql, ldtRespuesta);
            tlOk = MemoryCache.Default.Contains(tcSql);
        }

        /// <summary>The answer of a statement, held in the program's query cache; no rows to start.</summary>
        private DataTable Respuesta(string tcSql, Type ttTipo, params string[] taColumnas)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in taColumnas)
                ldt.Columns.Add(lcColumna, ttTipo);
            return Respuesta(tcSql, ldt);
        }

        private DataTable Respuesta(string tcSql, DataTable tdtRespuesta)
        {
            lock (_lstRespuestas) _lstRespuestas.Add(tcSql);
            MemoryCache.Default.Set(tcSql, tdtRespuesta, DateTimeOffset.Now.AddMinutes(1));
            return tdtRespuesta;
        }

        /// <summary>
        /// The columns of a table of GESTION ("NAME type length"), as INFORMATION_SCHEMA gives them,
        /// with SQL Server's defaults of the program's tables ('' and 0).
        /// </summary>
        private void Columnas(string tcTabla, params string[] taColumnas)
        {
            _lstTablas.Add(tcTabla);
            DataTable ldt = Respuesta("SELECT * FROM [2024AB].INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '" + tcTabla + "' ORDER BY ORDINAL_POSITION", typeof(string),
                "COLUMN_NAME", "DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH", "NUMERIC_PRECISION", "COLUMN_DEFAULT");
            foreach (string[] laColumna in taColumnas.Select(c => c.Split(' ')))
                ldt.Rows.Add(laColumna[0], laColumna[1], laColumna[2], laColumna[2], laColumna[1] == "char" ? "('')" : "((0))");
        }

        /// <summary>An account with no level yet: its levels and its level 3's groups read as absent.</summary>
        private Cuenta CuentaSinNiveles(string tcCodigo)
        {
            Respuesta(string.Format("select '1' as nivel, nombre from [2024AB].dbo.nivel1 where codigo='{0}' union select '2' as nivel, nombre from [2024AB].dbo.nivel2 where codigo='{1}' union select '3' as nivel, nombre from [2024AB].dbo.nivel3 where codigo='{2}' union select '4' as nivel, nombre from [2024AB].dbo.nivel4 where codigo='{3}'",
                tcCodigo.Substring(0, 1), tcCodigo.Substring(0, 2), tcCodigo.Substring(0, 3), tcCodigo.Substring(0, 4)), typeof(string), "nivel", "nombre");
            foreach (string lcCampo in new[] { "CLIENTE", "PROVEEDOR" })
                Respuesta("SELECT TOP 1 " + lcCampo + " FROM [2024AB].dbo.NIVEL3 WHERE CODIGO = '" + tcCodigo.Substring(0, 3) + "'", typeof(bool), lcCampo);
            return new Cuenta(tcCodigo);
        }

        /// <summary>The record as FormMante's _ewMante setter gives it, without the navigation bar.</summary>
        private static T Mante<T>(T toForm, brinoria.ewbase.ewMante toMante) where T : brinoria.formul.Forms.FormMante
        {
            typeof(brinoria.formul.Forms.FormMante).GetField("_oewMante", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(toForm, toMante);
            toMante._FormMante = toForm;
            return toForm;
        }

        /// <summary>
        /// Shows the screen on the program's UI thread and runs the step on it; the message boxes
        /// it opens are answered with their first button and their texts kept in Estado.
        /// </summary>
        private static VentanaPrograma.Resultado EnPantalla<T>(Func<T> toCrear, Action<T> toPaso = null) where T : Form
        {
            return VentanaPrograma.Abrir(() =>
            {
                var llMensajes = new List<string>();
                using (T loForm = toCrear())
                using (var loTimer = new Timer { Interval = 100 })
                {
                    loTimer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList().ForEach(f =>
                    {
                        llMensajes.Add(Convert.ToString(f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)));
                        f.Controls.OfType<Button>().FirstOrDefault()?.PerformClick();
                    });
                    loTimer.Start();
                    loForm.Show();
                    toPaso?.Invoke(loForm);
                }
                return llMensajes;
            }, false);
        }

        // 1: the accounts screen shows an ordinary account and a bank's: it binds the account's
        // variation, advance and fax fields, the address's phone, fax and e-mail, and the billing,
        // payer, due-date and Office data of whatever the account relates to (nothing, a bank).
        [Fact]
        public void Cuentas_LaPantallaMuestraUnaCuentaCorrienteYLaDeUnBanco()
        {
            foreach (string lcCodigo in new[] { "62900001", "57200001" })
            {
                VentanaPrograma.Resultado loResultado = EnPantalla(() => Mante(new frmCuentasContables(), CuentaSinNiveles(lcCodigo)));

                Assert.Empty(loResultado.Errores);
            }
        }

        // 2: a new account's missing levels are created on the level objects the screen fills in,
        // and the level boxes, bound once, follow the account shown.
        [Fact]
        public void Cuentas_LosNivelesQueFaltanSeCreanYLasCajasSiguenALaCuenta()
        {
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_digitos, 8);
            Columnas("NIVEL1", "CODIGO char 1", "NOMBRE char 40");
            Cuenta loCuenta = CuentaSinNiveles("62900001");
            CuentaSinNiveles("57200001");
            string lcNivel1 = null;

            VentanaPrograma.Resultado loResultado = EnPantalla(() => Mante(new frmCuentasContables(), loCuenta), loForm =>
            {
                loCuenta._Codigo = "57200001";
                loForm._Refresh();
                lcNivel1 = ((brinoria.txtbox.UserControls.txtNivel1)loForm.Controls.Find("txtNivel1", true).Single())._Codigo;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Contains(_lstSql, s => s.Contains(".dbo.NIVEL1 (CODIGO, NOMBRE) VALUES ('6', 'Nivel 6')"));
            Assert.Equal("5", lcNivel1);
        }

        // 3: the analytic account's screen asks for the account's plans under the column its grid
        // reads ("Plan").
        [Fact]
        public void CuentaSecundaria_LaPantallaPideLosPlanesConLaColumnaQueLee()
        {
            Columnas("SECUNDAR", "CODIGO char 10", "NOMBRE char 40", "NIVEL int 10");
            VentanaPrograma.Resultado loResultado = EnPantalla(() => Mante(new brinoria.contabilidad.Form.frmCuentaSecundaria(), new CuentaSecundaria("1000")));

            Assert.Empty(loResultado.Errores);
            Assert.Contains(_lstSql, s => s.Contains("PLANS") && s.Contains("p.codigo AS [Plan]"));
        }

        // 8: a family status chosen on the fiscal-data tab is saved in the account's row of
        // MODIDFIS, updated in place (its other data, as the import wrote them, stay).
        [Fact]
        public void Cuentas_LaSituacionFamiliarDeSuPestanaSeGuardaEnSuFilaSinBorrarla()
        {
            Cuenta loCuenta = CuentaSinNiveles("62900001");

            VentanaPrograma.Resultado loResultado = EnPantalla(() => Mante(new frmCuentasContables(), loCuenta), loForm =>
            {
                ((ComboBox)loForm.Controls.Find("ewComboTipoSituFamiliar", true).Single()).SelectedValue = TipoSituacionFamiliar.CasadoNoSeparadoLegalmente;
                loForm.ValidateChildren();
            });
            // What the account's _Save runs once its own statement is done (SQL Server, absent here).
            loCuenta._Save_After(true);

            Assert.Empty(loResultado.Errores);
            Assert.Contains(_lstSql, s => s.Contains("MODIDFIS") && s.Contains("UPDATE") && s.Contains("SITU_FAM = @situfam") && !s.Contains("DELETE"));
        }

        // 10: Borrar of the EOS data dialog, which 061's amortisation add-on hooks as its "get
        // data", loads the grids again and leaves the dialog open (it no longer aborts it).
        [Fact]
        public void AsientosEOS_BorrarVuelveACargarLasLineasSinCerrarElDialogo()
        {
            object loAntes = null, loDespues = null;
            DialogResult leResultado = DialogResult.None;
            // The session's year and company that a new entry takes (no field of theirs is read).
            Global("wc_any", "2024");
            Global("wc_moneda", "");
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Moneda = null;

            VentanaPrograma.Resultado loResultado = EnPantalla(() =>
            {
                var loForm = new frmAsientosEOS { _AsientoLinea = new Asientos()._AddLinea() };
                new gardenix.amortiza.Visual.Forms.frmAsientosEOSAmortiza(loForm);
                return loForm;
            }, loForm =>
            {
                DataGridView loGrid = ((brinoria.objetos.UserControls.Mantegrid)loForm.Controls["mtgGastos"])._Grid;
                loAntes = loGrid.DataSource;
                ((Button)loForm.Controls["btBorrar"]).PerformClick();
                loDespues = loGrid.DataSource;
                leResultado = loForm.DialogResult;
            });

            Assert.Empty(loResultado.Errores);
            Assert.NotSame(loAntes, loDespues);
            Assert.Equal(DialogResult.None, leResultado);
        }

        // 9: the concept screens show an expense or income concept's group, IRPF deduction and book
        // mark, and a VAT/IRPF book concept's expense or income concept (the other part of its key).
        [Fact]
        public void Conceptos_LasPantallasMuestranLosDatosDeSusConceptos()
        {
            Columnas("CONGASING", "CODIGO char 2", "NOMBRE char 40", "TIPOGRUPO int 10", "DEDUCIBLE bit 1", "LIBRO bit 1");
            Columnas("CONIRPF", "CONIRPF char 3", "CONGASING char 2", "NOMBRE char 40");
            var loGastoIngreso = new ConceptoGastosIngresos("05") { _TipoGrupo = (int)TipoGastoIngreso.Bienes, _Libro = true };
            var loIrpf = new ConceptoIRPF { _Codigo = "  7|05" };
            object loGrupo = null;
            bool llLibro = false;
            string lcConGasIng = null;

            VentanaPrograma.Resultado loGastos = EnPantalla(() => Mante(new frmConceptosGastosIngresos(), loGastoIngreso), loForm =>
            {
                loGrupo = ((ComboBox)loForm.Controls.Find("ewcomboTipoGrupo", true).Single()).SelectedValue;
                llLibro = ((CheckBox)loForm.Controls.Find("ewchkLibro", true).Single()).Checked;
            });
            VentanaPrograma.Resultado loIrpfs = EnPantalla(() => Mante(new frmConceptosIRPF(), loIrpf), loForm =>
                lcConGasIng = ((brinoria.txtbox.UserControls.txtConceptoGastoIngreso)loForm.Controls.Find("txtConGasIng", true).Single())._Codigo);

            Assert.Empty(loGastos.Errores.Concat(loIrpfs.Errores));
            Assert.Equal((int)TipoGastoIngreso.Bienes, loGrupo);
            Assert.True(llLibro);
            Assert.Equal("05", lcConGasIng);
        }

        // 7: the opening entry's dialog tells when the generation failed (here, a provisional
        // opening with no balances in the previous year) and stays open.
        [Fact]
        public void AsientoApertura_ElDialogoAvisaDeQueNoSeHaGenerado()
        {
            string lcEjercicio = DB.Ejercicio_EW;
            DB.Ejercicio_EW = "2024";
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            Global("wc_any", "2024");
            Global("wc_compra", "60000000");
            Global("wc_venta", "70000000");
            Global("wl_asicierrediv", true);
            Respuesta("SELECT * FROM [COMU0001].dbo.EJERCICI WHERE [ANY] = 2023 ", typeof(string), "ANY", "CONEXION", "PERIODOINI", "PERIODOFIN").Rows.Add("2023", "2023AB", "2023-01-01", "2023-12-31");
            // The previous year's debit and credit balances by account: none.
            _fnResponder = tcSql => tcSql.StartsWith("SELECT asi.cuenta, cue.nombre, SUM(") ? new DataTable { Columns = { "cuenta", "nombre", "debe", "debediv", "haber", "haberDiv", "divisa" } } : null;
            List<string> llMensajes = null;
            try
            {
                var loApertura = new brinoria.contabilidad.Clases.AsientoApertura { _GenerarAsientoAplicacionPerdidasGanancias = false };
                VentanaPrograma.Resultado loResultado = EnPantalla(() => new brinoria.contabilidad.Form.frmAsientoApertura(loApertura), loForm =>
                    ((Button)loForm.Controls.Find("btDocAceptar1", true).Single()).PerformClick());
                llMensajes = (List<string>)loResultado.Estado;
                Assert.Empty(loResultado.Errores);
            }
            finally { DB.Ejercicio_EW = lcEjercicio; }

            Assert.Equal(new[] { "No hay datos para generar el asiento de apertura" }, llMensajes);
        }

        // 4: the exempt breakdown that the accounting data control puts in its exempt tab (a new
        // copy, then _Clonar from the invoice's, which gives it its own list) is the one the tab's
        // grid shows.
        [Fact]
        public void Exenta_LaPestanaMuestraElDesgloseClonadoDeLaFactura()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            var loDatos = new DatosAdicionalesFactura();
            loDatos._DatosGenerales._Operacion = (int)eOperacionRegistroIVA.RectificativaSimplificada;
            loDatos._DatosExenta._SIICausaExencion = (int)eCausaExencion.OperacionDeExportacion;
            loDatos._DatosExenta._SIIDesgloseExenciones.Add(new ExencionesSII { _Causa = (int)eCausaExencion.OperacionDeExportacion, _Base = 100 });
            object loMostrado = null, loClonado = null;

            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new Form())
                {
                    var loControl = new brinoria.contabilidad.UserControls.DatosFacturaContabilizacion { _DatosAdicionalesFactura = loDatos, Dock = DockStyle.Fill };
                    typeof(brinoria.contabilidad.UserControls.DatosFacturaContabilizacion).GetMethod("EstablecerExencionDefecto", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(loControl, new object[] { eTipoOperacionEmitidasSII.NacionalSujetaExenta });
                    loForm.Controls.Add(loControl);
                    loForm.Show();
                    loControl.ewtcAsiento.SelectedTab = loControl.ewtcAsiento.TabPages["tpExenta"];
                    var loPestana = (brinoria.contabilidad.UserControls.DatosFacturaContabilizacionExenta)loControl.Controls.Find("datosFacturaContabilizacionExenta", true).Single();
                    loMostrado = loPestana.mtgDesgloseExenciones.mtgExenciones._Grid.DataSource;
                    loClonado = loPestana._DatosExenta._SIIDesgloseExenciones;
                }
                return null;
            }, false);

            Assert.Empty(loResultado.Errores);
            Assert.Same(loClonado, loMostrado);
        }

        // 5: the invoicing dialog's non-subject cause combo is the one the TicketBai add-on's
        // European VAT check (024's IVAEuropeoFactucert, made by frmImpAlbFactuCert) finds by name
        // and type and follows.
        [Fact]
        public void NoSujeta_ElComplementoTicketBaiEncuentraElComboDeLaCausa()
        {
            Global("wo_lotesconfig", new LotesConfig());
            EW_GLOBAL._Empresa = null;
            var loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "1" };
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._diccionarioCfgFact = DiccionarioTablaFactory.CreateDiccionarioTabla(DiccionarioTablaFactory.KeyDiccionarioTabla.CfgFact, "01");
            EW_GLOBAL._Empresa._Addons["FACTUCERT"] = new gardenix.factucert.Negocio.Clases.ConfigFactuCert { _Sistema = 1 };
            object loCombo = null, loEncontrado = null;

            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loDialogo = new brinoria.docsven.frmImpAlb(loAlbaran, brinoria.docsven.frmImpAlb.CargaTipoFormulario.AlbaranVentaTPV))
                using (var loComplemento = new gardenix.factucert.Visual.Forms.frmImpAlbFactuCert(loDialogo))
                {
                    loCombo = loDialogo.Controls.Find("ewComboCausaOperacionNoSujeta", true).SingleOrDefault();
                    object loIVAEuropeo = VentanaPrograma.Campo(loComplemento, "_oIVAEuropeoFactucert");
                    loEncontrado = VentanaPrograma.Campo(loIVAEuropeo, "_oewComboBoxCausaOperacionNoSujeta");
                }
                return null;
            }, false);

            Assert.Empty(loResultado.Errores);
            Assert.NotNull(loCombo);
            Assert.Same(loCombo, loEncontrado);
        }

        // 6: the cash collection of an entry with a customer line comes from the breakdown by NIF
        // saved for it (MOD347M, its only writer takes the entry's customers' NIFs), with the
        // operation year the breakdown gives. Metalico reads both with parameters, which SQL Server
        // alone answers: its step after the two statements is run with the rows they give.
        [Fact]
        public void Metalico_ElDesgloseGuardadoDeUnAsientoConClienteDaSusCobros()
        {
            Global("wc_cliente", "43000000");
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            Respuesta("SELECT TOP 1 CLIENTE FROM [2024AB].dbo.NIVEL3 WHERE CODIGO = '570'", typeof(bool), "CLIENTE");
            var ldtLineas = new DataTable { Columns = { "empresa", "asi", "fecha", "cuenta", "debe", "haber" } };
            ldtLineas.Rows.Add("01", "A1", "2024-03-01", "57000001", "8000", "0");
            ldtLineas.Rows.Add("01", "A1", "2024-03-01", "43000001", "0", "8000");
            var ldtDesglose = new DataTable { Columns = { "empresa", "asi", "guid", "ejercicio", "nif", "importe", "lineam" } };
            ldtDesglose.Rows.Add("01", "A1", "G1", "2023", "12345678Z", "8000", "1");

            var llCobros = (System.Collections.IEnumerable)typeof(brinoria.contabilidad.Clases.Metalico).GetMethod("Cobros", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new brinoria.contabilidad.Clases.Metalico(TipoConsultaMetalico.Modelo347), new object[] { ldtLineas, ldtDesglose });

            DatosCobroEnMetalico loCobro = llCobros.Cast<DatosCobroEnMetalico>().Single();
            Assert.Equal(TipoEstadoMetalico.ConDesglose, loCobro._TipoEstado);
            Assert.Equal("2023", loCobro._EjercicioOperacion);
        }
    }
}
