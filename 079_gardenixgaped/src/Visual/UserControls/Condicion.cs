/*
 * Holds a state code string paired with a TipoRelacion value; both are set only in the
 * constructors and exposed through read-only properties.
 */
namespace gardenix.gaped.Visual.UserControls
{   
    internal class Condicion
    {
        private string _cEstado;
        private TipoRelacion _oTipoRelacion;
        public string _Estado
        {
            get
            {
                return _cEstado;
            }
        }
        public TipoRelacion _TipoRelacion
        {
            get
            {
                return _oTipoRelacion;
            }
        }
        public Condicion(string tcEstado, TipoRelacion toRelacion)
        {
            _cEstado = tcEstado;
            _oTipoRelacion = toRelacion;
        }
        /// <summary>
        /// Single-argument form sets the relation to Indiferente, the enum's zero value.
        /// </summary>
        public Condicion(string tcEstado)
        {
            _cEstado = tcEstado;
            _oTipoRelacion = TipoRelacion.Indiferente;
        }


        public enum TipoRelacion
        {
            Indiferente = 0,
            Relacionado = 1,
            SinRelacionar = 2
        }
    }
}
