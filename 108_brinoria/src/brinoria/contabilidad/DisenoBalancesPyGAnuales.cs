/*
 * Sets up the profit and loss layout design: table PERANUAL, screen GANANUAL, type "P" and the
 * edit form, then loads; _Load adds the row table for the code and type. Duplicar saves a header
 * copy under the new code, copies the rows and saves the copy again, returning true only if both
 * of the last two steps succeed.
 */
namespace brinoria.contabilidad
{
    public class DisenoBalancesPyGAnuales : DisenoBalances
    {
        public DisenoBalancesPyGAnuales()
            : base()
        {
            _Tabla = "PERANUAL";
            _Pantalla = "GANANUAL";
            _TituloMantenimiento = "Diseño de balance de pérdidas y ganancias";
            _Pb = "P";
            _FormManteBaseType = typeof(brinoria.contabilidad.frmDisenoBalances);

            _Load();
        }

        public DisenoBalancesPyGAnuales(string codigo) : this()
        {
            _Codigo = codigo;
        }

        public override void _Load()
        {
            base._Load();
            this._anuales = new DisenoBalances_TablaAnuales(this._Codigo, this._Pb);
        }

        public override bool Duplicar(string nuevoCodigo)
        {
            var copia = new DisenoBalancesPyGAnuales()
            {
                _Codigo = nuevoCodigo,
                _Nombre = _Nombre,
                _Tipo_Informe = _Tipo_Informe
            };
            copia._Save();

            return _anuales.Duplicar(nuevoCodigo) && copia._Save();
        }
        public override string _ObtenerNumero()
        {
            return this._ObtenerNumero(this._Tabla, "");
        }
    }
}
