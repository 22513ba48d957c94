/*
 * Holds two settable strings, nombreWeb and msgError, with no logic of its own.
 */
namespace gardenix.fideliza.Visual.UserControls
{
    internal class CheckRegistro
    {
        public string nombreWeb { get; set; }
        public string msgError { get; set; }
    }
}
