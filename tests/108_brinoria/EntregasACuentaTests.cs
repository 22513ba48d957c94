using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using brinoria.@global;
using brinoria.interficies;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The deposit screen of a sales document (frmEntregasDoc) on an order's deposit, shown under
    /// Xvfb: its statements are captured and cancelled before SQL Server.
    /// </summary>
    [Collection("Sesion108")]
    public class EntregasACuentaTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly bool _lMostrarMensajes = EW_GLOBAL._lMostrarMensajes;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();

        public EntregasACuentaTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Capturar;
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Global("wo_lotesconfig", new LotesConfig());
            // The session's user as the start builds it (SAGESYSTEM is taken without reading its row).
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            // The number separators the program reads from the system on start; the amount box takes them.
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            // No company object is loaded here (its till settings come from the database).
            EW_GLOBAL._Empresa = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            brinoria.usuario.Usuario._This = _oUsuario;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            // The document's stock turns the session's messages off (velnetor.Stock).
            EW_GLOBAL._lMostrarMensajes = _lMostrarMensajes;
        }

        private void Global(string tcNombre, object toValor)
        {
            _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        // A deposit's concept edited in the grid is written by its _Save; the Delete button asks
        // and removes it through its _Delete.
        [Fact]
        public void LaEntregaSeEditaYSeBorraDesdeLaPantalla()
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try
                {
                    // An order with one deposit, as its _GetEntregas reads it from ENTRE_PV.
                    var ldtEntregas = new DataTable();
                    foreach (string lcColumna in new[] { "empresa", "numero", "letra", "asi", "concepto" })
                        ldtEntregas.Columns.Add(lcColumna);
                    ldtEntregas.Columns.Add("linea", typeof(int));
                    ldtEntregas.Columns.Add("importe", typeof(decimal));
                    ldtEntregas.Rows.Add("01", "         1", "A", "ASI1", "ENTREGA", 1, 50m);
                    var loPedido = new obveVanPED { _Empresa = "01", _Numero = "1" };
                    loPedido._Entregas = new BindingList<IEntregasDoc> { new EntregaPedido(ldtEntregas.Rows[0]) };

                    // The deposit screen the order's, delivery note's and quote's screens are; theirs
                    // carry a screen code, whose access needs the licence (absent here: read-only).
                    // It is disposed, not closed: closing re-enables the old host window (user32).
                    using (var loForm = new brinoria.formul.Forms.frmEntregasDoc { _Documento = loPedido })
                    using (var loTimer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        // Answers each message with its first button (Yes to the question).
                        loTimer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != loForm && f.Visible).ToList()
                            .ForEach(f => f.Controls.OfType<Button>().FirstOrDefault()?.PerformClick());
                        loTimer.Start();
                        loForm.Show();
                        Application.DoEvents();
                        var loGrid = (DataGridView)loForm.Controls.Find("ewgridEntregas", true).Single();
                        loGrid.Rows[0].Cells["_Concepto"].Value = "SEÑAL";
                        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(loForm.Controls.Find("btBorrar", true).Single(), new object[] { EventArgs.Empty });
                        loTimer.Stop();
                    }
                }
                catch (Exception ex) { loError = ex; }
                // The windows the screen left open on this thread (its side panels) are closed.
                foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
                    loVentana.Dispose();
            }) { IsBackground = true };
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(60000), "a window did not close");

            Assert.Null(loError);
            Assert.Contains("UPDATE [2024AB].dbo.ENTRE_PV SET concepto = @concepto, fecha = @fecha WHERE empresa = @empresa AND numero = @numero AND letra = @letra AND linea = @linea", _lstSql);
            Assert.Contains(_lstSql, s => s.StartsWith("DELETE FROM [2024AB].dbo.ENTRE_PV WHERE empresa = '01' AND numero = '         1' AND letra = 'A' AND linea = "));
        }
    }
}
