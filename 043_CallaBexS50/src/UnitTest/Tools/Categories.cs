/*
 * String constant for tagging tests with the Isolated category.
 */
namespace CallaBex.S50.UnitTest.Tools
{
    public static class Categories
    {
        public const string Isolated = "Isolated";
    }
}
