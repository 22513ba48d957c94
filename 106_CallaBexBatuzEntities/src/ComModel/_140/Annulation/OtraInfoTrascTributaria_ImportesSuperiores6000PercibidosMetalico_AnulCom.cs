/*
 * Collects COM-visible items together with a header reference, letting a COM client either assign
 * a whole array or add items one at a time. The property getter merges these two paths: an
 * assigned array always takes precedence, otherwise a copy of the added items is returned. Dispose
 * walks both stores, calling Dispose on every item, then drops the header reference.
 */
using System;
using System.Collections.Generic;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    [Guid("587AD1AF-062C-49C4-9451-5F143FBB0297")]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_140_Annulation.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom")]
    [ComSourceInterfaces(typeof(IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom : IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom
    {
        public ICabeceraCom Cabecera { get; set; }

        private List<IAnulacionImportePercibidoMetalicoPFCom> _AddimportesPercibidosMetalicoList;
        /// <summary>
        /// Set only through the property setter; while non-null it hides every item added through
        /// the Add method.
        /// </summary>
        private IAnulacionImportePercibidoMetalicoPFCom[] _AddimportesPercibidosMetalicoField;

        public IAnulacionImportePercibidoMetalicoPFCom[] ImportesPercibidosMetalico
        {
            get
            {
                if (_AddimportesPercibidosMetalicoField != null)
                {
                    return _AddimportesPercibidosMetalicoField;
                }
                else if (_AddimportesPercibidosMetalicoList != null && _AddimportesPercibidosMetalicoList.Count > 0)
                {
                    // Returns a fresh copy, so changes to the returned array do not reach the
                    // list; for example, two adds followed by a get yield a two-element array.
                    return _AddimportesPercibidosMetalicoList.ToArray();
                }
                // Reached when nothing was assigned and the list is null or empty, so the result
                // is null, not an empty array.
                return _AddimportesPercibidosMetalicoField;
            }
            set { _AddimportesPercibidosMetalicoField = value; }
        }

        public void AddImportesPercibidosMetalico(IAnulacionImportePercibidoMetalicoPFCom ImportesPercibidosMetalicoCom)
        {
            try
            {
                if (_AddimportesPercibidosMetalicoList == null)
                {
                    _AddimportesPercibidosMetalicoList = new List<IAnulacionImportePercibidoMetalicoPFCom>();
                }
                if (_AddimportesPercibidosMetalicoList != null)
                    _AddimportesPercibidosMetalicoList.Add(ImportesPercibidosMetalicoCom);
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception with the inner message appended, so callers lose
                // the original exception type.
                throw new Exception("Error al añadir un Cobros a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Metodo para liberar los recursos
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this._AddimportesPercibidosMetalicoList != null)
                {
                    foreach (IAnulacionImportePercibidoMetalicoPFCom item in this._AddimportesPercibidosMetalicoList)
                    {
                        // A null item added earlier makes this call throw; the empty catch below
                        // then skips every remaining cleanup step.
                        item.Dispose();
                    }
                    this._AddimportesPercibidosMetalicoList.Clear();
                    this._AddimportesPercibidosMetalicoList = null;
                }

                // An object that was both added and present in the assigned array gets Dispose
                // called twice, once per store.
                if (this._AddimportesPercibidosMetalicoField != null)
                {
                    foreach (IAnulacionImportePercibidoMetalicoPFCom item in this._AddimportesPercibidosMetalicoField)
                    {
                        item.Dispose();
                    }
                    this._AddimportesPercibidosMetalicoField = null;
                }
                // The header is only released here, not disposed.
                if (this.Cabecera != null)
                    this.Cabecera = null;
            }
            catch (Exception)
            {
            }
        }
    }
}
