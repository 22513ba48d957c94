using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using brinoria.functions;
using Xunit;

namespace Tests.BrinoriaFunctions
{
    public class BrinoriaFunctionsTests
    {
        [Fact]
        public void ConfigIniWrittenTagIsReadBackAndAnExistingTagIsReplaced()
        {
            string lcCarpeta = Path.Combine(Path.GetTempPath(), "fn_ini_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lcCarpeta);
            try
            {
                File.WriteAllText(Path.Combine(lcCarpeta, "config.ini"), "[EMPRESA]" + Environment.NewLine + "01" + Environment.NewLine);

                Assert.True(FUNCTIONS._GuardarConfigIni("[CAJATPV]", "03", lcCarpeta, "config.ini"));
                Assert.True(FUNCTIONS._GuardarConfigIni("[EMPRESA]", "02", lcCarpeta));

                Assert.Equal("03", FUNCTIONS.LeerConfigIni("[CAJATPV]", lcCarpeta, "config.ini"));
                Assert.Equal("02", FUNCTIONS.LeerConfigIni("[EMPRESA]", lcCarpeta));
                Assert.Equal("", FUNCTIONS.LeerConfigIni("[NOEXISTE]", lcCarpeta));
            }
            finally
            {
                Directory.Delete(lcCarpeta, true);
            }
        }

        [Fact]
        public void EncriptaTwiceWithTheSameKeyGivesBackThePasswordAndStaysPrintable()
        {
            string lcPassword = "Secreto 123".PadRight(15);
            string lcCifrada = FUNCTIONS._Encripta(lcPassword, "<ENCRYPTION_KEY>");

            Assert.NotEqual(lcPassword, lcCifrada);
            Assert.Equal(lcPassword.Length, lcCifrada.Length);
            Assert.All(lcCifrada, c => Assert.InRange(c, ' ', '~'));
            Assert.Equal(lcPassword, FUNCTIONS._Encripta(lcCifrada, "<ENCRYPTION_KEY>"));
            Assert.NotEqual(lcPassword, FUNCTIONS._Encripta(lcCifrada, "otra clave"));
        }

        [Fact]
        public void HashesAreLowerCaseHex()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", FUNCTIONS._Md5("abc"));
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", FUNCTIONS._SHA1("abc"));
        }

        [Fact]
        public void SumarCarRecursivoCarriesAndRestaCarUndoesIt()
        {
            Assert.Equal("A10", FUNCTIONS._SumarCarRecursivo("A09"));
            Assert.Equal("BA", FUNCTIONS._SumarCarRecursivo("AZ"));
            Assert.Equal("2024", FUNCTIONS._SumarCarRecursivo("2023"));
            foreach (string lcValor in new[] { "A09", "AZ", "2023", "x9" })
                Assert.Equal(lcValor, FUNCTIONS._RestaCar(FUNCTIONS._SumarCarRecursivo(lcValor)));
        }

        [Fact]
        public void PuntoPorCerosFillsTheAccountToItsWidth()
        {
            Assert.Equal("43000005", FUNCTIONS._Punto_Por_Ceros("430.5", 8));
            Assert.Equal("4300012", FUNCTIONS._Punto_Por_Ceros("43.12", 7));
            Assert.Equal("43000005", FUNCTIONS._Punto_Por_Ceros("43000005", 8));
        }

        [Fact]
        public void RoundingMovesHalvesAwayFromZeroAndFollowsTheMask()
        {
            Assert.Equal(2.35m, FUNCTIONS._Round(2.345m, 2));
            Assert.Equal(-2.35m, FUNCTIONS._Round(-2.345m, 2));
            Assert.Equal(12.346m, FUNCTIONS.redondeo(12.3456m, "#,##0.000"));
            Assert.Equal(100m, FUNCTIONS._Round(FUNCTIONS._Calcular_Base(121m, 21m), 2));
        }

