using System;
using System.Collections.Generic;
using System.Threading;
using brinoria.contabilidad;
using brinoria.contabilidad.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos.UserControls;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Budgets and analytic plans on their screens, built under Xvfb. No SQL Server here: each
    /// statement is captured and cancelled at DB._SQLEXEC_Before, so the records start empty.
    /// </summary>
    [Collection("Sesion108")]
    public class ContabilidadPresupuestosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();

        public ContabilidadPresupuestosTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wl_secundar", true);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            EW_GLOBAL.ValorEnClave_VarGlob("wl_secundar", false);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        private static void EnPantalla(Action toAccion)
        {
            Exception loError = null;
            var loHilo = new Thread(() => { try { toAccion(); } catch (Exception ex) { loError = ex; } });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            if (loError != null)
                throw new Exception(loError.ToString());
        }

        // The budget screen holds the lines per account and month, and the plan lines follow the
        // account and month of the amount chosen.
        [Fact]
        public void Presupuesto_LaPantallaTieneLasLineasPorCuentaYMesYLosPlanesDelMesElegido()
        {
            EnPantalla(() =>
            {
                var loPresupuesto = new ContabilidadPresupuestaria("P1");
                using (var loForm = new frmContabilidadPresupuestaria())
                {
                    // The record as FormMante's _ewMante setter gives it, without the navigation
                    // bar it also builds, which reads the session user's access from SQL Server.
                    typeof(brinoria.formul.Forms.FormMante).GetField("_oewMante", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(loForm, loPresupuesto);
                    loPresupuesto._FormMante = loForm;
                    loForm._Refresh();
                    var loGrid = (Mantegrid)loForm.Controls.Find("mntGridCuentas", true)[0];
                    Assert.Same(loGrid, loPresupuesto._ContabilidadPresupuestariaCuentas._Grid);

                    loPresupuesto._ContabilidadPresupuestariaCuentas._Items.Add(
                        new ContabilidadPresupuestaria.ContabilidadPresupuestariaCuentas.ContabilidadPresupuestariaCuenta { _Cuenta = "70000000", _Marzo = 50 });
                    loGrid._Grid.CurrentCell = loGrid._Grid.Rows[0].Cells["_Marzo"];

                    var loPlanes = loPresupuesto._ContabilidadPresupuestariaPlanes;
                    Assert.NotNull(loPlanes._Grid);
                    Assert.Equal("70000000", loPlanes._Claves._Cuenta._Valor);
                    Assert.Equal(3, Convert.ToInt32(loPlanes._Claves._Mes._Valor));
                    Assert.Equal(50m, loPlanes._Importe);
                }
            });
        }

        // The accounts screen's analytic tab gives the account to the plans grid, which shows the
        // account's lines of OTRAS.
        [Fact]
        public void Cuenta_LaPestanaAnaliticaMuestraLasLineasDeLaCuentaEnOtras()
        {
            EnPantalla(() =>
            {
                var loCuenta = new Cuenta("62900001");
                using (var loPlanes = new brinoria.contabilidad.UserControls.gridPlanesAnaliticos())
                {
                    loPlanes.InicializarControl(loCuenta);

                    var loGrid = (Mantegrid)loPlanes.Controls.Find("mantegridSecundarias", true)[0];
                    Assert.True(loGrid._Grid.Columns.Contains("_Plancont") && loGrid._Grid.Columns.Contains("_Secundaria"));
                    Assert.Contains(_lstSql, s => s.Contains("[2024AB].dbo.Otras") && s.Contains("62900001"));
                }
            });
        }
    }
}
