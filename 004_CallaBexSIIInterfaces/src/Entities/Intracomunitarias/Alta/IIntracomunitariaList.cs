/*
 * Declares the COM-usable collection that holds IIntracomunitaria records for a submission. COM
 * clients fill it with Add or Create and read it with Count and Get, because no indexer or
 * enumerator is declared. The list and array conversions carry ComVisible(false).
 */
using System.Collections.Generic;

namespace CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    #region  Interface
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IIntracomunitariaList
    {
        #region methods

        /// <summary>
        /// This is not IDisposable's Dispose, since the interface does not extend IDisposable; a
        /// using statement on this interface type will not compile.
        /// </summary>
        void Dispose();

        void Add(IIntracomunitaria item);

        void Clear();

        bool Contains(IIntracomunitaria item);

        void CopyTo(IIntracomunitaria[] array, int arrayIndex);

        int Count
        {
            get;
        }

        bool Remove(IIntracomunitaria item);

        IIntracomunitaria Create();

        IIntracomunitaria Get(int index);

        /// <summary>
        /// Generic IList members cannot be marshalled to COM, so this member and the three below it
        /// are visible only to .NET callers.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        System.Collections.Generic.IList<IIntracomunitaria> ToList();

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        IIntracomunitaria[] ToArray();

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        void ToObject(System.Collections.Generic.IList<IIntracomunitaria> list);

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool ReplaceItem(int index, IIntracomunitaria item);
        #endregion methods
    }
    #endregion
}
