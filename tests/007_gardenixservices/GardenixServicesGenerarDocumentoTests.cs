using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using gardenix.services.Negocio.Documentos;
using Xunit;

namespace Tests.GardenixServices
{
    /// <summary>
    /// The service screens under Xvfb, for the company open with the add-on's configuration and the
    /// program's own user; their statements are cancelled at DB._SQLEXEC_Before.
    /// </summary>
    public class GardenixServicesGenerarDocumentoTests : IDisposable
    {
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly string _cComunesAnterior = DB.DbComunes;
        private readonly object _oUsuarioAnterior = EW_GLOBAL._GetVariable("wc_usuario");
        private readonly brinoria.usuario.Usuario _oSesionAnterior = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresaAnterior = EW_GLOBAL._Empresa;

        public GardenixServicesGenerarDocumentoTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            EW_GLOBAL._Empresa._Addons["SERVICES"] = new gardenix.services.Negocio.Clases.ServicesConfig();
            DB._SQLEXEC_Before += Cancelar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Cancelar;
            DB._oAliasDB = _oAliasAnterior;
            DB.DbComunes = _cComunesAnterior;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", _oUsuarioAnterior);
            brinoria.usuario.Usuario._This = _oSesionAnterior;
            EW_GLOBAL._Empresa = _oEmpresaAnterior;
        }

        private static void Cancelar(ref string tcSql, ref bool tlOk)
        {
            tlOk = false;
        }

        private static T Control<T>(Form toForm, string tcNombre) where T : Control
        {
            return (T)toForm.Controls.Find(tcNombre, true).Single();
        }

        /// <summary>
        /// The generate / link dialog of a delivery note (frmServices' "Albarán de venta"): linking
        /// shows the document box and its browse button, whose choice fills the box; the action on a
        /// delivery note already generated is to update it.
        /// </summary>
        [Fact]
        public void AlVincular_SeVeElDocumentoYElBuscadorLoRellena_YLaAccionEsActualizar()
        {
            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new gardenix.services.Visual.Forms.frmGenerarAlbaran(brinoria.docsven.eTipoDocumento.AlbaranVenta, new Services(), null))
                {
                    loForm.Show();
                    Control<ComboBox>(loForm, "ewcomboboxRelacionarPor").SelectedIndex = 1;
                    var loDocumento = Control<brinoria.docsven.UserControls.txtAlbaranDoc>(loForm, "txtDocumentoVinculado");
                    var loBuscar = Control<brinoria.botones.btBrowser>(loForm, "btBrowDocsVentaVinculado");
                    bool llVisibles = loDocumento.Visible && loBuscar.Visible;
                    // The browser's choice; its window (a SQL Server list) is not opened here.
                    loBuscar._CodigosDiccionario = new Dictionary<string, object> { { "SERIE", "A" }, { "DOCUMENTO", "12" } };
                    loBuscar._Click_Before += (ref bool tlOk) => tlOk = false;
                    // The box then looks the delivery note up: building that sales document needs the
                    // company's settings, which SQL Server holds, so the lookup stops there.
                    try { loBuscar.PerformClick(); }
                    catch (NullReferenceException ex) when (ex.StackTrace.Contains("txtAlbaranDoc.Evento_txtAlbaranDocNum_Leave")) { }
                    return new object[] { llVisibles, loDocumento._Letra, loDocumento._Numero.Trim(), Control<ComboBox>(loForm, "ewcomboboxAccion").SelectedIndex };
                }
            });

            Assert.Equal(new object[] { true, "A", "12", 0 }, (object[])loResultado.Estado);
        }

        /// <summary>
        /// The service screen editing a service: a guarantee date entered opens its time.
        /// </summary>
        [Fact]
        public void AlEditar_LaFechaDeGarantiaHabilitaSuHora()
        {
            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                var loServicio = new Services();
                loServicio._Show();
                using (var loForm = (Form)loServicio._FormMante)
                {
                    loServicio._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro;
                    loServicio._FechaGarantia = new DateTime(2024, 5, 2);
                    // Leaving the date box (its Validated event).
                    typeof(Control).GetMethod("OnValidated", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(Control<Control>(loForm, "ewdatetimeFech_Garan"), new object[] { EventArgs.Empty });
                    return Control<Control>(loForm, "ewdatetimeHora_Garan").Enabled;
                }
            });

            Assert.Equal(true, loResultado.Estado);
        }
    }
}
