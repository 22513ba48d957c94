/*
 * Holds an ordered, growable list of untyped event arguments, created on first access so Count,
 * Get and ToArray never work on a null list.
 */
using CallaBex.Repository.EventHandler.Interfaces.Entities;
using System.Collections.Generic;

namespace CallaBex.Repository.EventHandler.Entities {
    public class Params : IParams {
        private List<object> _items;
        public List<object> Items {
            get {
                if (_items == null)
                    _items = new List<object>();
                return _items;
            }
        }
        public int Count {
            get {
                return Items.Count;
            }
        }
        public object Get(int index) {
            // Indices follow List rules, so an index outside 0..Count-1 throws
            // ArgumentOutOfRangeException.
            return Items[index];
        }
        public object[] ToArray() {
            return Items.ToArray();
        }
    }
}
