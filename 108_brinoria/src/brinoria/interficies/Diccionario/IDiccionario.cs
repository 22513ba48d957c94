/*
 * Declares the loading and access contracts for keyed dictionaries. LoadData comes in two
 * variants, one taking a company and one with no argument. The generic key/value contract also
 * reports errors through MensajeError, HuboError and an Error event.
 */
using System;
using System.Data.SqlClient;

namespace brinoria.interficies.Diccionario
{
	public interface IDiccionarioLoadByCompany
	{
		bool LoadData(string empresa);
	}

    public interface IDiccionarioLoad
    {
        bool LoadData ();
    }

	public interface IDiccionario<TKey, TValue>
	{
		string MensajeError { get; }
		bool HuboError { get; }
        event EventHandler Error;
		void SetValue(TKey key, TValue value);
		void SetValueNoChange(TKey key, TValue value);
		bool ModifyValue(TKey key, TValue value);
		TValue GetValue(TKey key);
		TValue GetValue(TKey key, TValue defaultValue);
		bool Remove(TKey key);
		bool TryGetValue(TKey key, out TValue value);
		int Count();
		bool ContainsKey(TKey key);
		void Clear();
	}
}
