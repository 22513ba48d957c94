// Written from its callers (the exchange rate types of Common.cs and the currency box of the
// documents): no file held it.
using System;
using System.Drawing;
using System.Reflection;

namespace brinoria.ewbase
{
    /// <summary>
    /// The colour the rate box takes for an exchange rate type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TipoCambioInfoAttribute : Attribute
    {
        public Color _Color { get; }

        public TipoCambioInfoAttribute(KnownColor toColor)
        {
            _Color = Color.FromKnownColor(toColor);
        }
    }

    public static class TipoCambioInfoExtensions
    {
        /// <summary>
        /// The colour of the type's TipoCambioInfo; white for a type without one.
        /// </summary>
        public static Color __ObtenerColorTipoCambio(this eTipoCambio teTipoCambio)
        {
            FieldInfo loCampo = typeof(eTipoCambio).GetField(teTipoCambio.ToString());
            TipoCambioInfoAttribute loInfo = loCampo?.GetCustomAttribute<TipoCambioInfoAttribute>();
            return loInfo != null ? loInfo._Color : Color.White;
        }
    }
}
