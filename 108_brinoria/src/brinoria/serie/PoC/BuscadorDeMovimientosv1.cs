/*
 * Chooses a movement-search object for one history record. BuscadorDeMovimientos keeps the
 * HisserieDTO passed to its constructor, and DeterminarBuscador reads that record's Documento to
 * create a BuscadorDeMovimientosImpl subclass. Each subclass adds only a constructor that calls
 * the protected base constructor, so the choice of type is all it carries.
 */
namespace brinoria.serie.PoC
{
    internal class BuscadorDeMovimientos
    {
        private readonly HisserieDTO _registro;
        /// <summary>
        /// Stays null until DeterminarBuscador finds a matching Documento. No code here sets it
        /// back, so a later call with no match keeps the earlier choice.
        /// </summary>
        private BuscadorDeMovimientosImpl _Buscador;
        /// <summary>
        /// Being private, this constructor cannot be used from outside the class, so callers must
        /// go through the public constructor and supply a record.
        /// </summary>
        private BuscadorDeMovimientos()
        {}
        public BuscadorDeMovimientos( HisserieDTO registroHisserie)
        {
            _registro = registroHisserie;
        }
        private void DeterminarBuscador()
        {
            // The comparison is exact and case-sensitive against the trailing-trimmed Documento,
            // so "INICIAL" matches but "inicial" or " INICIAL" do not. A null _registro throws
            // here.
            if(_registro.Documento =="INICIAL")
            {
                _Buscador = new BuscadorDeMovimientosINICIALSER();
            }
        }
    }
    /// <summary>
    /// The protected constructor means only subclasses can be created.
    /// </summary>
    public abstract class BuscadorDeMovimientosImpl
    {
        protected BuscadorDeMovimientosImpl() 
            { }
    }
    public class BuscadorDeMovimientosINICIALSER : BuscadorDeMovimientosImpl
    {
        public BuscadorDeMovimientosINICIALSER() : base()
        {
        }
    }
    public class BuscadorDeMovimientosVENSER : BuscadorDeMovimientosImpl
    {
        public BuscadorDeMovimientosVENSER() : base()
        { }
    }
    public class BuscadorDeMovimientosCOMSER : BuscadorDeMovimientosImpl
    {
        public BuscadorDeMovimientosCOMSER() : base()
        { }
    }
    public class BuscadorDeMovimientosDEPSER : BuscadorDeMovimientosImpl
    {
        public BuscadorDeMovimientosDEPSER() : base()
        { }
    }
    public class BuscadorDeMovimientosDEPCSER : BuscadorDeMovimientosImpl
    {
        public BuscadorDeMovimientosDEPCSER() : base()
        { }
    }
    public class BuscadorDeMovimientosTRANSER : BuscadorDeMovimientosImpl
    {
        public BuscadorDeMovimientosTRANSER() : base()
        { }
    }
    public class BuscadorDeMovimientosTRANSSER : BuscadorDeMovimientosImpl
    {
        public BuscadorDeMovimientosTRANSSER() : base()
        { }

    }
    public class BuscadorDeMovimientosTRASPSER : BuscadorDeMovimientosImpl
    {
        public BuscadorDeMovimientosTRASPSER() : base()
        { }
    }
}
