/*
 * Deletes this sales document's row from the CONTADO table and, only if that succeeds, clears the
 * object's cached data.
 */
using System;
using brinoria.db;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class ewDatosContado : brinoria.interficies.ISageReportsFilterProvider
        {
            #region Métodos Locales

            public Boolean _Delete()
            {
                // Targets the _Ejercicio database when it is set, otherwise the default one; a
                // failed delete returns false with nothing reset.
                if (!DB.SQLExec(
                    "DELETE FROM " + (string.IsNullOrWhiteSpace(_Ejercicio) ? DB.SQLDatabase("CONTADO") : DB.SQLDatabase(_Ejercicio, "CONTADO")) +
                    " WHERE empresa = " + DB.SQLString(((dynamic)_oDocVentaRef)._Empresa) + " " +
                    "AND numero = " + DB.SQLString(((dynamic)_oDocVentaRef)._Numero) + " " +
                    "AND letra = " + DB.SQLString(((dynamic)_oDocVentaRef)._Letra) + " " +
                    "AND tipo = " + DB.SQLString(_TipoDoc, 0, ' ')))
                { return false; }

                Inicializar_Propiedades();

                // Reached only after a successful delete, so the flag and copy still match the
                // stored row whenever the delete fails.
                _lHayDatosContado = false;
                _drDatosCopia = null;

                return true;
            }

            #endregion
        }
    }
}
