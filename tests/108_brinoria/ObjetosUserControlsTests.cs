using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos.UserControls;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The shared controls of objetos/UserControls and the widgets' helpers, run as their screens
    /// use them. Statements are captured at DB._SQLEXEC_Before; those a test answers
    /// are served from the program's query cache, the rest cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class ObjetosUserControlsTests : IDisposable
    {
        private readonly List<Tuple<Func<string, bool>, DataTable>> _lstRespuestas = new List<Tuple<Func<string, bool>, DataTable>>();
        private readonly List<string> _lstRespondidas = new List<string>();
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;

        public ObjetosUserControlsTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            if (_lstRespuestas.Count > 0)
                DB._SetTimeCacheTo(0);
            _lstRespondidas.ForEach(c => MemoryCache.Default.Remove(c));
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            DB._oAliasDB = _oAliasDB;
        }

        // Sets a global of the session for this test; Dispose puts the value it had back.
        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            DataTable ldt = _lstRespuestas.Where(r => r.Item1(lcSql)).Select(r => r.Item2).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                _lstRespondidas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        // The statements that meet toSi get tdtFilas from the program's query cache (DB._SetTimeCacheTo).
        private void Responder(Func<string, bool> toSi, DataTable tdtFilas)
        {
            _lstRespuestas.Add(Tuple.Create(toSi, tdtFilas));
            DB._SetTimeCacheTo(1);
        }

        // A sales invoice number box with series (wl_serfact) and default letter "AB", set up as its
        // screens' designers leave it (_ModoCompras = false). The user types 123 and leaves the box:
        // the number is right-aligned in the 8 characters the letter leaves, so the invoice is
        // "AB     123", 10 characters as the series' code plus number.
        [Fact]
        public void NumeroDeFactura_AlSalirConSerie_OcupaLaLongitudDeLaFactura()
        {
            Global("wl_serfact", true);
            Global("wl_torbetro", false);
            Global("wc_letratpv", "");
            Global("wc_letra", "AB");
            var ldtLetras = new DataTable();
            ldtLetras.Columns.Add("codigo", typeof(string));
            ldtLetras.Columns.Add("nombre", typeof(string));
            ldtLetras.Rows.Add("AB", "AB    SERIE AB");
            Responder(s => s.Contains("letras"), ldtLetras);

            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loNumero = new txtNumFraMultiDoc())
                {
                    loNumero._ModoCompras = false;
                    loNumero._ModoRectificativaVentas = false;
                    loNumero.txtFacturaDocNum.Text = "123";
                    typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loNumero.txtFacturaDocNum, new object[] { EventArgs.Empty });
                    return loNumero._Factura;
                }
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal("AB     123", loResultado.Estado);
        }

        // A grid searched by column name for a code it doesn't hold meets the new-row placeholder,
        // whose cell is empty: the search answers false.
        [Fact]
        public void RejillaBuscadaPorColumna_ConLaFilaNueva_NoEncuentraSinFallar()
        {
            var loResultado = VentanaPrograma.Abrir(() => Rejilla(loGrid => loGrid._Fila_Sel("C", "CODIGO")));

            Assert.Empty(loResultado.Errores);
            Assert.Equal(false, loResultado.Estado);
        }

        // Searched in every column (-1) for "A", held by two rows after a row with an empty cell:
        // only the first match is selected.
        [Fact]
        public void RejillaBuscadaEnTodasLasColumnas_SeleccionaSoloElPrimero()
        {
            var loResultado = VentanaPrograma.Abrir(() => Rejilla(loGrid =>
            {
                loGrid._Grid.ClearSelection();
                loGrid._Fila_Sel("A", -1);
                return string.Join(",", loGrid._Grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex + ":" + c.ColumnIndex).OrderBy(c => c));
            }));

            Assert.Empty(loResultado.Errores);
            Assert.Equal("1:0", loResultado.Estado);
        }

        // A maintenance grid on a shown window, with rows (null, "X"), ("A", "B"), ("A", "C") and
        // the new-row placeholder.
        private static object Rejilla(Func<Mantegrid, object> toPaso)
        {
            using (var loVentana = new Form())
            {
                var loRejilla = new Mantegrid { Dock = DockStyle.Fill };
                loVentana.Controls.Add(loRejilla);
                loVentana.Show();
                DataGridView loGrid = loRejilla._Grid;
                loGrid.AllowUserToAddRows = true;
                loGrid.Columns.Add("CODIGO", "Código");
                loGrid.Columns.Add("NOMBRE", "Nombre");
                loGrid.Rows.Add(null, "X");
                loGrid.Rows.Add("A", "B");
                loGrid.Rows.Add("A", "C");
                return toPaso(loRejilla);
            }
        }

        // A collapsible panel that its screen hid stays hidden when a layout change resizes it.
        [Fact]
        public void PanelColapsableOculto_AlRedimensionarse_SigueOculto()
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loVentana = new Form())
                {
                    var loPanel = new ewPanelColapsable();
                    loVentana.Controls.Add(loPanel);
                    loVentana.Show();
                    loPanel.Visible = false;
                    loPanel.Height += 40;
                    return loPanel.Visible;
                }
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(false, loResultado.Estado);
        }

        // A document whose copy into the documents store fails (the destination name is taken by
        // a folder) leaves the previous document as the upload's result, not a path that doesn't
        // exist.
        [Fact]
        public void SubidaDeDocumento_SiLaCopiaFalla_DevuelveElAnterior()
        {
            string lcServidor = Path.Combine(Path.GetTempPath(), "h5_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Global("wc_iniservidor", lcServidor);
            Directory.CreateDirectory(lcServidor);
            try
            {
                string lcOrigen = Path.Combine(lcServidor, "factura.pdf");
                File.WriteAllText(lcOrigen, "%PDF");
                Directory.CreateDirectory(brinoria.objetos.Widgets.WidgetsFunctions._GetPathDocumentos(@"Asientos\") + "factura.pdf");
                string lcAnterior = "anterior.pdf";

                string lcSubido = brinoria.objetos.Widgets.WidgetsFunctions._UploadFichero(lcOrigen, ref lcAnterior, @"Asientos\", true);

                Assert.Equal("anterior.pdf", lcSubido);
            }
            finally
            {
                Directory.Delete(lcServidor, true);
            }
        }
    }
}
