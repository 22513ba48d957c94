using gardenix.rgpd.Negocio.Interficies;
using gardenix.rgpd.Negocio.Mantes;

namespace gardenix.rgpd.Negocio.Clases
{
    /// <summary>
    /// Holds the one snapshot used for undo; only the last stored memento is kept, so a new set
    /// replaces the earlier one.
    /// </summary>
    internal class ManteExtEntidadesMemory
    {
        /// <summary>
        /// Variable con la que poder llevar el control de versiones para el undo comandos.
        /// </summary>
        private ManteExtEntidadesMemento _oMemento;

        public ManteExtEntidadesMemento _Memento
        {
            get
            {
                return _oMemento;
            }
            set
            {
                _oMemento = value;
            }
        }
    }
}
