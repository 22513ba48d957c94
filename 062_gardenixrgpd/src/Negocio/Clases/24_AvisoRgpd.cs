/*
 * Defines the notice kinds and an abstract notice base whose kind is fixed when it is built.
 */
namespace gardenix.rgpd.Negocio.Clases
{
    public enum eTipoAvisoRgpd
    {
        Indeterminado,
        LimiteConsentimiento,
        Bloqueo
    }

    public abstract class AvisoRgpd
    {
        public eTipoAvisoRgpd _TipoAviso
        {
            get { return _eTipoAviso; }
            private set { _eTipoAviso = value; }
        }
        private eTipoAvisoRgpd _eTipoAviso;

        /// <summary>
        /// Being private, this constructor forces every subclass to pass a kind to the public one.
        /// </summary>
        private AvisoRgpd()
        {
        }

        public AvisoRgpd(eTipoAvisoRgpd teTipoAviso)
        {
            _eTipoAviso = teTipoAviso;
        }
    }
}
