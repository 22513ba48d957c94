using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using Xunit;

namespace Tests.brinoriadb
{
    /// <summary>
    /// Rules by which brinoria.db.DB builds T-SQL text. Statements that would reach a server are
    /// captured and cancelled through DB._SQLEXEC_Before, so no server is needed.
    /// </summary>
    public class BrinoriaDbSqlTextTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();

        public BrinoriaDbSqlTextTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2023", "[2023AB].dbo." }, { "2024", "[2024AB].dbo." } };
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        [Fact]
        public void SQLString_QuotesTextAndDoublesQuotes()
        {
            Assert.Equal("'O''Neil'", DB.SQLString("O'Neil"));
            Assert.Equal("NULL", DB.SQLString(DBNull.Value));
        }

        [Fact]
        public void SQLString_PadsToLengthRightOrLeft()
        {
            Assert.Equal("'         5'", DB.SQLString(5, 10, ' ', true));
            Assert.Equal("'AB  '", DB.SQLString("AB", 4));
        }

        [Fact]
        public void SQLString_WritesNumbersBooleansAndDatesAsLiterals()
        {
            Assert.Equal("12.5", DB.SQLString(12.5m));
            Assert.Equal("1", DB.SQLString(true));
            Assert.Equal("'2024-03-05T14:30:00'", DB.SQLString(new DateTime(2024, 3, 5, 14, 30, 0)));
        }

        [Fact]
        public void SQLDatabase_ResolvesAliasesAndRealNames()
        {
            Assert.Equal("[2024AB].dbo.ARTICULO", DB.SQLDatabase("gestion", "ARTICULO"));
            Assert.Equal("[COMU0002].dbo.EJERCICI", DB.SQLDatabase("COMU0002", "EJERCICI"));
            Assert.Equal("", DB.SQLDatabase("GESTION-1", "C_ALBCOM"));
            Assert.Equal("[COMU0002].dbo.EJERCICI", DB.SQLDatabaseReal("COMU0002", "EJERCICI"));
        }

        [Fact]
        public void SQLIif_BuildsCaseWhen()
        {
            Assert.Equal("CASE WHEN a > 0 THEN a ELSE 0 END", DB.SQLIif("a > 0", "a", "0"));
        }

        [Fact]
        public void SQLNvl_KeepsTextDefaultAndWritesOtherDefaultsAsLiterals()
        {
            Assert.Equal("ISNULL(c.nombre, '')", DB.SQLNvl("c.nombre", "''"));
            Assert.Equal("ISNULL(td.reservado, 0)", DB.SQLNvl("td.reservado", false));
        }

        [Fact]
        public void BooleanHelpers_WriteBitsAndConditions()
        {
            Assert.Equal("1", DB.SQLTrue());
            Assert.Equal("0", DB.SQLFalse());
            Assert.Equal("CAST(c.facturable AS bit)", DB.SQLBit("c.facturable"));
            Assert.Equal("(E.PED_NUM IS NULL)", DB._DBIsnull("E.PED_NUM"));
            Assert.Equal("(c.cif IS NOT NULL AND LTRIM(RTRIM(c.cif)) <> '')", DB.SQLNotNullNotEmpty("c.cif"));
        }

        [Fact]
        public void SQLValor_SelectsFieldWhereColumnEqualsValue_AndGivesEmptyWithoutRow()
        {
            object loValor = DB.SQLValor("proveed", "codigo", "400001", "nombre");

            Assert.Equal("SELECT TOP 1 nombre FROM [2024AB].dbo.proveed WHERE codigo = '400001'", Assert.Single(_lstSql));
            Assert.Equal("", loValor);
        }

        [Fact]
        public void SQLValor_OfSeveralFields_TakesTheKeysAsParameters_AndGivesNoFieldWithoutRow()
        {
            Dictionary<string, object> ldicValores = DB.SQLValor("articulo", new[] { "codigo", "talla" }, new object[] { "A1", "XL" }, new[] { "nombre", "coste" });

            Assert.Equal("SELECT TOP 1 nombre, coste FROM [2024AB].dbo.articulo WHERE codigo = @p0 AND talla = @p1", Assert.Single(_lstSql));
            Assert.Empty(ldicValores);
        }

        [Fact]
        public void SQLExecEjer_RunsOncePerYearWithThatYearsDatabase()
        {
            DataTable ldt = new DataTable();
            DB.SQLExecEjer("SELECT * FROM [multiples_ejercicios].dbo.asientos", ref ldt, "2023", "2024", "1999");

            Assert.Equal(new[] { "SELECT *, @multiples_ejercicios_ejercicio AS EJERCICIO FROM [2023AB].dbo.asientos",
                                 "SELECT *, @multiples_ejercicios_ejercicio AS EJERCICIO FROM [2024AB].dbo.asientos" }, _lstSql);
        }

        [Fact]
        public void SQLExec_TranslatesAliasBangTable()
        {
            DataTable ldt = new DataTable();
            DB.SQLExec("SELECT ult_fecha FROM COMUNES!USUARIOS", ref ldt);

            Assert.Equal("SELECT ult_fecha FROM [COMU0001].dbo.USUARIOS", Assert.Single(_lstSql));
        }

        // The touch message box (its blank icon list) and the query-timeout notice read their designer resources.
        [Fact]
        public void SeConstruyenElMensajeTactilYElAvisoDeConsultaLenta()
        {
            Assert.Equal("", Tests.Brinoria.Pantallas.Construir(
                () => new MessageBoxTactilDb(),
                () => new PanelAvisoQueryTimeout(5)));
        }

        // A touch message box shown again keeps only its new buttons, and shown without
        // waiting (not modal) it closes when one of them is pressed.
        [Fact]
        public void MensajeTactilNoModal_MuestraSoloSusBotones_YSeCierraAlPulsarUno()
        {
            int lnRespuestas = -1;
            bool llVisible = true;
            Assert.Equal("", Tests.Brinoria.Pantallas.Construir(() =>
            {
                var loMensaje = new MessageBoxTactilDb();
                try
                {
                    loMensaje.Show("Uno", "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, false);
                    loMensaje.Show("Dos", "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, false);
                    lnRespuestas = loMensaje._DiccionarioBotonesRespuestas.Count;
                    ((System.Windows.Forms.Button)loMensaje.CancelButton).PerformClick();
                    llVisible = loMensaje.Visible;
                }
                catch
                {
                    loMensaje.Dispose();
                    throw;
                }
                return loMensaje;
            }));

            Assert.Equal(2, lnRespuestas);
            Assert.False(llVisible);
        }

        [Fact]
        public void SQLExec_LeavesAliasBangTextInsideQuotedValues()
        {
            DB.SQLExec("UPDATE GESTION!ASIENTOS SET definicion = " + DB.SQLString("ver gestion!nota") + " WHERE asi = 'A1'");

            Assert.Equal("UPDATE [2024AB].dbo.ASIENTOS SET definicion = 'ver gestion!nota' WHERE asi = 'A1'", Assert.Single(_lstSql));
        }
    }
}
