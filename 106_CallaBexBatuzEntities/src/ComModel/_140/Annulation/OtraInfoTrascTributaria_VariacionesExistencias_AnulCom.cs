/*
 * Keeps COM-visible items plus a header reference, filled either by assigning an array or by
 * repeated Add calls. The getter returns the assigned array when there is one and otherwise a new
 * array copied from the added items. Dispose calls Dispose on the items of both stores, clears and
 * drops the list, then releases the header.
 */
using System;
using System.Collections.Generic;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    [Guid("EE8FA017-053C-4CAE-91DC-CC187A3D34BE")]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_140_Annulation.OtraInfoTrascTributaria_VariacionesExistencias_AnulCom")]
    [ComSourceInterfaces(typeof(IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class OtraInfoTrascTributaria_VariacionesExistencias_AnulCom : IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom
    {
        public ICabeceraCom Cabecera { get; set; }

        /// <summary>
        /// Only the Add method writes here; it starts as null and is allocated on the first add.
        /// </summary>
        private List<IAnulacionVariacionExistenciasCom> _variacionesExistenciasList;
        /// <summary>
        /// Written only by the property setter and returned unchanged by the getter whenever it is
        /// non-null.
        /// </summary>
        private IAnulacionVariacionExistenciasCom[] _variacionesExistenciasField;

        public IAnulacionVariacionExistenciasCom[] VariacionesExistencias
        {
            get
            {
                if (_variacionesExistenciasField != null)
                {
                    return _variacionesExistenciasField;
                }
                else if (_variacionesExistenciasList != null && _variacionesExistenciasList.Count > 0)
                {
                    // A new array is built on every read; for example, one add gives a one-element
                    // copy that later adds do not change.
                    return _variacionesExistenciasList.ToArray();
                }
                // No assigned array and an empty or missing list give null here.
                return _variacionesExistenciasField;
            }
            set { _variacionesExistenciasField = value; }
        }

        public void AddVariacionesExistencias(IAnulacionVariacionExistenciasCom VariacionesExistenciasCom)
        {
            try
            {
                if (_variacionesExistenciasList == null)
                {
                    _variacionesExistenciasList = new List<IAnulacionVariacionExistenciasCom>();
                }
                if (_variacionesExistenciasList != null)
                    _variacionesExistenciasList.Add(VariacionesExistenciasCom);
            }
            catch (Exception ex)
            {
                // The new plain Exception keeps only the inner message, not its type or stack
                // trace.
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
                if (this._variacionesExistenciasList != null)
                {
                    foreach (IAnulacionVariacionExistenciasCom item in this._variacionesExistenciasList)
                    {
                        // A null entry throws here; the catch below swallows it and the remaining
                        // cleanup is skipped.
                        item.Dispose();
                    }
                    this._variacionesExistenciasList.Clear();
                    this._variacionesExistenciasList = null;
                }
                // Runs after the list pass, so an object held in both stores is disposed twice.
                if (this._variacionesExistenciasField != null)
                {
                    foreach (IAnulacionVariacionExistenciasCom item in this._variacionesExistenciasField)
                    {
                        item.Dispose();
                    }
                    this._variacionesExistenciasField = null;
                }
                // The header reference is dropped without calling Dispose on it.
                if (this.Cabecera != null)
                    this.Cabecera = null;
            }
            catch (Exception)
            {
            }
        }
    }
}
