/*
 * Wraps a document line and hands out JavaScript delegates for the ARTNUMSER column of the
 * ARTICENT table: one disables the column from the line's Linea onward, and one gives the column's
 * name. ObtenerDelegatesADevolver returns those two, and the virtual members let derived helpers
 * replace them.
 */
using brinoria.ewbase;
using System.Collections.Generic;
using brinoria.javascript;
using System.Windows.Forms;

namespace brinoria.serie
{
    /// <summary>
    /// Helper que devuelve los delegados que el artículo en cuestión de ArticulosEntregables debe tener en la tabla.
    /// </summary>
    public class ArticuloEntregableHelper
    {
        /// <summary>
        /// Held as dynamic, so Linea is resolved only at run time, and a line object without it
        /// throws when a delegate is built.
        /// </summary>
        protected internal dynamic _oDocLin;

        public ArticuloEntregableHelper(object oDocLin)
        {
            _oDocLin = oDocLin;
        }

        #region public methods

        public virtual IList<IDelegatesJavaScript> ObtenerDelegatesADevolver()
        {
            return new List<IDelegatesJavaScript>()
            {
                ColumnaInhabilitadaAPartirDeLaLineaDeArticulosEntregables,
                NombreDeLaColumnaDeArticulosEntregables,
            };
        }

        /// <summary>
        /// Builds the same delegate as ColumnaInhabilitadaAPartirDeLaLineaDeArticulosEntregables
        /// but is not in the list that ObtenerDelegatesADevolver returns.
        /// </summary>
        public virtual IDelegatesJavaScript ColumnaInhabilitadaEnArticulosEntregables
        {
            get
            {
                return new ColumnNameInhabilitadoAPartirDeLaLineaDeTabla("ARTNUMSER", this._oDocLin.Linea, Tablas.ARTICENT);
            }
        }

        public virtual IDelegatesJavaScript ColumnaInhabilitadaAPartirDeLaLineaDeArticulosEntregables
        {
            get
            {
                return new ColumnNameInhabilitadoAPartirDeLaLineaDeTabla("ARTNUMSER", this._oDocLin.Linea, Tablas.ARTICENT);
            }
        }

        public virtual IDelegatesJavaScript NombreDeLaColumnaDeArticulosEntregables
        {
            get
            {
                return new ColumnNameOnTable("ARTNUMSER", Tablas.ARTICENT);
            }
        }

        #endregion
    }
}
