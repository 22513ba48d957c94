/*
 * Sets up the balance-sheet layout design: the constructor fixes table CTAANUAL, type "B" and the
 * edit form, then loads, and _Load adds the design's row table built from the code and type.
 * Duplicar saves a header copy under the new code, copies the rows, then saves the copy again, and
 * returns true only if the row copy and that last save both succeed.
 */
using brinoria.db;

namespace brinoria.contabilidad
{
    public class DisenoBalancesCuentasAnuales : DisenoBalances
    {
        #region Constructores
        public DisenoBalancesCuentasAnuales()
            : base()
        {
            _Tabla = "CTAANUAL";
            _Pantalla = "CTAANUAL";
            _TituloMantenimiento = "Diseño de balance de situación";
            _Pb = "B";
            _FormManteBaseType = typeof(brinoria.contabilidad.frmDisenoBalances);

            _Load();
        }

        public DisenoBalancesCuentasAnuales(string codigo) : this()
        {
            _Codigo = codigo;
        }
        #endregion

        #region Metodos Base

        public override void _Load()
        {
            base._Load();
            this._anuales = new DisenoBalances_TablaAnuales(this._Codigo, this._Pb);
        }

        public override bool Duplicar(string nuevoCodigo)
        {
            var copia = new DisenoBalancesCuentasAnuales()
            {
                _Codigo = nuevoCodigo,
                _Nombre = _Nombre,
                _Tipo_Informe = _Tipo_Informe
            };
            copia._Save();

            return _anuales.Duplicar(nuevoCodigo) && copia._Save();
        }

        #endregion
        /// <summary>
        /// Passes an empty second argument, where the ECPN-based designs pass their type letter.
        /// </summary>
        public override string _ObtenerNumero()
        {
            return this._ObtenerNumero(this._Tabla, "");
        }
    }
}