        [Fact]
        public void TableSerializedToStringComesBackWithItsTypes()
        {
            DataTable ldt = new DataTable("Exentas");
            ldt.Columns.Add("causa", typeof(string));
            ldt.Columns.Add("base", typeof(decimal));
            ldt.Rows.Add("E1", 12.5m);

            DataTable ldtVuelta = FUNCTIONS.DeserializeStringToTable(FUNCTIONS.SerializeTableToString(ldt));

            Assert.Equal(typeof(decimal), ldtVuelta.Columns["base"].DataType);
            Assert.Equal("E1", ldtVuelta.Rows[0]["causa"]);
            Assert.Equal(12.5m, ldtVuelta.Rows[0]["base"]);
        }

        [Fact]
        public void DataTableToJsonAndBackKeepsRowsAndColumns()
        {
            DataTable ldt = new DataTable();
            ldt.Columns.Add("codigo");
            ldt.Columns.Add("nombre");
            ldt.Rows.Add("01", "Escritorio");
            ldt.Rows.Add("02", null);

            DataTable ldtVuelta = FUNCTIONS._JsonToDataTable(FUNCTIONS._DataTableToJson(ldt));

            Assert.Equal(2, ldtVuelta.Rows.Count);
            Assert.Equal("Escritorio", ldtVuelta.Rows[0]["nombre"]);
            Assert.Equal(DBNull.Value, ldtVuelta.Rows[1]["nombre"]);
        }

        [Fact]
        public void ColorNameAndRgbFormsRoundTrip()
        {
            Color loPropio = Color.FromArgb(26, 43, 60);
            Assert.Equal("#1A2B3C", FUNCTIONS.Color_To_Name(loPropio));
            Assert.Equal(loPropio.ToArgb(), FUNCTIONS.Name_To_Color(FUNCTIONS.Color_To_Name(loPropio)).ToArgb());
            Assert.Equal(Color.Red, FUNCTIONS.Name_To_Color(FUNCTIONS.Color_To_Name(Color.Red)));
            Assert.Equal("RGB(26,43,60)", FUNCTIONS.Color_To_Rgb(loPropio));
            Assert.Equal(loPropio.ToArgb(), FUNCTIONS.Name_To_Color(FUNCTIONS.Color_To_Rgb(loPropio)).ToArgb());
        }

        [Fact]
        public void EnumDescriptionAndSyncFrequencyRoundTrip()
        {
            Assert.Equal("2 horas", FUNCTIONS._GetEnumDescription(FrecSincroDatos.horas2));
            Assert.Equal(FrecSincroDatos.horas2, FUNCTIONS._GetEnumFromDescription("2 horas", FrecSincroDatos.minutos15));
            Assert.Equal(FrecSincroDatos.minutos15, FUNCTIONS._GetEnumFromDescription("nada", FrecSincroDatos.minutos15));

            foreach (int lnMinutos in new[] { 15, 30, 60, 120, 240 })
                Assert.Equal(lnMinutos, FUNCTIONS.ConvertirATotalMinutos(FUNCTIONS.ReordenarCadena(FUNCTIONS.ObtenerNombreEnumDesdeMinutos(lnMinutos))));
        }

        [Fact]
        public void EanCodesGetTheirCheckDigit()
        {
            Assert.Equal("4006381333931", FUNCTIONS._StrToEan13("400638133393"));
            Assert.Equal("96385074", FUNCTIONS._StrToEan8("9638507"));
            Assert.Equal("", FUNCTIONS._StrToEan13("12AB", true));
        }

        [Fact]
        public void TextChecksAndFormats()
        {
            Assert.True(FUNCTIONS._Validar_Email("a.b@empresa.es"));
            Assert.True(FUNCTIONS._Validar_Email("a@b.es; c@d.com", true));
            Assert.False(FUNCTIONS._Validar_Email("a@b.es; nada", true));
            Assert.Equal("Importe Total", FUNCTIONS._Proper("IMPORTE total"));
            Assert.Equal("B12345678", FUNCTIONS.NormalizarCaracteresNif(" B-1234.5678 "));
            Assert.Equal("ESB12345678", FUNCTIONS.IncorporarPaisAlNif("es", "B12345678"));
        }
    }
}
