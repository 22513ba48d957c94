namespace Sage.Zip
{
    /// <summary>
    /// Argumentos para los eventos que trabajan con una entrada de un zip
    /// </summary>
    public class ZipEntry2EventArgs
    {
        #region Variables Privadas

        /// <summary>
        /// Nodo que tratará el evento
        /// </summary>
        private ZipEntry2 _entry;

        #endregion        

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="entry">Nodo que va a tratar.</param>
        public ZipEntry2EventArgs(ZipEntry2 entry)
        {
            // The entry is stored as given, with no null check, and Entry only returns it, so
            // handlers must allow for a null entry.
            _entry = entry;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Propiedada que devuelve el nodo que se está tratando.
        /// </summary>
        public ZipEntry2 Entry
        {
            get { return _entry; }
        }

        #endregion

    }
}
