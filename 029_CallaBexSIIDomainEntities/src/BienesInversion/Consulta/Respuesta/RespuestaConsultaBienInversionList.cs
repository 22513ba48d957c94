namespace CallaBex.SII.Domain.Entities.BienesInversion.Consulta.Respuesta
{
    using System.Collections.Generic;
    using CallaBex.SII.Domain.Entities.COM;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta;

    /// <summary>
    /// Typed list of query reply records, exposed through its own interface on top of the shared
    /// list base.
    /// </summary>
    public class RespuestaConsultaBienInversionList : ListBase<IRespuestaConsultaBienInversion, RespuestaConsultaBienInversion>, IRespuestaConsultaBienInversionList
    {
        /// <summary>
        /// Constructor
        /// Initializes a new instance of the RespuestaConsultaBienInversionList class.
        /// </summary>
        public RespuestaConsultaBienInversionList() { }

        /// <summary>
        /// Constructor
        /// Initializes a new instance of the RespuestaConsultaBienInversionList class.
        /// </summary>
        /// <param name="list">list value</param>
        public RespuestaConsultaBienInversionList(List<IRespuestaConsultaBienInversion> list) : base(list) { }

        /// <summary>
        /// Interface generic ToList() code an convert i function whit out generate stackoverflow exception
        /// This function convert all en type List of IRespuestaConsultaBienInversion
        /// Implement IRespuestaConsultaBienInversionList.ToList
        /// </summary>
        /// <returns>List generic whit all element</returns>
        IList<IRespuestaConsultaBienInversion> IRespuestaConsultaBienInversionList.ToList()
        {
            // This explicit implementation forwards to the base method; calling the interface
            // method here instead would call this same method again and recurse without end.
            return base.ToList();
        }

        /// <summary>
        /// Interface generic ToList() code an convert i function whit out generate stackoverflow exception
        /// This function convert all en type IRespuestaConsultaBienInversion[]
        /// Implement IRespuestaConsultaBienInversionList.ToArray
        /// </summary>
        /// <returns>IRespuestaConsultaBienInversion[] whit all element</returns>
        IRespuestaConsultaBienInversion[] IRespuestaConsultaBienInversionList.ToArray()
        {
            // This forwards to the base class for the same reason, returning the records as an
            // array of the interface type.
            return base.ToArray();
        }

        /// <summary>
        /// Interface generic ToObject() code an convert i function whit out generate stackoverflow exception
        /// This function convert all From List of IRespuestaConsultaBienInversion x into generic type RespuestaConsultaBienInversionList
        /// IRespuestaConsultaBienInversionList.ToObject(IList of IRespuestaConsultaBienInversion list)
        /// </summary>
        /// <param name="list">list element of IRespuestaConsultaBienInversion</param>
        void IRespuestaConsultaBienInversionList.ToObject(IList<IRespuestaConsultaBienInversion> list)
        {
            // This loads the given interface-typed records through the base class; the explicit
            // interface call is avoided because it would recurse.
            base.ToObject(list);
        }
    }
}
