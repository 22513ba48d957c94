/*
 * Holds a process-wide UseEffort flag; it starts true and any caller may change it.
 */
namespace CallaBex.S50.UnitTest.Tools
{
    public class UnitTestConfig
    {
        public UnitTestConfig()
        {
        }

        public static bool UseEffort { get; set; } = true;
    }
}
