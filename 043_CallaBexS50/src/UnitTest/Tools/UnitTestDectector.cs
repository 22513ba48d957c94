/*
 * Detects whether code runs under the MSTest adapter by scanning the loaded assemblies, and
 * exposes the answer through a lazily created singleton. The answer is cached in a static field
 * after the first read, so assemblies loaded later don't change it.
 */
using System;
using System.Linq;

namespace CallaBex.S50.UnitTest.Tools
{
    public class UnitTestDectector
    {
        private static volatile UnitTestDectector _instance;
        private static readonly object _padlock = new object();
        private static bool? _isInUnitTest = null;
        /// <summary>
        /// Avariable para ser utilizada con el programa de migración.
        /// </summary>
        public static bool _codeInitilizedFromOutsideS50 = false;

        public static UnitTestDectector Instance
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the instance exists,
                // and the inner check stops two threads that both saw null from creating two
                // instances.
                if (_instance == null)
                {
                    lock (_padlock)
                    {
                        if (_instance == null)
                        {
                            _instance = new UnitTestDectector();
                        }
                    }
                }

                return _instance;
            }
        }

        private bool? UnitTestDetector()
        {
            string testAssemblyName = "Microsoft.VisualStudio.TestPlatform.MSTest.TestAdapter";
            bool? isInUnitTest = AppDomain.CurrentDomain.GetAssemblies().Any(a => a.FullName.StartsWith(testAssemblyName));
            return isInUnitTest;
        }

        public bool IsInUnitTest
        {
            get
            {
                // Checked before the cache, so setting the flag forces false even after detection
                // has already run.
                if (_codeInitilizedFromOutsideS50)
                {
                    return false;
                }
                if (!_isInUnitTest.HasValue)
                {
                    // Only the first read scans the assemblies, and later reads reuse the cached
                    // value.
                    _isInUnitTest = UnitTestDetector();
                }
                return Convert.ToBoolean(_isInUnitTest);
            }
        }
    }
}
