/*
 * Models a set of ArrendamientoLocalNegocioCom records under one Cabecera for COM clients. Each
 * record links a Declarado person document, a DatosInmuebleCom property description and an
 * Importes object. Records arrive either as a whole array through ArrendamientosLocalesNegocios or
 * one by one through AddArrendamientoLocalNegocio. The getter returns the array when one is
 * assigned, otherwise a fresh copy of the added records, otherwise null. Dispose on the container
 * disposes every record it holds, and each record only drops its three references.
 */
using System;
using System.Collections.Generic;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("93F2B6D9-E579-41DF-9935-C0707BEE4A23")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.OtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class OtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom : Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom
    {
        /// <summary>
        /// Records added one at a time; created lazily on the first add.
        /// </summary>
        private List<Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom> _arrendamientoLocalNegocioList;

        public Interfaces140.Entities.ComModel.Common.ICabeceraCom Cabecera { get; set; }

        public Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom[] ArrendamientosLocalesNegocios
        {
            get
            {
                // An assigned array, even an empty one, hides any records added through
                // AddArrendamientoLocalNegocio.
                if (this._arrendamientoLocalNegocioField != null)
                {
                    return this._arrendamientoLocalNegocioField;
                }

                // For example, three adds and no setter return a new three-element array on each
                // read.
                if (this._arrendamientoLocalNegocioList != null && this._arrendamientoLocalNegocioList.Count > 0)
                {
                    return this._arrendamientoLocalNegocioList.ToArray();
                }

                // Reached only when neither source has content, which gives null.
                return this._arrendamientoLocalNegocioField;
            }
            set
            {
                // Setting null lets the added records show through the getter again.
                this._arrendamientoLocalNegocioField = value;
            }
        }

        private Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom[] _arrendamientoLocalNegocioField;

        /// <summary>
        /// Null and duplicate records are appended as given, in call order.
        /// </summary>
        public void AddArrendamientoLocalNegocio(Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom ArrendamientoLocalNegocioCom)
        {
            try
            {
                if (this._arrendamientoLocalNegocioList == null)
                {
                    this._arrendamientoLocalNegocioList = new List<Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom>();
                }

                this._arrendamientoLocalNegocioList?.Add(ArrendamientoLocalNegocioCom);
            }
            catch (Exception ex)
            {
                // Only the inner message is carried into the new exception; its type and stack
                // trace are dropped.
                throw new Exception($"Error al añadir un VariacionExistencias a la lista. {ex.Message}");
            }
        }

        public void Dispose()
        {
            try
            {
                // Each listed record is disposed before the list is emptied and released.
                if (this._arrendamientoLocalNegocioList != null)
                {
                    foreach (Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom ArrendamientoLocalNegocioClass in this._arrendamientoLocalNegocioList)
                    {
                        ArrendamientoLocalNegocioClass.Dispose();
                    }

                    this._arrendamientoLocalNegocioList.Clear();
                    this._arrendamientoLocalNegocioList = null;
                }

                // Records of an assigned array are disposed as well. A null element throws inside
                // this loop, and the catch below then ends the method with Cabecera still set.
                if (this._arrendamientoLocalNegocioField != null)
                {
                    foreach (Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom ArrendamientoLocalNegocioClass in this._arrendamientoLocalNegocioField)
                    {
                        ArrendamientoLocalNegocioClass.Dispose();
                    }

                    this._arrendamientoLocalNegocioField = null;
                }

                // Cabecera is only dereferenced, not disposed.
                if (this.Cabecera != null)
                {
                    this.Cabecera = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// One ArrendamientoLocalNegocioCom record. Its Dispose has no try/catch and only nulls
    /// Declarado, DatosInmueble and Importes without disposing them.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("F619DFD6-5687-4CB1-9F8E-64AA4F78D9E0")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.ArrendamientoLocalNegocioCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ArrendamientoLocalNegocioCom : Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom
    {
        public Interfaces140.Entities.ComModel.Common.IDocumentoPersonaCom Declarado { get; set; }

        public Interfaces140.Entities.ComModel.Invoice.IDatosInmuebleCom DatosInmueble { get; set; }

        public Interfaces140.Entities.ComModel.Common.IImportesTrimestresCom Importes { get; set; }

        public void Dispose()
        {
            if (this.Declarado != null)
            {
                this.Declarado = null;
            }

            if (this.DatosInmueble != null)
            {
                this.DatosInmueble = null;
            }

            if (this.Importes != null)
            {
                this.Importes = null;
            }
        }
    }

    /// <summary>
    /// Holds a SituacionInmueble value, one text value reachable through three property names, and
    /// a separately kept ItemElementName value.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("04A2C101-8E33-489B-AA6D-E6E349CCE82D")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.DatosInmuebleCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDatosInmuebleCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DatosInmuebleCom : Interfaces140.Entities.ComModel.Invoice.IDatosInmuebleCom
    {
        /// <summary>
        /// The single storage behind Item, DireccionInmueble and ReferenciaCatastral, so all three
        /// return whichever value was set last.
        /// </summary>
        private string _itemField;
        
        public Interfaces.Entities.SituacionInmuebleEnum SituacionInmueble { get; set; }

        public string Item
        {
            get
            {
                return this._itemField;
            }
            set
            {
                this._itemField = value;
            }
        }

        /// <summary>
        /// For example, setting DireccionInmueble to "A" and then ReferenciaCatastral to "B" makes
        /// DireccionInmueble and Item both return "B".
        /// </summary>
        public string DireccionInmueble
        {
            get
            {
                return this._itemField;
            }
            set
            {
                this._itemField = value;
            }
        }

        public string ReferenciaCatastral
        {
            get
            {
                return this._itemField;
            }
            set
            {
                this._itemField = value;
            }
        }

        /// <summary>
        /// Not changed by any of the three text setters; callers set it on their own.
        /// </summary>
        public Interfaces.Entities.ItemChoiceType ItemElementName { get; set; }

        /// <summary>
        /// Clears only the shared text; SituacionInmueble and ItemElementName keep their values.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this._itemField != null)
                {
                    this._itemField = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
