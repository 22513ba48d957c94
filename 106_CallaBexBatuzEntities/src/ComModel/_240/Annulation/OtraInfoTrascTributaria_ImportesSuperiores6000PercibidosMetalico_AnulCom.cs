/*
 * Gathers annulation entries for cash amounts under one header for COM clients. Entries reach it
 * in two ways: a client assigns a whole array, or it calls the add method once per entry, which
 * fills a private list. The array property merges these two sources by precedence rather than
 * combining them. Dispose releases the header and both stores.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    [Guid("20BF570E-D439-46C4-89FC-13E3D53CB78F")]
    [ComSourceInterfaces(typeof(IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_240_Annulation.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom")]
    public class OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom : IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom
    {
        /// <summary>
        /// Filled only by AddImportesPercibidos; it is never exposed directly, because the getter
        /// hands out a copy.
        /// </summary>
        private List<IAnulacionImportePercibidoMetalicoPJCom> _ImportesPercibidosList;

        /// <summary>
        /// Header object; Dispose calls its Dispose before dropping it.
        /// </summary>
        public ICabeceraCom Cabecera { get; set; }

        /// <summary>
        /// An assigned array takes precedence over anything added to the list.
        /// </summary>
        private IAnulacionImportePercibidoMetalicoPJCom[] _ImportesPercibidosField;
        public IAnulacionImportePercibidoMetalicoPJCom[] ImportesPercibidosMetalico
        {

            get
            {
                // Example: add two entries, then assign a one-element array; the getter returns
                // that one element and the two added entries stay hidden.
                if (_ImportesPercibidosField != null)
                {
                    return _ImportesPercibidosField;
                }

                // ToArray builds a fresh array on each read, so edits to the returned array do not
                // reach the list.
                if (_ImportesPercibidosList != null && _ImportesPercibidosList.Count > 0)
                {
                    return _ImportesPercibidosList.ToArray();
                }

                // Reached when nothing was assigned and nothing was added, so the result is null,
                // not an empty array.
                return _ImportesPercibidosField;
            }

            // Assigning null makes the getter fall back to the added list again.
            set
            {
                _ImportesPercibidosField = value;
            }
        }

        /// <summary>
        /// A null argument is accepted and stored, so it later appears as a null element in the
        /// array.
        /// </summary>
        public void AddImportesPercibidos(IAnulacionImportePercibidoMetalicoPJCom ImportesPercibidosMetalicoCom)
        {
            try
            {
                if (_ImportesPercibidosList == null)
                {
                    _ImportesPercibidosList = new List<IAnulacionImportePercibidoMetalicoPJCom>();
                }
                if (_ImportesPercibidosList != null) _ImportesPercibidosList.Add(ImportesPercibidosMetalicoCom);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception, carrying only the original message
                // text after the prefix.
                throw new Exception("Error al añadir un Emitida a la lista. " + ex.Message);
            }

        }

        public void Dispose()
        {
            if (Cabecera != null)
            {
                // The header is disposed first; the entries themselves are only released, not
                // disposed.
                Cabecera.Dispose();
                Cabecera = null;
            }
            if (_ImportesPercibidosList != null)
            {
                _ImportesPercibidosList.Clear();
                _ImportesPercibidosList = null;
            }
            // The assigned array is dropped without touching its elements.
            if (_ImportesPercibidosField != null)
            {
                _ImportesPercibidosField = null;
            }
        }
    }
}
