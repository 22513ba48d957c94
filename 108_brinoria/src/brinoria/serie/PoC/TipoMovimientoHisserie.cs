/*
 * Models four one-letter movement codes as a closed set. Instances come only from the static
 * properties or from FromString. ToString returns the letter and FromString maps that letter back,
 * so the two round-trip, for example "B" to Baja to "B".
 */
namespace brinoria.serie.PoC
{
    using System;

    internal class TipoMovimientoHisserie : IEquatable<TipoMovimientoHisserie>
    {
        public readonly string _Movimiento;

        /// <summary>
        /// Each access builds a new object, so two Alta values are different references. Compare
        /// them with Equals, which checks the letter, rather than with ==.
        /// </summary>
        public static TipoMovimientoHisserie Alta
        {
            get { return new TipoMovimientoHisserie("A"); }
        }

        public static TipoMovimientoHisserie Baja
        {
            get { return new TipoMovimientoHisserie("B"); }
        }

        public static TipoMovimientoHisserie Modificacion
        {
            get { return new TipoMovimientoHisserie("M"); }
        }

        public static TipoMovimientoHisserie Eliminacion
        {
            get { return new TipoMovimientoHisserie("X"); }
        }

        /// <summary>
        /// Both constructors are private, so outside code cannot create a code beyond the four
        /// exposed here.
        /// </summary>
        private TipoMovimientoHisserie()
        {
        }

        private TipoMovimientoHisserie(string movimiento) : this()
        {
            _Movimiento = movimiento;
        }

        /// <summary>
        /// Equality rests only on the stored letter. The argument must be non-null, since its field
        /// is read directly.
        /// </summary>
        public bool Equals(TipoMovimientoHisserie other)
        {
            return _Movimiento.Equals(other._Movimiento);
        }

        public override string ToString()
        {
            return _Movimiento;
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "a", any unknown letter, or null all fall to the
        /// default branch and throw.
        /// </summary>
        public static TipoMovimientoHisserie FromString(string mov)
        {
            switch (mov)
            {
                case "A":
                    return TipoMovimientoHisserie.Alta;
                case "B":
                    return TipoMovimientoHisserie.Baja;
                case "M":
                    return TipoMovimientoHisserie.Modificacion;
                case "X":
                    return TipoMovimientoHisserie.Eliminacion;
                default:
                    throw new NotImplementedException("Tipo movimiento hisserie " + mov + " no reconocido");
            }
        }
    }
}
