using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Caching;
using System.Threading;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The transfer dialog of a document (quote to order to delivery note), built under Xvfb: its
    /// accept button runs the transfer's checks. The dialog is not shown, so the program's message
    /// box reports its text as an exception (FormBase._MessageBox with no form open).
    /// </summary>
    public class TraspasoTests : IDisposable
    {
        private readonly string _cDbComunes = DB.DbComunes;

        public TraspasoTests()
        {
            // What the program sets at login: the common database's name, which the customer box
            // reads the edition from, and the number separators of the numeric boxes.
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
        }

        public void Dispose() { DB.DbComunes = _cDbComunes; }

        [Fact]
        public void AceptarSinDocumentoDestino_PideElegirlo()
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try
                {
                    // The button is clicked as the user does (OnClick: PerformClick needs a form shown).
                    using (var loForm = new brinoria.formul.Forms.frmTraspaso())
                        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(loForm.Controls.Find("btDocAceptar1", true)[0], new object[] { EventArgs.Empty });
                }
                catch (TargetInvocationException ex) { loError = ex.InnerException; }
            }) { IsBackground = true };
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            // With a form left open the message box is shown and waits for an answer.
            Assert.True(loHilo.Join(30000), "the message box was shown: a form is open");

            Assert.Contains("Debe seleccionar un tipo de documento destino", loError?.Message);
        }
    }

    /// <summary>
    /// What DB.SQLValor gives when the row it looks for is absent. SQL Server answers such a look-up
    /// with the field's column and no row; here that answer is the one the program's query cache
    /// (DB._SetTimeCacheTo) holds for the statement, so nothing reaches a server.
    /// </summary>
    public class ValorSinFilaTests : IDisposable
    {
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;

        public ValorSinFilaTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SetTimeCacheTo(1);
        }

        public void Dispose()
        {
            DB._SetTimeCacheTo(0);
            DB._oAliasDB = _oAliasAnterior;
        }

        private static void SinFila(string tcSql, string tcCampo, Type ttTipo)
        {
            var ldt = new DataTable();
            ldt.Columns.Add(tcCampo, ttTipo);
            MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
        }

        [Fact]
        public void UnTipoDeIvaQueNoExiste_NoEsExento()
        {
            SinFila("SELECT TOP 1 EXENTO FROM [2024AB].dbo.TIPO_IVA WHERE CODIGO = 'ZZ'", "EXENTO", typeof(bool));

            Assert.False(brinoria.contabilidad.CONTABILIDAD._TipoIvaExento("ZZ"));
        }
    }
}
