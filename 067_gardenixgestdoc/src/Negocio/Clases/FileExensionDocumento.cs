/*
 * Holds display data for one file extension: its text, a description and six icons, arranged as
 * large and small pairs for a normal state, an editing state and an editing-by-other-user state.
 * Each property reads and writes its backing field directly, with no checks or conversion.
 */
using System.Drawing;

namespace gardenix.gestdoc.Negocio.Clases
{
    public class FileExensionDocumento
    {
        /// <summary>
        /// Both strings start empty rather than null, so reading them before assignment never
        /// returns null.
        /// </summary>
        private string _cExtension = string.Empty;
        private string _cDescription = string.Empty;
        /// <summary>
        /// All six icons stay null until assigned.
        /// </summary>
        private Icon _loIconLarge;
        private Icon _loIconSmall;
        private Icon _loIconLargeEdition;
        private Icon _loIconSmallEdition;
        private Icon _loIconLargeEditionByOtherUser;
        private Icon _loIconSmallEditionByOtherUser;


        /// <summary>
        /// A null set here is stored and later returned as null.
        /// </summary>
        public string _Extension
        {
            get { return _cExtension; }
            set { _cExtension = value; }
        }
        public string _Description
        {
            get { return _cDescription; }
            set { _cDescription = value; }
        }
        public Icon _IconLarge
        {
            get { return _loIconLarge; }
            set { _loIconLarge = value; }
        }
        public Icon _IconSmall
        {
            get { return _loIconSmall; }
            set { _loIconSmall = value; }
        }
        public Icon _IconLargeEdition
        {
            get { return _loIconLargeEdition; }
            set { _loIconLargeEdition = value; }
        }
        public Icon _IconSmallEdition
        {
            get { return _loIconSmallEdition; }
            set { _loIconSmallEdition = value; }
        }
        public Icon _IconLargeEditionByOtherUser
        {
            get { return _loIconLargeEditionByOtherUser; }
            set { _loIconLargeEditionByOtherUser = value; }
        }
        public Icon _IconSmallEditionByOtherUser
        {
            get { return _loIconSmallEditionByOtherUser; }
            set { _loIconSmallEditionByOtherUser = value; }
        }

    }
}
