namespace CallaBex.SII.Domain.Entities.OperacionTributaria
{
    using System.Xml.Serialization;

    using CallaBex.SII.Domain.Entities.COM;
    using CallaBex.SII.Interfaces.Entities;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
    using CallaBex.SII.Interfaces.Enum;

    /// <summary>
    /// Clase que implementa la interface
    /// </summary>
    public class DatosOperacion : IDatosOperacion
    {


        /// <summary>
        /// Contenedor de objetos
        /// </summary>
        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _contraparteField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();

        /// <summary>
        ///  Contenedor de objetos
        /// </summary>
        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _entidadSucedidaField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();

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
            // Reading Contraparte sets ContraparteInstantiated to true. To avoid that, check the
            // flag rather than reading the property.
            get { ContraparteInstantiated = true; return this._contraparteField.Instance; }
            // A non-null assignment leaves the flag as it was. Only null lowers it.
            set
            {
                this._contraparteField.Instance = value;
                // The flag is tested against the stored instance after assignment, so null always
                // ends with it false.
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
            // Any read of EntidadSucedida marks it as instantiated. The two counterpart properties
            // keep separate flags.
            get { EntidadSucedidaInstantiated = true; return this._entidadSucedidaField.Instance; }
            // Only a null value changes the flag in this setter.
            set
            {
                this._entidadSucedidaField.Instance = value;
                // The flag is cleared when the container holds null after the assignment.
                if (this._entidadSucedidaField.Instance == null) EntidadSucedidaInstantiated = false;
            }
        }

    }
}
