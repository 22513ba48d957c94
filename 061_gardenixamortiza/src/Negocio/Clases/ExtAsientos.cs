/*
 * Deletes the linked closing entry after an accounting document is deleted. In the After phase,
 * for a numbered document that has lines, it returns EliminarAsientoCierre on the first line's
 * _Asi; in every other case it returns true.
 */
using gardenix.amortiza.DataAccess.Clases;
using gardenix.amortiza.DataAccess.Interfaz;
using System;

namespace gardenix.amortiza.Negocio.Clases
{
    public class ExtAsientos : brinoria.ewbase._ExtensionAsientos
    {
        IExtAsientosDA _extAsientosDA;

        /// <summary>
        /// Defaults to ExtAsientosDA; the second constructor accepts any other IExtAsientosDA.
        /// </summary>
        public ExtAsientos() : this(new ExtAsientosDA())
        {
        }

        public ExtAsientos(IExtAsientosDA extAsientosDA)
        {
            _extAsientosDA = extAsientosDA;
        }

        public override bool _Delete()
        {
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.After && _Documento != null && !string.IsNullOrEmpty(Convert.ToString(_Documento._Numero)) && _Documento._Lineas.Count > 0)
            {
                return _extAsientosDA.EliminarAsientoCierre(_Documento._Lineas[0]._Asi);
            }
            else
            {
                return true;
            }
        }
    }
}
