/*
 * Defines a response entry for a query on issued collections, which holds one DatosCobro in an
 * ObjectContainer paired with an instantiation flag, and a matching list type. The list adds
 * nothing of its own: it exposes the ListBase conversions through its interface.
 */
namespace CallaBex.SII.Domain.Entities.PagosCobros.Consulta.Respuesta.CobrosEmitidas
{
    using System.Collections.Generic;

    using CallaBex.SII.Domain.Entities.COM;
    using CallaBex.SII.Interfaces.Entities.PagosCobros;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta.Respuesta;

    /// <summary>
    /// Clase que implementa la respuesta
    /// </summary>
    public class RespuestaConsultaCobrosEmitida : RespuestaConsultaPagoCobro, IRespuestaConsultaCobrosEmitida
    {
        /// <summary>
        /// Contenedor
        /// </summary>
        private readonly ObjectContainer<IDatosPagoCobro, DatosPagoCobro> _datosCobrosField = new ObjectContainer<IDatosPagoCobro, DatosPagoCobro>();

        /// <summary>
        /// propiedad de control para instanciación
        /// </summary>
        public bool DatosCobroInstantiated { get; set; }

        /// <summary>
        /// Cobro
        /// </summary>
        public IDatosPagoCobro DatosCobro
        {
            // The flag turns true on every read, whatever Instance returns, so merely reading
            // DatosCobro marks it as instantiated.
            get { DatosCobroInstantiated = true; return this._datosCobrosField.Instance; }
            set
            {
                // Assigning a non-null value leaves the flag as it was; only a read sets it to
                // true.
                this._datosCobrosField.Instance = value;
                // The check reads Instance back from the container after the assignment, so the
                // flag is cleared only when the container returns null.
                if (this._datosCobrosField.Instance == null) DatosCobroInstantiated = false;
            }
        }


    }

    /// <summary>
    /// Clase lista que implementa los cobros
    /// </summary>
    public class RespuestaConsultaCobrosEmitidaList : ListBase<IRespuestaConsultaCobrosEmitida, RespuestaConsultaCobrosEmitida>, IRespuestaConsultaCobrosEmitidaList
    {
        /// <summary>
        /// constructor
        /// </summary>
        public RespuestaConsultaCobrosEmitidaList()
        {

        }

        /// <summary>
        /// constructor con parámetros
        /// </summary>
        /// <param name="list"></param>
        public RespuestaConsultaCobrosEmitidaList(List<IRespuestaConsultaCobrosEmitida> list)
            : base(list)
        {

        }


        /// <summary>
        /// These explicit implementations are reachable only through an
        /// IRespuestaConsultaCobrosEmitidaList reference, and each one forwards to the matching
        /// ListBase member.
        /// </summary>
        IList<IRespuestaConsultaCobrosEmitida> IRespuestaConsultaCobrosEmitidaList.ToList()
        {
            return base.ToList();
        }

        IRespuestaConsultaCobrosEmitida[] IRespuestaConsultaCobrosEmitidaList.ToArray()
        {
            return base.ToArray();
        }

        /// <summary>
        /// Passes the given list to ListBase.ToObject.
        /// </summary>
        void IRespuestaConsultaCobrosEmitidaList.ToObject(IList<IRespuestaConsultaCobrosEmitida> list)
        {
            base.ToObject(list);
        }
    }
}
