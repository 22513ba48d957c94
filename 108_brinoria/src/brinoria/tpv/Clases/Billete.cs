/*
 * Binds the record-maintenance base to the Billetes table of the TPV database keyed by Codigo; the
 * code-taking constructor sets that key, then loads the record.
 */
namespace brinoria.tpv.Clases
{
    using brinoria.ewbase;

    public class Billete : ewMante
    {
        public Billete() { init(); }

        public Billete(string lcCodigo)
        {
            init();

            _Codigo = lcCodigo;
            _Load();
        }

        private void init()
        {
            _Clave = "Codigo";
            _DataBase = "TPV";
            _Tabla = "Billetes";
            _TituloMantenimiento = "Mantenimiento de billetes";
        }

    }
}
