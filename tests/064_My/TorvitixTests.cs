using System.Data.SqlTypes;
using Xunit;

namespace Tests.My
{
    public class TorvitixTests
    {
        [Fact]
        public void MD5GivesTheLowerCaseHexDigest()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", torvitix._MD5("abc"));
        }

        [Fact]
        public void ValReadsADecimalCommaAsAPoint()
        {
            Assert.Equal(12.5, torvitix._Val("12,5 kg").Value);
        }

        [Fact]
        public void EmptyIsTrueForNullBlankTextAndZero()
        {
            Assert.True(torvitix._Empty(null).Value);
            Assert.True(torvitix._Empty(new SqlString("   ")).Value);
            Assert.True(torvitix._Empty(new SqlInt32(0)).Value);
            Assert.False(torvitix._Empty(new SqlDecimal(3.2m)).Value);
        }

        [Fact]
        public void FileToBase64RefusesANetworkPathWrittenWithForwardSlashes()
        {
            Assert.Throws<System.Security.SecurityException>(() => torvitix._FileToBase64("//servidor/imagenes/articulo.jpg"));
        }
    }
}
