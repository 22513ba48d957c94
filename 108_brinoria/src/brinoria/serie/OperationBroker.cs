/*
 * Collects database operations and runs them in one pass. _EjecutarOperaciones drains the queue in
 * order: operations that implement IQueryOperacion contribute their SQL text, the others run at
 * once through _Execute, and disposable ones are disposed once handled. The collected text goes to
 * DB.SQLExec as a single statement, or, when more than 2000 operations are queued, in blocks of
 * 2000 queries. Each block runs on a task that is awaited before the next one starts.
 */
namespace brinoria.serie
{
    using brinoria.db;
    using brinoria.interficies;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Text;
    using System.Threading.Tasks;

    public class OperationBroker
    {
        // Fields
        private const int OPERACIONESBLOQUE = 0x7d0;
        /// <summary>
        /// The queue is concurrent, so _AddOperacion can be called from several threads, and
        /// operations added while the queue is draining are picked up by the same loop.
        /// </summary>
        private ConcurrentQueue<IOperacion> _lisOperaciones = new ConcurrentQueue<IOperacion>();

        // Methods
        public void _AddOperacion(IOperacion toOperacion)
        {
            this._lisOperaciones.Enqueue(toOperacion);
        }

        public void _EjecutarOperaciones()
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Lista con " + this._lisOperaciones.Count.ToString() + " operaciones ");
            if (this._lisOperaciones.Count != 0)
            {
                Stopwatch watch = new Stopwatch();
                watch.Start();
                // The threshold counts every queued operation, but blocks count only query
                // operations: 2500 operations of which 2100 are queries give one block of 2000 and
                // a final block of 100.
                if (this._lisOperaciones.Count > 0x7d0)
                {
                    int num = 0;
                    StringBuilder sbQuerySql = new StringBuilder();
                    List<Task> list = new List<Task>();
                    IOperacion toOperacion;
                    while (this._lisOperaciones.TryDequeue(out toOperacion))
                    {
                        if (toOperacion is IQueryOperacion)
                        {
                            sbQuerySql.Append(((IQueryOperacion)toOperacion)._GetQuery());
                            num++;
                        }
                        else
                        {
                            toOperacion._Execute();
                        }
                        if (num == 0x7d0)
                        {
                            // The text is copied into a variable local to this pass, so the task
                            // keeps it after the builder is cleared.
                            string instruccion = sbQuerySql.ToString();
                            list.Add(new Task(delegate {
                                DB.SQLExec(instruccion);
                            }));
                            sbQuerySql.Clear();
                            num = 0;
                        }
                        if (toOperacion is IDisposable)
                        {
                            ((IDisposable)toOperacion).Dispose();
                        }
                    }
                    // The last task reads the builder itself when it runs, so it gets whatever
                    // text followed the final full block.
                    list.Add(new Task(delegate {
                        DB.SQLExec(sbQuerySql.ToString());
                    }));
                    Trace.WriteLineIf(Debugger.IsAttached, string.Format("Ejecutando bloques de {0} instrucciones", OPERACIONESBLOQUE));
                    int contador = 1;
                    // Each task is started and waited on before the next one, so blocks reach the
                    // database one at a time and in queue order.
                    list.ForEach(delegate (Task t) {
                        t.Start();
                        t.Wait();
                        Trace.WriteLineIf(Debugger.IsAttached, string.Format("Bloque {0} ejecutado en {1} ms.", contador, watch.Elapsed));
                        contador++;
                    });
                    Trace.WriteLineIf(Debugger.IsAttached, string.Format("Todos los bloques ejecutados en {0} ms.", watch.Elapsed));
                }
                else
                {
                    StringBuilder builder2 = new StringBuilder();
                    IOperacion toOperacion;
                    while (this._lisOperaciones.TryDequeue(out toOperacion))
                    {
                        if (toOperacion is IQueryOperacion)
                        {
                            builder2.Append(((IQueryOperacion)toOperacion)._GetQuery());
                        }
                        else
                        {
                            toOperacion._Execute();
                        }
                        if (toOperacion is IDisposable)
                        {
                            ((IDisposable)toOperacion).Dispose();
                        }
                    }
                    string queryString = builder2.ToString();
                    // The database call is skipped when no query text was collected.
                    if (!string.IsNullOrWhiteSpace(queryString))
                    {
                        Task task2 = new Task(delegate {
                            DB.SQLExec(queryString);
                        });
                        task2.Start();
                        task2.Wait();
                    }
                }
                watch.Stop();
                Trace.WriteLineIf(Debugger.IsAttached, "Ejecución finalizada " + watch.Elapsed.TotalMilliseconds.ToString());
            }
        }
    }
}
