using System;
using System.Data;
using System.IO;
using CallaBex.S50.Extensions;
using Xunit;

namespace Tests.CallaBexS50
{
    public class ExtensionsDataTableTests
    {
        [Fact]
        public void ImportCSVTypesColumnsFromTheFirstRowAndStoresEmptyAndNullAsDBNull()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "codigo;nombre;alta\n7;\"Pérez; S.L.\";NULL\n8;;\n");
            var table = new DataTable();
            table.ImportCSV(file);
            File.Delete(file);

            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(typeof(int), table.Columns["codigo"].DataType);
            Assert.Equal(7, table.Rows[0]["codigo"]);
            Assert.Equal("Pérez; S.L.", table.Rows[0]["nombre"]);
            Assert.Equal(DBNull.Value, table.Rows[0]["alta"]);
            Assert.Equal(DBNull.Value, table.Rows[1]["nombre"]);
        }

        [Fact]
        public void ImportSchemaFromScriptKeepsIdentityColumnsColumnsWithoutNullabilityAndQuotedDefaults()
        {
            string folder = Path.Combine(Directory.GetCurrentDirectory(), "CallaBex.S50.SSDT.T043");
            Directory.CreateDirectory(Path.Combine(folder, "dbo", "Tables"));
            File.WriteAllText(Path.Combine(folder, "dbo", "Tables", "Cliente.sql"),
                "CREATE TABLE [dbo].[Cliente] (\n [Id] int IDENTITY(1,1) NOT NULL,\n [Pais] varchar(2) CONSTRAINT [DF_Pais] DEFAULT 'ES' NULL,\n [Notas] varchar(50)\n)\nGO\n");
            var table = new DataTable();
            try
            {
                table.ImportSchemaFromScript("T043", "Cliente.sql");
            }
            finally
            {
                Directory.Delete(folder, true);
            }

            Assert.Equal(3, table.Rows.Count);
            Assert.Equal("Id", table.Rows[0]["column_name"]);
            Assert.Equal("NO", table.Rows[0]["is_nullable"]);
            Assert.Equal("('ES')", table.Rows[1]["column_default"]);
            Assert.Equal("Notas", table.Rows[2]["column_name"]);
            Assert.Equal("YES", table.Rows[2]["is_nullable"]);
            Assert.Equal(50, table.Rows[2]["character_maximum_length"]);
        }
    }
}
