/*
 * Queues deferred operations and runs them in one pass, reporting progress to subscribed
 * observers. Callers enqueue with _AddOperacion, then call _EjecutarOperaciones, which drains the
 * queue while the user connection is locked. Query operations have their SQL text joined and sent
 * to DB.SQLExec in batches, and every other operation runs on its own through _Execute. Observers
 * get OnStart, then OnNext with a percentage, then OnCompleted after the lock is released.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.usuario;
using brinoria.db;

namespace velnetor
{
	///<summary>
	/// Busca implementar el servidor de operaciones diferidas.
	/// Guarda una relación de operaciones a ejecutar que pueden ir sumando peso.
	/// Finalmente, llama a la ejecución de cada una de las operaciones controlando
	/// el progreso.
	///</summary>
	public class OperationBroker : IProgresoObservable<ProgresoProceso>
	{
		/// <summary>
		/// Size of each SQL batch, and also the queue length above which the batched path is taken.
		/// </summary>
		private const int OPERACIONESBLOQUE = 2000;

		public System.IDisposable Subscribe(IProgresoObserver<ProgresoProceso> toObservador)
		{
			if(!_lisObservadores.Contains(toObservador))
			{
				_lisObservadores.Add(toObservador);
			}
			else
			{
				int lnIndex = _lisObservadores.IndexOf(toObservador);
				_lisObservadores[lnIndex] = toObservador;
			}
			return _lisObservadores as IDisposable;
		}

		/// <summary>
		/// Removal uses Equals, and an observer that is not in the list is ignored.
		/// </summary>
		public void UnSubscribe(IProgresoObserver<ProgresoProceso> toObservador)
		{
			if(_lisObservadores.Contains(toObservador))
			{
				_lisObservadores.Remove(toObservador);
			}
		}

		/// <summary>
		/// The concurrent queue lets operations be enqueued from several threads while the run
		/// dequeues them in FIFO order.
		/// </summary>
		private ConcurrentQueue<IOperacion> _lisOperaciones = new ConcurrentQueue<IOperacion>();

		public string Titulo { get; set; } = "Ejecutando operaciones";

		public void _AddOperacion(IOperacion toOperacion)
		{
			_lisOperaciones.Enqueue(toOperacion);
		}

		protected List<IProgresoObserver<ProgresoProceso>> _lisObservadores = new List<IProgresoObserver<ProgresoProceso>>();
		public void _EjecutarOperaciones()
		{
			Trace.WriteLineIf(Debugger.IsAttached, "Lista con " + _lisOperaciones.Count.ToString() + " operaciones ");
			// An empty queue returns before OnStart, so observers get no notifications at all.
			if (_lisOperaciones.Count == 0) { return; }
			Stopwatch loTimer = new Stopwatch();
			loTimer.Start();
			int lnProgres = 0;
			int lnRec = 0;
			int lnTotal = _lisOperaciones.Count;
			// Each operation is worth 99/count percent, so counting every one reaches at most 99.
			// For example, 300 operations give 0.33 each, and the 150th reports
			// Convert.ToInt32(49.5) = 50.
			decimal lnTotalProg = _lisOperaciones.Count > 0 ? 99.0m / _lisOperaciones.Count : Decimal.Zero;
			_lisObservadores.ForEach(loEle => loEle.OnStart());

			// The connection stays locked for the whole run and is released when the run ends,
			// whether or not it completes.
			Usuario._This._LockConnect("EJECUTAROPERACIONES");
			try
			{
			// Only the count at the start decides the path. With 2001 or more queued, queries are
			// split into several statements.
			if (_lisOperaciones.Count > OPERACIONESBLOQUE)
			{
				int lnContadorQueries = 0;
				StringBuilder sbQuerySql = new StringBuilder();
				List<Task> lisTareas = new List<Task>();
				while (_lisOperaciones.TryDequeue(out IOperacion loOper))
				{
					if (loOper is IQueryOperacion)
					{
						sbQuerySql.Append(((IQueryOperacion)loOper)._GetQuery());
						lnContadorQueries++;
					}
					else
					{
						lnRec++;
						lnProgres = Convert.ToInt32(lnRec * lnTotalProg);
						_lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, Titulo, lnProgres, "")));
						loOper._Execute();
					}
					// The builder's text is copied into a local string before Clear, so this
					// unstarted task keeps its own block.
					if (lnContadorQueries == OPERACIONESBLOQUE)
					{
						string instruccion = sbQuerySql.ToString();
						lisTareas.Add(new Task(() => DB.SQLExec(instruccion)));
						sbQuerySql.Clear();
						lnContadorQueries = 0;
					}
					// Query operations are disposed as soon as their text has been taken, before
					// that SQL runs.
					if (loOper is IDisposable)
					{
						((IDisposable)loOper).Dispose();
					}
				}
				// This lambda reads the builder when it runs after the loop, so it sends whatever
				// text is left after the last full block.
				lisTareas.Add(new Task(() => DB.SQLExec(sbQuerySql.ToString())));
				Trace.WriteLineIf(Debugger.IsAttached, String.Format("Ejecutando bloques de {0} instrucciones", OPERACIONESBLOQUE));
				int bloque = 1;
				// Each task is started and waited on before the next one, so blocks run in order.
				// Progress adds a full block each time and is capped at 100. For example, 5000
				// queries at 0.0198 each report 40, then 79, then 118.8, which is capped to 100.
				lisTareas.ForEach(t =>
				{
					t.Start();
					t.Wait();
					lnRec += OPERACIONESBLOQUE;
					lnProgres = Convert.ToInt32(lnRec * lnTotalProg);
					if (lnProgres > 100)
						lnProgres = 100;
					_lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, Titulo, lnProgres, "")));
					Trace.WriteLineIf(Debugger.IsAttached,String.Format("Bloque {0} ejecutado en {1} ms.", bloque, loTimer.Elapsed));
					bloque++;
				});
				Trace.WriteLineIf(Debugger.IsAttached, String.Format("Todos los bloques ejecutados en {0} ms.", loTimer.Elapsed));
			}
			else
			{
				StringBuilder sbQuerySql = new StringBuilder();
				while (_lisOperaciones.TryDequeue(out IOperacion loOper))
				{
					if (loOper is IQueryOperacion)
					{
						sbQuerySql.Append(((IQueryOperacion)loOper)._GetQuery());
					}
					else
					{
						lnRec++;
						lnProgres = Convert.ToInt32(lnRec * lnTotalProg);
						_lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, Titulo, lnProgres, "")));
						loOper._Execute();
					}
					if (loOper is IDisposable)
					{
						((IDisposable)loOper).Dispose();
					}
				}
				string queryString = sbQuerySql.ToString();
				if(!string.IsNullOrWhiteSpace(queryString))
				{
					Task loTarea = new Task(() => DB.SQLExec(queryString));
					loTarea.Start();
					loTarea.Wait();
					// lnRec becomes the number of query operations. For example, 10 operations
					// with 4 run individually give 6 × 9.9 = 59.4, reported as 59.
					lnRec = lnTotal - lnRec;
					lnProgres = Convert.ToInt32(lnRec * lnTotalProg);
					_lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, Titulo, lnProgres, "")));
				}
			}
			loTimer.Stop();
			Trace.WriteLineIf(Debugger.IsAttached, "Ejecución finalizada " + loTimer.Elapsed.TotalMilliseconds.ToString());
			}
			finally
			{
				Usuario._This._UnLockConnect();
			}
			// This is reached only if no exception escapes, and it comes after the finally has
			// released the lock.
			_lisObservadores.ForEach(loEle => loEle.OnCompleted());
		}
	}
}
