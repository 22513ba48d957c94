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
    }
}
