// Written from its caller (Instalar, which runs Params._GestionProcesos._Execute() once the install
// ends well): the processes left to run after the install, in the order they were added.
using System;
using System.Collections.Generic;

namespace Instalador.Clases
{
    public class GestionProcesos
    {
        private readonly List<Func<bool>> _lstProcesos = new List<Func<bool>>();

        public void _Add(Func<bool> toProceso) => _lstProcesos.Add(toProceso);

        /// <summary>Runs every process; true when all end well.</summary>
        public bool _Execute()
        {
            bool llOk = true;
            foreach (Func<bool> loProceso in _lstProcesos) llOk &= loProceso();
            _lstProcesos.Clear();
            return llOk;
        }
    }
}
