using System;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.SII.Domain.Entities.COM
{
    public class ListBase<I, T> : Interfaces.Entities.COM.IListCreate<I>, IDisposable
        where T : I, new()
    {
        private bool _disposed;

        protected IList<I> _list;

        public ListBase()
        {
            _list = new List<I>();
        }

        /// <summary>
        /// The caller's list is stored by reference, so later changes from either side show in
        /// both.
        /// </summary>
        public ListBase(List<I> list)
        {
            _list = list;
        }

        #region IDisposable member

        public void Dispose()
        {
            if (!_disposed)
            {
                Clear();
                GC.SuppressFinalize(this);
                _disposed = true;
            }
        }

        #endregion

        #region IListCreate member

        public void Add(I item)
        {
            _list.Add(item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(I item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(I[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _list.Count(); }
        }

        public bool Remove(I item)
        {
            return _list.Remove(item);
        }

        public I Create()
        {
            return new T();
        }

        public I Get(int index)
        {
            return _list[index];
        }

        public IList<I> ToList()
        {
            // ToList and ToArray return new copies, so changing the result leaves the backing list
            // unchanged.
            return _list.ToList();
        }

        public I[] ToArray()
        {
            return _list.ToArray();
        }

        public void ToObject(IList<I> list)
        {
            _list = (list);
        }

        /// <summary>
        /// The result is never false: an index the list rejects surfaces as an exception from the
        /// indexer.
        /// </summary>
        public bool ReplaceItem(int index, I item)
        {
            _list[index] = item;
            return true;
        }

        #endregion
    }
}
