/*
 * COM-visible holder for one IDVentaEnConsigna reference, released in Dispose by nulling it rather
 * than disposing it.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ClassInterface(ClassInterfaceType.None), Guid("F028F324-103C-4E6D-8A3B-45670E49A69D"), ProgId("CallaBex_Batuz_140_Annulation.AnulacionVentaEnConsignaCom"), ComSourceInterfaces(typeof(IAnulacionVentaEnConsignaCom)), ComVisible(true)]
    public class AnulacionVentaEnConsignaCom : IAnulacionVentaEnConsignaCom
    {
        /// <summary>
        /// Nothing here checks this value, so it may be null, and Dispose handles that case by
        /// doing nothing.
        /// </summary>
        public IIDVentaEnConsignaCom IDVentaEnConsigna { get; set; }

        public void Dispose()
        {
            if (this.IDVentaEnConsigna != null)
            {
                this.IDVentaEnConsigna = null;
            }
        }
    }
}
