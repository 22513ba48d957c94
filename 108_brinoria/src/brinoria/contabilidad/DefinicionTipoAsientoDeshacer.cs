/*
 * Builds undo definitions tied to an eTipoMovimientoAsiento value, using the enum's integer value
 * as the code. One constructor writes the description from the enum's description text, one takes
 * a given description, and one starts from a raw code and recovers the enum value by parsing it.
 */
using System;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.contabilidad
{
    public class DefinicionTipoAsientoDeshacer : DefinicionAsientoDeshacer, IDefinicionTipoAsientoDeshacer
    {
        private eTipoMovimientoAsiento _oTipo;
        #region IDefinicionTipoAsientoDeshacer Members

        public eTipoMovimientoAsiento _Tipo
        {
            get { return _oTipo; }
        }

        #endregion

        public DefinicionTipoAsientoDeshacer(eTipoMovimientoAsiento toTipo, int tnOrden = 0)
            : base(tnOrden)
        {
            _oTipo = toTipo;
            _Codigo = System.Convert.ToInt32(toTipo);
            String lcCad = toTipo.__GetDescription();
            // Only text longer than two characters gets its first letter lowercased, so "Cierre"
            // becomes "cierre" and the result is "Asiento de cierre", while shorter text is kept
            // as it is.
            if (lcCad.Length > 2)
            {
                lcCad = String.Format("{0}{1}", lcCad.Substring(0, 1).ToLower(), lcCad.Substring(1));
            }
            _Descripcion = String.Format("Asiento de {0}", lcCad);
        }
        public DefinicionTipoAsientoDeshacer(eTipoMovimientoAsiento toTipo, string tcDescripcion, int tnOrden = 0)
            : base(tnOrden)
        {
            _oTipo = toTipo;
            _Codigo = System.Convert.ToInt32(toTipo);
            _Descripcion = tcDescripcion;
        }

        public DefinicionTipoAsientoDeshacer(int tcCodigo, string tcDescripcion, int tnOrden = 0)
            : base(tcCodigo, tcDescripcion, tnOrden)
        {
            // Parses the code's decimal text back into the enum; the boolean result is not
            // checked, and a failed parse leaves _oTipo at the enum default.
            Enum.TryParse(System.Convert.ToString(tcCodigo),out _oTipo);
        }
    }
}
