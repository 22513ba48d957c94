/*
 * Keeps string-keyed T values in a static Hashtable. Every StaticList<T> instance of the same T
 * shares one table, while each closed generic type gets its own.
 */
namespace CallaBex.SII.Interfaces.Utils
{
	using System.Collections;
	
	public class StaticList<T>
	{
		private  static Hashtable _internal_list = new Hashtable(); 
		private  static Hashtable _list
		{
			get { 
				if (_internal_list == null)
					_internal_list = new Hashtable();
				return _internal_list; 
			}
		}

        public T Get(string id)
		{
			// A missing key yields null, which is returned as is for a reference-type T but throws
			// when cast to a value-type T.
			return (T)_list[id];
		}

		public void Add( string id, T parameters )
		{
			_list[id] = parameters;
		}

		public void Remove( string id )
		{
			_list.Remove( id );
		}

		public int Count() 
		{
			return _list.Count;
		}

		public ICollection Keys() 
		{
			return _list.Keys;
		} 

		public bool ContainsKey( string id ) 
		{
			return _list.ContainsKey( id );
		}
	}
}
