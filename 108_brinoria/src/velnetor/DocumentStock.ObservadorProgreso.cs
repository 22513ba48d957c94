/*
 * Handles errors and registers progress observers for the stock document. OnError writes an
 * exception's message to the trace only while a debugger is attached, and skips messages
 * containing the RETURN-MSG-XML marker. Subscribe adds an observer to the shared observer list
 * once; a repeat subscription replaces the stored entry in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using Newtonsoft.Json;
namespace velnetor
{
	public partial class DocumentStock<_TipoDocumentLinea> : ewMante, IDocumentoBase, IMante, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocument<_TipoDocumentLinea>, IGestionDocumental, IProgresoObservable<ProgresoProceso>, IProgresoObserver<ProgresoProceso> where _TipoDocumentLinea : IDocStockLinea
	{

		public void OnError(Exception error)
		{
			if (Debugger.IsAttached)
			{
				if (!error.Message.Contains("RETURN-MSG-XML"))
				{
					Trace.WriteLine(error.Message);
				}
			}
		}

		// OnNext is DocumentStock.cs's, which passes the progress on to the subscribers.

		bool _RecalcularProgreso = false;
		public IDisposable Subscribe(IProgresoObserver<ProgresoProceso> toObservador)
		{
			if (!_lisObservadores.Contains(toObservador))
			{
				_lisObservadores.Add(toObservador);
			}
			else
			{
				// Contains and IndexOf compare with Equals, so an equal but distinct instance
				// takes the stored one's slot and keeps its place in the notification order.
				int lnIndex = _lisObservadores.IndexOf(toObservador);
				_lisObservadores[lnIndex] = toObservador;
			}
			return _lisObservadores as IDisposable;
		}
	}
}
