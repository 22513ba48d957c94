using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docscompra;
using brinoria.@global;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Supplier payments: the payment forecast screen and the payment dialog, built under Xvfb;
    /// the statements they reach are cancelled before SQL Server.
    /// </summary>
    [Collection("Sesion108")]
    public class PagosProveedorTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;

        public PagosProveedorTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Cancelar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            // The session's year and the company's supplier accounts, which the start leaves in globals.
            Global("wc_any", "2024");
            Global("wc_proveed", "4000000");
            Global("wc_acreed", "4100000");
            Global("wc_remupenpag", "4650000");
            Global("wc_caja", "5700000");
            Global("wc_CtaEnt", "5550000");
            // The suppliers' advances account, which the payment dialog's bank lookup widens to.
            Global("wc_CtaEntP", "4070000");
            Global("wc_moneda", "000");
            // The session's user as the start builds it (SAGESYSTEM, the program's own user, is
            // taken without reading its row).
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            // The company's currency, loaded at login (its row is in the database).
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa("000");
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Cancelar;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Moneda = _oMoneda;
            EW_GLOBAL._Empresa = _oEmpresa;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private readonly List<string> _lstSql = new List<string>();

        private void Cancelar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        private VentanaPrograma.Resultado Abrir(Func<object> toAbrir)
        {
            var loResultado = VentanaPrograma.Abrir(toAbrir);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            return loResultado;
        }

        // The forecast builds its screen (ewMante._InicializarFormMante) and the screen's Load
        // takes the forecast it edits and turns its messages on.
        [Fact]
        public void LaPantallaDePrevisionDePago_AlCargarseMuestraLosMensajesDeLaPrevision()
        {
            // An unpaid forecast of a supplier (its row would come from the database).
            var loPrevision = new PrevisionPago { _Proveedor = "4000001", _Pagada = "N" };
            var loResultado = Abrir(() =>
            {
                loPrevision._InicializarFormMante();
                using (var loForm = (Form)loPrevision._FormMante)
                    typeof(Form).GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, new object[] { EventArgs.Empty });
                return null;
            });

            Assert.True(loPrevision._Mostrar_Mensajes);
        }

        // Marking a forecast as paid without posting it (_Perdonar) asks first and then shows the
        // payment dialog; cancelling it leaves the forecast's payment date as it was.
        [Fact]
        public void AlCancelarElPago_LaPrevisionConservaSuFechaDePago()
        {
            var loPrevision = new PrevisionPago { _Proveedor = "4000001", _Pagada = "N" };
            var laVentanas = new List<string>();
            var loResultado = Abrir(() =>
            {
                // The program's window, over which the question is asked.
                var loPrincipal = new Form();
                loPrincipal.Show();
                // Answers the question with Yes and cancels the payment dialog, as the user would.
                var loTimer = new Timer { Interval = 100 };
                loTimer.Tick += (s, e) =>
                {
                    foreach (Form loVentana in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                    {
                        if (loVentana is brinoria.formul.Forms.frmPago)
                        {
                            laVentanas.Add("frmPago");
                            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(VentanaPrograma.Campo(loVentana, "btDocCancelar1"), new object[] { EventArgs.Empty });
                        }
                        else if (loVentana != loPrincipal)
                            // The question's first button is Yes.
                            System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<Button>(loVentana.Controls))?.PerformClick();
                    }
                };
                loTimer.Start();
                loPrevision._Perdonar();
                loTimer.Stop();
                loPrincipal.Close();
                return null;
            });

            Assert.Contains("frmPago", laVentanas);
            Assert.Null(loPrevision._Fecha_Pago);
            Assert.Equal("N", loPrevision._Pagada);
        }

        // With a till open, choosing the bank in the payment dialog brings the till's payment
        // method that pays into that account.
        [Fact]
        public void ConCajaAbierta_ElBancoElegidoTraeSuFormaDeCobro()
        {
            Global("wc_cajatpv", "01");
            Global("wc_ctacajatpv", "5700001");
            var loResultado = Abrir(() =>
            {
                using (var loForm = new brinoria.formul.Forms.frmPago("4000001", false, new PrevisionPago { _Proveedor = "4000001", _Pagada = "N" }))
                {
                    loForm.Show();
                    Application.DoEvents();
                    var loBanco = (brinoria.txtbox.UserControls.ewtxtcodlabel)VentanaPrograma.Campo(loForm, "txtBanco");
                    // The account exists (its row is in the database).
                    loBanco._Validar_Codigo = false;
                    loBanco._Codigo = "5720001";
                    loForm.Close();
                }
                return null;
            });

            Assert.Contains(_lstSql, s => s.Contains("f_cobros where cuenta='5720001'"));
        }

        // A purchase credit note's corrective data takes the base, VAT and surcharge of the
        // invoice it corrects from that invoice's input VAT records, those of its supplier.
        [Fact]
        public void LaRectificativaDeCompra_LeeElIvaSoportadoDeLaFacturaDelProveedor()
        {
            // The company, loaded at login (its row is in the database).
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            Global("wc_moneda", "");
            EW_GLOBAL._Moneda = null;
            var loDatos = new brinoria.contabilidad.DatosAdicionalesFactura { _Cuenta = "4000001" };
            // The purchase entry the data were loaded from (DatosAdicionalesFactura._Load).
            typeof(brinoria.contabilidad.DatosAdicionalesFactura).GetField("_oAsiento", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(loDatos, new brinoria.contabilidad.Asientos());
            loDatos._OrigenDatos = brinoria.contabilidad.eOrigenDatosAdicionalesFactura.IvaSopor;
            loDatos._DatosRectificativa._SIIFactura = "F-7";
            var loResultado = Abrir(() =>
            {
                using (var loPagina = new brinoria.contabilidad.UserControls.DatosFacturaRectificativa())
                {
                    loPagina._DatosRectificativa = loDatos._DatosRectificativa;
                    typeof(brinoria.contabilidad.UserControls.DatosFacturaRectificativa).GetMethod("DatosRectificativaAbono", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loPagina, null);
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Contains("SELECT EMPRESA, NUMFRA, TIPO_IVA AS CODIGO, BIMPO AS BASEIVA, IVA AS IMPIVA, RECARGO AS IMPREC FROM [2024AB].dbo.IVASOPOR WHERE EMPRESA = @empresa AND NUMFRA = @numFra AND CUENTA = @cuenta AND DIVISA = @divisa", _lstSql);
        }
    }
}
