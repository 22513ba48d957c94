/*
 * Groups items into collections for COM clients, with one wrapper class for each collection kind
 * (Agrupaciones Alta and Baja; Bienes Alta, Baja, Mejora and Regularizacion) and two small item
 * classes for the Agrupaciones wrappers. Every wrapper holds a Cabecera reference and two item
 * stores: a list that its Add method fills one item at a time, and an array that its property
 * setter fills in one go. The property getter decides which store is read, and the array wins
 * whenever it is non-null. Dispose walks both stores, disposes each item and then drops every
 * reference, so it belongs at the end of an instance's use.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation {
    using System.Runtime.InteropServices;
    using System;
    using CallaBex.Batuz.Interfaces;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
    using System.Collections.Generic;

    /// <summary>
    /// Registers the class for COM under a fixed GUID and ProgID. ClassInterfaceType.None means COM
    /// clients reach its members only through IAgrupaciones_Alta_AnulCom. Every class in this file
    /// carries the same set of attributes.
    /// </summary>
    [GuidAttribute("76BBDC27-8F14-404C-860C-2838B7790438")]
    [ProgIdAttribute("CallaBex_Batuz_140_Annulation.Agrupaciones_Alta_AnulCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IAgrupaciones_Alta_AnulCom))]

    public class Agrupaciones_Alta_AnulCom : IAgrupaciones_Alta_AnulCom
    {
        /// <summary>
        /// Holds the items appended one at a time by AddAgrupacionesAlta. It is created on the
        /// first add, so it stays null until then, and the getter and Dispose both treat null as
        /// empty.
        /// </summary>
        List<IAnulacionAgrupacionAltaCom> _agrupacionesAltaList;
        /// <summary>
        /// Holds the array assigned as a whole through the AgrupacionesAlta setter. While it is
        /// non-null, every item added to the list is hidden from readers.
        /// </summary>
        IAnulacionAgrupacionAltaCom[] _agrupacionesAltaField;
        /// <summary>
        /// A plain header reference. Dispose only sets it to null and never disposes the object.
        /// </summary>
        public ICabeceraCom Cabecera { get; set; }

        /// <summary>
        /// The getter resolves the two stores in order: the assigned array first, then a copy of
        /// the list, then null. Example: two AddAgrupacionesAlta calls with no setter give a new
        /// 2-element array on every read. If a 1-element array is assigned afterwards, reads return
        /// that array and the two listed items stay in the list unseen.
        /// </summary>
        public IAnulacionAgrupacionAltaCom[] AgrupacionesAlta
        {
            get
            {
                // Any non-null array wins, including a zero-length one, so assigning an empty
                // array hides all added items.
                if (_agrupacionesAltaField != null)
                {
                    return this._agrupacionesAltaField;
                }
                else
                {
                    // ToArray builds a new array on every read, so writing into the returned array
                    // changes neither the list nor later reads. When the list is null or empty,
                    // the array field is returned, and it is known to be null at this point.
                    if (_agrupacionesAltaList != null && _agrupacionesAltaList.Count > 0)
                        return _agrupacionesAltaList.ToArray();
                    else
                        return this._agrupacionesAltaField;
                }
            }
            set
            {
                // Assigning null brings back the list-backed view. The setter never touches the
                // list itself.
                this._agrupacionesAltaField = value;
            }
        }

        /// <summary>
        /// Appends to the list store only. A null argument is accepted and stored, because List.Add
        /// allows null.
        /// </summary>
        public void AddAgrupacionesAlta(IAnulacionAgrupacionAltaCom AgrupacionesAltaCom)
        {
            try
            {
                // After this check the list always exists, so the check that follows is always
                // true.
                if (_agrupacionesAltaList == null)
                    _agrupacionesAltaList = new List<IAnulacionAgrupacionAltaCom>();
                
                if (_agrupacionesAltaList != null)
                    _agrupacionesAltaList.Add(AgrupacionesAltaCom);
            }
            catch (System.Exception ex1)
            {
                // Rethrows as a plain Exception that carries only the prefixed message text. The
                // original exception is not attached as an inner exception, so callers lose its
                // type and stack trace.
                throw new System.Exception("Error al añadir un Cobros a la lista. " + ex1.Message);
            }
        }

        /// <summary>
        /// Tears the wrapper down in three steps: the list items are disposed and the list is
        /// cleared and dropped, then the array items are disposed and the array dropped, then the
        /// header reference is dropped. An item held in both stores is disposed twice. Any
        /// exception, such as one from a null item, is swallowed by the empty catch and ends the
        /// remaining steps, so the later stores stay referenced.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_agrupacionesAltaList != null)
                {
                    foreach (IAnulacionAgrupacionAltaCom AgrupacionesAlta in _agrupacionesAltaList)
                    {
                        AgrupacionesAlta.Dispose();
                    }
                    _agrupacionesAltaList.Clear();
                    _agrupacionesAltaList = null;
                }
                // The array pass runs even after the list pass, because both stores can be filled
                // at the same time.
                if (_agrupacionesAltaField != null)
                {
                    foreach (IAnulacionAgrupacionAltaCom AgrupacionesAlta in _agrupacionesAltaField)
                    {
                        AgrupacionesAlta.Dispose();
                    }
                    _agrupacionesAltaField = null;
                }
                // Only the reference is cleared; the header object itself is not disposed here.
                if (Cabecera != null)
                {
                    Cabecera = null;
                }
            }
            catch (System.Exception)
            {
            }
        }
    }

    /// <summary>
    /// Item class held in the Agrupaciones_Alta_AnulCom stores, registered for COM the same way.
    /// </summary>
    [GuidAttribute("D21CE2FB-3B16-46FA-B7C6-3FEE00E6F1D9")]
    [ProgIdAttribute("CallaBex_Batuz_140_Annulation.AnulacionAgrupacionAltaCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IAnulacionAgrupacionAltaCom))]

    public class AnulacionAgrupacionAltaCom : IAnulacionAgrupacionAltaCom
    {
        public IIDAgrupacionCom IDAgrupacionAlta { get; set; }

        /// <summary>
        /// Releases only the IDAgrupacionAlta reference and does not dispose the object it points
        /// to. A second call does nothing more, because a null property is skipped.
        /// </summary>
        public void Dispose()
        {
            if (IDAgrupacionAlta != null)
            {
                IDAgrupacionAlta = null;
            }

        }
    }

    /// <summary>
    /// Mirrors Agrupaciones_Alta_AnulCom field for field over IAnulacionAgrupacionBajaCom items.
    /// The store precedence, the lazily created list and the Dispose order described there all hold
    /// here unchanged.
    /// </summary>
    [GuidAttribute("6D201CDE-D000-4FCE-B7D3-909641BA461A")]
    [ProgIdAttribute("CallaBex_Batuz_140_Annulation.Agrupaciones_Baja_AnulCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IAgrupaciones_Baja_AnulCom))]

    public class Agrupaciones_Baja_AnulCom : IAgrupaciones_Baja_AnulCom {
        
        List<IAnulacionAgrupacionBajaCom> _agrupacionesBajaList;
        IAnulacionAgrupacionBajaCom[] _agrupacionesBajaField;

        public ICabeceraCom Cabecera { get; set; }

        /// <summary>
        /// A non-null array wins; otherwise a fresh copy of a non-empty list is returned, and
        /// otherwise null.
        /// </summary>
        public IAnulacionAgrupacionBajaCom[] AgrupacionesBaja
        {
            get
            {
                if (_agrupacionesBajaField != null)
                {
                    return this._agrupacionesBajaField;
                }
                else
                {
                    if (_agrupacionesBajaList != null && _agrupacionesBajaList.Count > 0)
                        return _agrupacionesBajaList.ToArray();
                    else
                        return this._agrupacionesBajaField;
                }
            }
            set
            {
                this._agrupacionesBajaField = value;
            }
        }

        /// <summary>
        /// Creates the list on first use and appends the item, null included. A failure comes back
        /// as an Exception that holds only the prefixed message.
        /// </summary>
        public void AddAgrupacionesBaja(IAnulacionAgrupacionBajaCom AgrupacionesBajaCom)
        {
            try
            {
                if (_agrupacionesBajaList == null)
                    _agrupacionesBajaList = new List<IAnulacionAgrupacionBajaCom>();

                if (_agrupacionesBajaList != null)
                    _agrupacionesBajaList.Add(AgrupacionesBajaCom);
            }
            catch (System.Exception ex1)
            {
                throw new System.Exception("Error al añadir un Cobros a la lista. " + ex1.Message);
            }
        }

        /// <summary>
        /// Disposes the list items, then the array items, then drops the header reference. An
        /// exception from any item silently stops the rest of these steps.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_agrupacionesBajaList != null)
                {
                    foreach (IAnulacionAgrupacionBajaCom AgrupacionesBaja in _agrupacionesBajaList)
                    {
                        AgrupacionesBaja.Dispose();
                    }
                    _agrupacionesBajaList.Clear();
                    _agrupacionesBajaList = null;
                }
                if (_agrupacionesBajaField != null)
                {
                    foreach (IAnulacionAgrupacionBajaCom AgrupacionesBaja in _agrupacionesBajaField)
                    {
                        AgrupacionesBaja.Dispose();
                    }
                    _agrupacionesBajaField = null;
                }
                if (Cabecera != null)
                {
                    Cabecera = null;
                }
            }
            catch (System.Exception)
            {
            }
        }
    }

    /// <summary>
    /// Item class for Agrupaciones_Baja_AnulCom. Its Dispose only clears IDAgrupacionBaja and
    /// leaves the referenced object as it is.
    /// </summary>
    [GuidAttribute("A489D985-2568-42A4-A805-DC61C98CB2FD")]
    [ProgIdAttribute("CallaBex_Batuz_140_Annulation.AnulacionAgrupacionBajaCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IAnulacionAgrupacionBajaCom))]

    public class AnulacionAgrupacionBajaCom : IAnulacionAgrupacionBajaCom {
        public IIDAgrupacionCom IDAgrupacionBaja { get; set; }

        public void Dispose()
        {
            if (IDAgrupacionBaja != null)
            {
                IDAgrupacionBaja = null;
            }

        }
    }

    /// <summary>
    /// Uses the same two-store design, but its items are IAnulacionBienCom. That type is shared
    /// with Bienes_Baja_AnulCom, Bienes_Mejora_AnulCom and Bienes_Regularizacion_AnulCom, so one
    /// item instance can be added to several of these wrappers, and disposing any one of those
    /// wrappers disposes the shared item.
    /// </summary>
    [GuidAttribute("12AD270F-83F2-46B3-9AEB-C225797010E1")]
    [ProgIdAttribute("CallaBex_Batuz_140_Annulation.Bienes_Alta_AnulCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IBienes_Alta_AnulCom))]
	public class Bienes_Alta_AnulCom : IBienes_Alta_AnulCom {

        List<IAnulacionBienCom> _bienesAltaList;
        IAnulacionBienCom[] _bienesAltaField;
        public ICabeceraCom Cabecera { get; set; }

        /// <summary>
        /// Reads the array first, then a list copy, then returns null. Each read that takes the
        /// list path allocates a new array.
        /// </summary>
        public IAnulacionBienCom[] BienesAlta
        {
            get
            {
                if (_bienesAltaField != null)
                {
                    return this._bienesAltaField;
                }
                else
                {
                    if (_bienesAltaList != null && _bienesAltaList.Count > 0)
                        return _bienesAltaList.ToArray();
                    else
                        return this._bienesAltaField;
                }
            }
            set
            {
                this._bienesAltaField = value;
            }
        }

        public void AddBienesAlta(IAnulacionBienCom BienesAltaCom)
        {
            try
            {
                if (_bienesAltaList == null)
                    _bienesAltaList = new List<IAnulacionBienCom>();

                if (_bienesAltaList != null)
                    _bienesAltaList.Add(BienesAltaCom);
            }
            catch (System.Exception ex1)
            {
                throw new System.Exception("Error al añadir un Cobros a la lista. " + ex1.Message);
            }
        }

        /// <summary>
        /// Follows the same teardown order as the other wrappers. When the items are
        /// AnulacionBienCom, disposing each one only clears its IDBien reference.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_bienesAltaList != null)
                {
                    foreach (IAnulacionBienCom BienesAlta in _bienesAltaList)
                    {
                        BienesAlta.Dispose();
                    }
                    _bienesAltaList.Clear();
                    _bienesAltaList = null;
                }
                if (_bienesAltaField != null)
                {
                    foreach (IAnulacionBienCom BienesAlta in _bienesAltaField)
                    {
                        BienesAlta.Dispose();
                    }
                    _bienesAltaField = null;
                }
                if (Cabecera != null)
                {
                    Cabecera = null;
                }
            }
            catch (System.Exception)
            {
            }
        }
    }

    /// <summary>
    /// Same two-store wrapper over IAnulacionBienCom items, exposed as BienesBaja and filled by
    /// AddBienesBaja.
    /// </summary>
    [GuidAttribute("289DEBA5-9669-4DEB-87EA-C27F3BE0A780")]
    [ProgIdAttribute("CallaBex_Batuz_140_Annulation.Bienes_Baja_AnulCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IBienes_Baja_AnulCom))]

    public class Bienes_Baja_AnulCom : IBienes_Baja_AnulCom {
        
        List<IAnulacionBienCom> _bienesBajaList;
        IAnulacionBienCom[] _bienesBajaField;
        public ICabeceraCom Cabecera { get; set; }

        public IAnulacionBienCom[] BienesBaja
        {
            get
            {
                if (_bienesBajaField != null)
                {
                    return this._bienesBajaField;
                }
                else
                {
                    // A zero-length assigned array still counts as set and hides any added items.
                    if (_bienesBajaList != null && _bienesBajaList.Count > 0)
                        return _bienesBajaList.ToArray();
                    else
                        return this._bienesBajaField;
                }
            }
            set
            {
                this._bienesBajaField = value;
            }
        }

        public void AddBienesBaja(IAnulacionBienCom BienesBajaCom)
        {
            try
            {
                if (_bienesBajaList == null)
                    _bienesBajaList = new List<IAnulacionBienCom>();

                // The item is stored even when it is null. Dispose then fails on that null entry,
                // and the empty catch swallows the failure.
                if (_bienesBajaList != null)
                    _bienesBajaList.Add(BienesBajaCom);
            }
            catch (System.Exception ex1)
            {
                throw new System.Exception("Error al añadir un Cobros a la lista. " + ex1.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                if (_bienesBajaList != null)
                {
                    foreach (IAnulacionBienCom BienesBaja in _bienesBajaList)
                    {
                        BienesBaja.Dispose();
                    }
                    _bienesBajaList.Clear();
                    _bienesBajaList = null;
                }
                if (_bienesBajaField != null)
                {
                    foreach (IAnulacionBienCom BienesBaja in _bienesBajaField)
                    {
                        BienesBaja.Dispose();
                    }
                    _bienesBajaField = null;
                }
                if (Cabecera != null)
                {
                    Cabecera = null;
                }
            }
            catch(System.Exception)
            {
            }
        }
    }

    /// <summary>
    /// Same two-store wrapper over IAnulacionBienCom items, exposed as BienesMejora and filled by
    /// AddBienesMejora.
    /// </summary>
    [GuidAttribute("81B32107-69EF-4C42-9813-46956A65EDA2")]
    [ProgIdAttribute("CallaBex_Batuz_140_Annulation.Bienes_Mejora_AnulCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IBienes_Mejora_AnulCom))]

    public class Bienes_Mejora_AnulCom : IBienes_Mejora_AnulCom {

        List<IAnulacionBienCom> _bienesMejoraList;
        IAnulacionBienCom[] _bienesMejoraField;
        public ICabeceraCom Cabecera { get; set; }

        public IAnulacionBienCom[] BienesMejora
        {
            get
            {
                if (_bienesMejoraField != null)
                {
                    return this._bienesMejoraField;
                }
                else
                {
                    // The list copy is returned only when the list has at least one item;
                    // otherwise the result is null, never an empty array.
                    if (_bienesMejoraList != null && _bienesMejoraList.Count > 0)
                        return _bienesMejoraList.ToArray();
                    else
                        return this._bienesMejoraField;
                }
            }
            set
            {
                this._bienesMejoraField = value;
            }
        }

        public void AddBienesMejora(IAnulacionBienCom BienesMejoraCom)
        {
            try
            {
                if (_bienesMejoraList == null)
                    _bienesMejoraList = new List<IAnulacionBienCom>();

                if (_bienesMejoraList != null)
                    _bienesMejoraList.Add(BienesMejoraCom);
            }
            catch (System.Exception ex1)
            {
                throw new System.Exception("Error al añadir un Cobros a la lista. " + ex1.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                if (_bienesMejoraList != null)
                {
                    foreach (IAnulacionBienCom BienesMejora in _bienesMejoraList)
                    {
                        BienesMejora.Dispose();
                    }
                    _bienesMejoraList.Clear();
                    _bienesMejoraList = null;
                }
                if (_bienesMejoraField != null)
                {
                    foreach (IAnulacionBienCom BienesMejora in _bienesMejoraField)
                    {
                        BienesMejora.Dispose();
                    }
                    _bienesMejoraField = null;
                }
                if (Cabecera != null)
                {
                    Cabecera = null;
                }
            }
            catch (System.Exception)
            {
            }
        }
    }

    /// <summary>
    /// Same two-store wrapper whose members carry the RegularizacionAnual suffix,
    /// BienesRegularizacionAnual and AddBienesRegularizacionAnual, unlike the class name.
    /// </summary>
    [GuidAttribute("26B404F6-25F7-4F02-A91F-F542BA626A33")]
    [ProgIdAttribute("CallaBex_Batuz_140_Annulation.Bienes_Regularizacion_AnulCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IBienes_Regularizacion_AnulCom))]

    public class Bienes_Regularizacion_AnulCom : IBienes_Regularizacion_AnulCom {

        List<IAnulacionBienCom> _bienesRegularizacionAnualList;
        IAnulacionBienCom[] _bienesRegularizacionAnualField;
        public ICabeceraCom Cabecera { get; set; }

        public IAnulacionBienCom[] BienesRegularizacionAnual
        {
            get
            {
                if (_bienesRegularizacionAnualField != null)
                {
                    return this._bienesRegularizacionAnualField;
                }
                else
                {
                    // Array first, then a copy of a non-empty list, then null, as in every wrapper
                    // in this file.
                    if (_bienesRegularizacionAnualList != null && _bienesRegularizacionAnualList.Count > 0)
                        return _bienesRegularizacionAnualList.ToArray();
                    else
                        return this._bienesRegularizacionAnualField;
                }
            }
            set
            {
                this._bienesRegularizacionAnualField = value;
            }
        }

        public void AddBienesRegularizacionAnual(IAnulacionBienCom BienesRegularizacionAnualCom)
        {
            try
            {
                if (_bienesRegularizacionAnualList == null)
                    _bienesRegularizacionAnualList = new List<IAnulacionBienCom>();

                if (_bienesRegularizacionAnualList != null)
                    _bienesRegularizacionAnualList.Add(BienesRegularizacionAnualCom);
            }
            catch (System.Exception ex1)
            {
                throw new System.Exception("Error al añadir un Cobros a la lista. " + ex1.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                if (_bienesRegularizacionAnualList != null)
                {
                    foreach (IAnulacionBienCom BienesRegularizacionAnual in _bienesRegularizacionAnualList)
                    {
                        BienesRegularizacionAnual.Dispose();
                    }
                    _bienesRegularizacionAnualList.Clear();
                    _bienesRegularizacionAnualList = null;
                }
                if (_bienesRegularizacionAnualField != null)
                {
                    foreach (IAnulacionBienCom BienesRegularizacionAnual in _bienesRegularizacionAnualField)
                    {
                        BienesRegularizacionAnual.Dispose();
                    }
                    // Dropping the array reference lets a later read fall through to the list
                    // path, and the list is already null by this step.
                    _bienesRegularizacionAnualField = null;
                }
                if (Cabecera != null)
                {
                    Cabecera = null;
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
