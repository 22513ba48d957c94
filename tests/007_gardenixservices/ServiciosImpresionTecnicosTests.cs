using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.formul.Forms;
using gardenix.services.Negocio.Documentos;
using gardenix.services.Negocio.Mantes;
using Tests.Brinoria;
using Xunit;
using Xunit.Abstractions;

namespace Tests.GardenixServices
{
    /// <summary>
    /// The services add-on's printing of a service and its technicians' screen,
    /// for the company open with the add-on's configuration and the program's own user;
    /// statements are cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class ServiciosImpresionTecnicosTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly string _cComunesAnterior = DB.DbComunes;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_usuario", "wc_empresa", "wc_any", "wc_point", "wc_separator" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));
        private readonly brinoria.usuario.Usuario _oSesionAnterior = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresaAnterior = EW_GLOBAL._Empresa;

        public ServiciosImpresionTecnicosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "SERVICES", "[SERV0001].dbo." } };
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            EW_GLOBAL._Empresa._Addons["SERVICES"] = new gardenix.services.Negocio.Clases.ServicesConfig();
            DB._SQLEXEC_Before += Cancelar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Cancelar;
            DB._oAliasDB = _oAliasAnterior;
            DB.DbComunes = _cComunesAnterior;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            brinoria.usuario.Usuario._This = _oSesionAnterior;
            EW_GLOBAL._Empresa = _oEmpresaAnterior;
        }

        private void Cancelar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        // Item 3: printing a service (Services._Show_Print, the service screen's print button)
        // on paper, as the print dialog answers it (prn), prints: no export, no PDF, so the print
        // object's action is prn, the one that marks the service printed (DocPrintService._Print).
        [Fact]
        public void UnServicioImpresoEnPapel_NoSeExportaAPdf()
        {
            var loServicio = new Services { _Empresa = "01", _Letra = "A", _Numero = "         1" };
            var loImpresion = (brinoria.ewbase.DocPrint)loServicio._DocPrint;
            // The report the print object makes (DocPrintDocument._CrearReport) casts a Tabular report's path to a
            // module's one, which fails here: the print is given a report of the service's data, one row.
            var ldtDatos = new System.Data.DataTable();
            ldtDatos.Columns.Add("NUMERO");
            ldtDatos.Rows.Add("1");
            typeof(brinoria.ewbase.DocPrint).GetField("_oReport", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loImpresion, new brinoria.reports.Report("servicio.srptpl", ldtDatos));
            var laDialogos = new List<string>();

            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                // The print dialog is answered as the user prints on paper: the print panel, no preview, accept.
                var loTimer = new System.Windows.Forms.Timer { Interval = 200 };
                loTimer.Tick += (s, e) =>
                {
                    foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        laDialogos.Add(loVentana.GetType().Name);
                        if (loVentana is frmReportAction)
                        {
                            typeof(frmReportAction).GetMethod("btPrintOptions_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loVentana, new object[] { null, EventArgs.Empty });
                            ((CheckBox)VentanaPrograma.Campo(loVentana, "ewPreivew")).Checked = false;
                            ((Button)VentanaPrograma.Campo(loVentana, "btDocAceptar1")).PerformClick();
                        }
                        else
                            loVentana.Close();
                    }
                };
                loTimer.Start();
                try { return loServicio._Show_Print(); }
                finally { loTimer.Stop(); }
            }, false);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            laDialogos.ForEach(d => _oSalida.WriteLine("window: " + d));

            Report_Accion(loImpresion, out brinoria.reports.Report.ReportAction leAccion);
            Assert.Contains("frmReportAction", laDialogos);
            Assert.False(loImpresion._Exportar);
            Assert.Equal(brinoria.ewbase.DocPrint.eFormato_exportacion.Ninguno, loImpresion._Formato_exportacion);
            Assert.Equal(brinoria.reports.Report.ReportAction.prn, leAccion);
        }

        /// <summary>The action the print object runs with the dialog's choices (DocPrint.Obtener_accion).</summary>
        private static void Report_Accion(brinoria.ewbase.DocPrint toImpresion, out brinoria.reports.Report.ReportAction teAccion)
        {
            teAccion = (brinoria.reports.Report.ReportAction)typeof(brinoria.ewbase.DocPrint).GetMethod("Obtener_accion", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toImpresion, null);
        }

        // Item 4: the technicians' screen, built and bound as the maintenance shows it, locks its
        // cost-detail grid with the rest of its controls in each state it passes through: open while
        // a technician is edited, locked again once it is only shown (MostrandoRegistro) or a code is
        // awaited (EsperandoCodigo), so its lines can't be added or deleted then. (No licence here:
        // the screen opens read-only, BajaSuscripcion, with every control locked to start with.)
        [Fact]
        public void LaRejillaDeCostesDelTecnico_SeBloqueaConElRestoDeLaPantalla()
        {
            var loTecnico = new Tecnicos();
            var laRejilla = new List<bool>();
            var laEmpleado = new List<bool>();
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try
                {
                    loTecnico._InicializarFormMante();
                    using (FormMante loForm = loTecnico._FormMante)
                    {
                        // Shown, the screen follows the technician's state changes (FormMante._CreateNavigationMante).
                        loForm.Show();
                        var loRejilla = (brinoria.objetos.UserControls.Mantegrid)VentanaPrograma.Campo(loForm, "mantegridDetalleCoste");
                        var loEmpleado = (TextBox)VentanaPrograma.Campo(loForm, "ewtextboxEmpleado");
                        foreach (var leEstado in new[] { brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro, brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro,
                            brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro, brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo })
                        {
                            loTecnico._Estado = leEstado;
                            laRejilla.Add(loRejilla._ReadOnly);
                            laEmpleado.Add(loEmpleado.ReadOnly);
                        }
                        loForm.Close();
                    }
                }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();

            Assert.True(loError == null, loError?.ToString());
            Assert.Equal(new[] { false, true, false, true }, laEmpleado);
            Assert.Equal(laEmpleado, laRejilla);
        }
    }
}
