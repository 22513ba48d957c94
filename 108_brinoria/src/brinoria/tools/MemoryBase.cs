/*
 * Measures the current process's working set between a start point and an end point and reports
 * the figures in KB. The constructor takes the start reading, and _End or _Result(true) takes the
 * end reading. _MemoriaUsada only becomes non-zero once the end reading exceeds the start. The
 * Process object is held until Dispose, which the finalizer also calls.
 */
using System.Diagnostics;
using System.Windows;
using brinoria.db;
using brinoria.functions;
using System;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.tools
{
    [ExcludeFromCodeCoverage]
    public class MemoryBase :IDisposable
    {
        private Process _oCurrentProcess = null;

        private long _nMemoriaInicial = 0;

        private long _nMemoriaFinal = 0;

        private long _nMemoriaUsada = 0;

        private string _cDescripcion = string.Empty;

        private bool disposed = false;

        public long _MemoriaInicial
        {
            get { return _nMemoriaInicial; }
        }

        public long _MemoriaFinal
        {
            get { return _nMemoriaFinal; }
        }

        /// <summary>
        /// Returns final minus initial, or 0 when no end reading was taken or memory went down. The
        /// difference is stored in the field on each read.
        /// </summary>
        public long _MemoriaUsada
        {
            get
            {
                _nMemoriaUsada = 0;
                if (_nMemoriaFinal > _nMemoriaInicial)
                {
                    _nMemoriaUsada = _nMemoriaFinal - _nMemoriaInicial;
                }
                return _nMemoriaUsada;
            }
        }

        public string _Descripcion
        {
            get { return _cDescripcion; }
            set { _cDescripcion = value; }
        }

        public MemoryBase()
        {
            this._oCurrentProcess = Process.GetCurrentProcess();
            this._Start();
        }

        ~MemoryBase()
        {
            this.Dispose();
        }

        public void _Start()
        {
            this._nMemoriaInicial = this.UsedMemory();
        }

        public void _End()
        {
            this._nMemoriaFinal = this.UsedMemory();
        }

        /// <summary>
        /// Collects, waits for pending finalizers, then collects again so that objects released by
        /// those finalizers are reclaimed too.
        /// </summary>
        public void _DoGCCollect()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        public virtual void _Result(bool tlMeasureEndMemory=false, bool tlShowResults = false)
        {
            if (tlMeasureEndMemory)
            {
                this._End();
            }

            if (tlShowResults)
            {
                MessageBox.Show(this._Result(), "Gestión de memoria de Sage50");
            }
        }

        public virtual string _Result()
        {

            // GC.GetTotalMemory(true) forces a collection before reporting, so building this text
            // itself runs a full collection. For example, 1,000,000 bytes used is shown as 976.56
            // KB.
            return "Gestión de la memoria de " + this._Descripcion + ") " + System.Environment.NewLine +
                    string.Format("Memoria usada al entrar al instaciar: {0} KB " , this.BytesToKB(this._MemoriaInicial)) + System.Environment.NewLine +
                    string.Format("Memoria usada al salir al finalizar: {0} KB " , this.BytesToKB(this._MemoriaFinal)) + System.Environment.NewLine +
                    string.Format("Memoria consumida: {0} KB " , this.BytesToKB(this._MemoriaUsada)) + System.Environment.NewLine +
                    string.Format("Memoria asignada al GC: {0} KB " , this.BytesToKB(GC.GetTotalMemory(true)));
        }

        void Refresh()
        {
            this._oCurrentProcess.Refresh();
        }

        long UsedMemory()
        {
            // Process caches its counters, so Refresh is needed for WorkingSet64 to give the
            // current value.
            this.Refresh();
            return this._oCurrentProcess.WorkingSet64;
        }

        decimal BytesToKB(long tnBytes)
        {
            return Math.Round(Convert.ToDecimal(tnBytes) / 1024, 2);
        }

        /// <summary>
        /// Método para liberar los recursos ocupados
        /// </summary>
        public void Dispose()
        {
            // Repeated calls do nothing, including the finalizer's call after an explicit Dispose.
            if (disposed)
            {
                return;
            }

            this._oCurrentProcess?.Dispose(); this._oCurrentProcess = null;

            disposed = true;
        }

    }
}
