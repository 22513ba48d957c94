/*
 * Pairs a NIF with a name, both as plain strings, and exposes them to COM clients through
 * INIFPersonaCom.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._140.Common
{
    [ComVisible(true)]
    [Guid("FC9ADF05-063E-404F-B553-8160DCF1E577")]
    [ProgId("CallaBex_Batuz_140_Common.NIFPersonaCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.INIFPersonaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class NIFPersonaCom : INIFPersonaCom
    {
        #region Properties
        public string NIF { get; set; }

        public string ApellidosNombreRazonSocial { get; set; }
        #endregion
        #region Methods
        /// <summary>
        /// Has an empty body, because this class holds only strings and has no references to clear.
        /// </summary>
        public void Dispose()
        {}
        #endregion
    }
}
