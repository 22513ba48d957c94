/*
 * Follows the same pattern for AsientoTipoMov values: the code is the value converted to int, and
 * the description is either given or built from the value's description text.
 */
using System;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.contabilidad
{
    public class DefinicionTipoMovAsientoDeshacer : DefinicionAsientoDeshacer, IDefinicionTipoMovAsientoDeshacer
    {
        private AsientoTipoMov _oTipo;
        #region IDefinicionTipoMovAsientoDeshacer Members

        public AsientoTipoMov _Tipo
        {
            get { return _oTipo; }
        }

        #endregion

        public DefinicionTipoMovAsientoDeshacer(AsientoTipoMov toTipo, int tnOrden = 0)
            : base(tnOrden)
        {
            _oTipo = toTipo;
            _Codigo = System.Convert.ToInt32(toTipo);
            String lcCad = toTipo.__GetDescription();
            // Lowercases the first letter only when the text exceeds two characters, so "Apertura"
            // yields "Asiento de apertura".
            if (lcCad.Length > 2)
            {
                lcCad = String.Format("{0}{1}", lcCad.Substring(0, 1).ToLower(), lcCad.Substring(1));
            }
            _Descripcion = String.Format("Asiento de {0}", lcCad);
        }
        public DefinicionTipoMovAsientoDeshacer(AsientoTipoMov toTipo, string tcDescripcion, int tnOrden = 0)
            : base(tnOrden)
        {
            _oTipo = toTipo;
            _Codigo = System.Convert.ToInt32(toTipo);
            _Descripcion = tcDescripcion;
        }
        /// <summary>
        /// Unlike the other constructors, this one never assigns _oTipo, so _Tipo returns the
        /// field's default.
        /// </summary>
        public DefinicionTipoMovAsientoDeshacer(int tcCodigo, string tcDescripcion, int tnOrden = 0)
            : base(tcCodigo, tcDescripcion, tnOrden)
        {
        }

    }
}
