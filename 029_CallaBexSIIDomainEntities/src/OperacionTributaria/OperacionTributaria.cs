namespace CallaBex.SII.Domain.Entities.OperacionTributaria
{
    using CallaBex.SII.Domain.Entities.COM;
    using CallaBex.SII.Interfaces.Entities;

    /// <summary>
    /// Clase que implementa la interface 
    /// </summary>
    public class OperacionTributaria : RegistroSii
    {
        /// <summary>
        /// Contenedor
        /// </summary>
        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _contraparteField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();

        /// <summary>
        /// propiedad de control de instanciación
        /// </summary>
        public bool ContraparteInstantiated { get; set; }

        /// <summary>
        /// Contraparte de la operación
        /// Clave código 80 o clave 07
        /// </summary>
        /// <remarks>
        /// <para>
        /// Provedor o Cliente
        /// </para>
        /// </remarks>
        public IPersonaFisicaJuridica Contraparte
        {
            // Reading Contraparte marks it as instantiated, whether or not the value is used.
            get { ContraparteInstantiated = true; return this._contraparteField.Instance; }
            // Only a null value changes the flag in this setter, setting it to false.
            set
            {
                this._contraparteField.Instance = value;
                // The flag follows the container's content after storing, so null always leaves it
                // false.
                if (this._contraparteField.Instance == null) ContraparteInstantiated = false;
            }
        }

        /// <summary>
        /// propiedad del importe total
        /// </summary>
        /// <remarks>
        /// <para>
        /// Clave código 80
        /// </para>
        /// </remarks>
        public string ImporteTotal { get; set; }

        /// <summary>
        /// Contenedor
        /// </summary>
        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _entidadSucedidaField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();

        /// <summary>
        /// propiedad de control de instanciación
        /// </summary>
        public bool EntidadSucedidaInstantiated { get; set; }

        /// <summary>
        /// Entidad Suceida de la operación.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Clave código 80 o clave 07
        /// </para>
        /// </remarks>
        public IPersonaFisicaJuridica EntidadSucedida
        {
            // Any read of EntidadSucedida sets EntidadSucedidaInstantiated to true. It is
            // independent of the Contraparte flag.
            get { EntidadSucedidaInstantiated = true; return this._entidadSucedidaField.Instance; }
            // A non-null assignment does not raise the flag.
            set
            {
                this._entidadSucedidaField.Instance = value;
                // The flag is cleared when the stored instance is null.
                if (this._entidadSucedidaField.Instance == null) EntidadSucedidaInstantiated = false;
            }
        }
    }
}
