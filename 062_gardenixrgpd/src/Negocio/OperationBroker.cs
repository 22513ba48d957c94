/*
 * Holds operations in a thread-safe queue until one call runs them all. Operations that expose a
 * query only add their SQL text to a buffer. All others are executed as soon as they are dequeued.
 * When the queue is empty, the gathered SQL is sent to the database in one call. Callers enqueue
 * first and then call `_EjecutarOperaciones`, which drains the queue.
 */
namespace gardenix.rgpd.Negocio
{
    internal class OperationBroker
    {
        #region DECLARACIONES 
        /// <summary>
        /// A concurrent queue, so operations can be enqueued from other threads while a run is
        /// draining it.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentQueue<brinoria.interficies.IOperacion> _lisOperaciones = new System.Collections.Concurrent.ConcurrentQueue<brinoria.interficies.IOperacion>();
        #endregion DECLARACIONES
        #region METODOS PUBLICOS 
        public void _AddOperacion(brinoria.interficies.IOperacion toOperacion)
        {
            _lisOperaciones.Enqueue(toOperacion);
        }

        public void _EjecutarOperaciones()
        {
            System.Diagnostics.Stopwatch loWatch = new System.Diagnostics.Stopwatch();
            loWatch.Start();

            System.Text.StringBuilder loTransasction = new System.Text.StringBuilder();
            // Tracing happens only while a debugger is attached; the count is a snapshot taken
            // before draining starts.
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, @"Lista con " + _lisOperaciones.Count.ToString() + @" operaciones ");
            brinoria.interficies.IOperacion loOp;
            // TryDequeue removes each item, so a finished run leaves the queue empty and the same
            // broker can be refilled.
            while (_lisOperaciones.TryDequeue(out loOp))
            {
                if (loOp is brinoria.interficies.IQueryOperacion)
                {
                    // Query texts are joined in dequeue order with no separator added between
                    // them.
                    loTransasction.Append((loOp as brinoria.interficies.IQueryOperacion)._GetQuery());
                    continue;
                }

                // Non-query operations run immediately, in queue order, before any of the batched
                // SQL reaches the database.
                loOp._Execute();
            }

            string lcQuery = loTransasction.ToString();
            // Nothing is sent when no query operation was queued or every query text was blank.
            if (!string.IsNullOrWhiteSpace(lcQuery))
            {
                System.Threading.Tasks.Task loPersistencia = new System.Threading.Tasks.Task(() => { brinoria.db.DB.SQLExec(lcQuery); });
                loPersistencia.Start();
                // Waiting on the started task makes the method return only after the batched SQL
                // call has finished.
                loPersistencia.Wait();
            }

            loWatch.Stop();
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, @"Ejecución finalizada " + loWatch.Elapsed.TotalMilliseconds.ToString());
        }
        #endregion METODOS PUBLICOS
    }
}
