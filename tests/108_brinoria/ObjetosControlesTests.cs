using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The base grids of brinoria.objetos, each from the call its screens make: filtering by
    /// column, printing a grid and sorting a listing's results. Statements that would reach SQL
    /// Server are cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class ObjetosControlesTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;

        public ObjetosControlesTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._SQLEXEC_Before += Cancelar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Cancelar;
        }

        private void Cancelar(ref string tcSql, ref bool tlOk)
        {
            tlOk = false;
        }

        // A screen whose grid filters by column clears its filters while the user has edited a
        // row (frmPartesCostesPendientes, frmPrevisionCobro: _QuitarTodosFiltros): the edit stays
        // pending, so the save still writes it.
        [Fact]
        public void QuitarLosFiltros_DejaPendienteLaEdicionDeLaTabla()
        {
            var loTabla = new DataTable();
            loTabla.Columns.Add("CODIGO", typeof(string));
            loTabla.Rows.Add("A");
            loTabla.AcceptChanges();

            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loGrid = new brinoria.objetos.ewgrid())
                {
                    loGrid._FiltrarPorColumna = true;
                    loGrid.DataSource = loTabla;
                    loTabla.Rows[0]["CODIGO"] = "B";
                    loGrid._PanelFiltrosColumnas._QuitarTodosFiltros();
                    return null;
                }
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(DataRowState.Modified, loTabla.Rows[0].RowState);
        }

        private class GridImpreso : brinoria.objetos.ewgrid
        {
            // The table ewgrid._ShowPrint hands to the print button.
            public DataTable Informe() => _GetDataTableReport();
        }

        // A grid filled by hand whose columns were added without a name is printed
        // (ewgrid._ShowPrint): the report gets each column, as "c" plus its index, with its own
        // values.
        [Fact]
        public void ImprimirUnaRejillaSinOrigen_ConColumnasSinNombre()
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loGrid = new GridImpreso { AllowUserToAddRows = false })
                {
                    loGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Nombre", ValueType = typeof(string) });
                    loGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Teléfono", ValueType = typeof(string) });
                    loGrid.Rows.Add("Ana", "555");
                    return loGrid.Informe();
                }
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            DataRow loFila = Assert.Single(((DataTable)loResultado.Estado).Rows.Cast<DataRow>());
            Assert.Equal("Ana", loFila["c0"]);
            Assert.Equal("555", loFila["c1"]);
        }

        // In a listing's results the user sorts by a column (gridViewList's header click): the
        // original results, which the check columns write to by the grid's row number, take the
        // same order.
        [Fact]
        public void OrdenarLosResultados_OrdenaIgualLosOriginales()
        {
            var loOriginal = new DataTable();
            loOriginal.Columns.Add("_ids50", typeof(int));
            loOriginal.Columns.Add("FACTURA", typeof(string));
            loOriginal.Rows.Add(0, "A-2");
            loOriginal.Rows.Add(1, "A-1");
            var loListado = new brinoria.listados.Clases.Listados { _ResultadoOriginal = loOriginal };
            loListado._Resultados = loOriginal.Copy();

            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loVentana = new Form())
                {
                    var loGrid = new brinoria.objetos.gridViewList();
                    loVentana.Controls.Add(loGrid);
                    // As the listing's screen does on load, before the rows arrive (FormListadoResultados.cs:534).
                    loGrid._Listado = loListado;
                    loGrid.AutoGenerateColumns = true;
                    loGrid.DataSource = loListado._Resultados;
                    int lnColumna = loGrid.Columns["FACTURA"].Index;
                    loGrid.gridViewList1_ColumnHeaderMouseClick(loGrid, new DataGridViewCellMouseEventArgs(lnColumna, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                    // Read before the screen closes: the grid releases the listing's results then.
                    return Tuple.Create(loListado._Resultados.Rows[0]["FACTURA"], loListado._ResultadoOriginal.Rows[0]["FACTURA"]);
                }
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            // The first row of the results and of the original results.
            Assert.Equal(Tuple.Create<object, object>("A-1", "A-1"), loResultado.Estado);
        }
    }
}
