using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.objetos;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The base forms and controls that the add-ons' screens build on read their designer resources
    /// (button images, the preview list's empty lists) from sage.50 as they are created, under Xvfb.
    /// </summary>
    [Collection("Sesion108")]
    public class ControlesBaseTests
    {
        public ControlesBaseTests()
        {
            // The number separators the program reads from the system on start; the numeric boxes take them.
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
        }

        private static Exception Crear(Func<Control> toCrear)
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try { toCrear(); }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            return loError;
        }

        [Fact]
        public void ElFormularioConBotonSalirSeCrea()
        {
            Assert.Null(Crear(() => new brinoria.formul.Forms.FormSalir()));
        }

        // The maintenance screens' toolbar creates its navigation bar (btNavegacion) with it.
        [Fact]
        public void LaBarraDeMantenimientoConSuNavegacionSeCrea()
        {
            Assert.Null(Crear(() => new brinoria.botones.UserControls.btToolStripMantenimientos()));
        }

        // The maintenance screens' preview list holds the top bar (BarraSuperior) and the browser (BrowserUserControl).
        [Fact]
        public void LaListaPreviaConSuBarraYSuBuscadorSeCrea()
        {
            Assert.Null(Crear(() => new brinoria.formul.UserControls.ListasPreviasMantes()));
        }

        [Fact]
        public void LaRejillaDeMantenimientoSeCrea()
        {
            Assert.Null(Crear(() => new brinoria.objetos.UserControls.Mantegrid()));
        }

        // The profile designer opens the invoice screen with no document and refreshes its labels.
        [Fact]
        public void LaEtiquetaDeEntregasSeRefrescaAlEditarPerfilesSinDocumento()
        {
            bool llEdicion = EW_GLOBAL._EdicionPerfiles;
            EW_GLOBAL._EdicionPerfiles = true;
            try
            {
                Assert.Null(Crear(() =>
                {
                    var loEtiqueta = new EtiquetaEntregasCliente();
                    loEtiqueta._Refresh();
                    return loEtiqueta;
                }));
            }
            finally
            {
                EW_GLOBAL._EdicionPerfiles = llEdicion;
            }
        }

        // A numeric box with its own step that is enabled again keeps that step.
        [Fact]
        public void ElPasoDeUnaCajaNumericaSeMantieneAlHabilitarla()
        {
            decimal lnPaso = 0;
            Assert.Null(Crear(() =>
            {
                var loCaja = new ewnumericupdown { Increment = 5 };
                loCaja.Enabled = true;
                lnPaso = loCaja.Increment;
                return loCaja;
            }));
            Assert.Equal(5, lnPaso);
        }

        // Printing the results screen after sorting it by a column keeps each row's colour on that row.
        [Fact]
        public void ElColorDeUnaFilaSeImprimeEnSuFilaConLaRejillaOrdenada()
        {
            DataTable ldtInforme = null;
            Assert.Null(Crear(() =>
            {
                var loTabla = new DataTable();
                loTabla.Columns.Add("codigo");
                loTabla.Rows.Add("B");
                loTabla.Rows.Add("A");
                var loForm = new Form();
                // The results screen's grid (gridViewList) adds no blank row.
                var loGrid = new ewgrid { AllowUserToAddRows = false };
                loForm.Controls.Add(loGrid);
                loGrid.BindingContext = loForm.BindingContext;
                loGrid.DataSource = loTabla;
                loGrid.Sort(loGrid.Columns["codigo"], System.ComponentModel.ListSortDirection.Ascending);
                loGrid.Rows[0].Cells["codigo"].Style.ForeColor = Color.Red;
                ldtInforme = loGrid.__GetDataTableForReport(Color.Black, Color.White);
                loForm.Dispose();
                return loGrid;
            }));
            DataRow loFilaA = ldtInforme.Rows.Cast<DataRow>().Single(r => Convert.ToString(r["codigo"]) == "A");
            Assert.Equal(brinoria.functions.FUNCTIONS.Color_To_Rgb(Color.Red), loFilaA["codigo_forecolor"]);
        }

        // A maintenance screen's toolbar in read-only mode (an add-on's read-only record) showing a
        // record: Delete stays off, as Edit does.
        [Fact]
        public void LaBarraDeSoloLecturaNoHabilitaBorrarElRegistroMostrado()
        {
            bool llBorrar = true;
            Assert.Null(Crear(() =>
            {
                using (var loForm = new Form())
                {
                    var loBarra = new brinoria.botones.UserControls.btToolStripMantenimientos();
                    loForm.Controls.Add(loBarra);
                    loForm.Show();
                    loBarra._ReadOnly = true;
                    loBarra._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro;
                    llBorrar = ((ToolStripItem)VentanaPrograma.Campo(loBarra, "tsbEliminar")).Enabled;
                    loForm.Close();
                }
                return null;
            }));
            Assert.False(llBorrar);
        }
    }
}
