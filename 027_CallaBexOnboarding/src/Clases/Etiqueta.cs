/*
 * Holds a tag's description, node number and update date, exposed through the IEtiqueta interface.
 */
using CallaBex.Onboarding.Interfaces;
using System;

namespace CallaBex.Onboarding.Clases
{
    public class Etiqueta : IEtiqueta, IDisposable
    {
        private string _cDescripcion = string.Empty;
        public string _Descripcion
        {
            get { return _cDescripcion; }
            set { _cDescripcion = value; }
        }

        private int _nNodo;
        public int _Nodo
        {
            get { return _nNodo; }
            set { _nNodo = value; }
        }

        private DateTime? _dFechaUpdate;
        public DateTime? _FechaUpdate
        {
            // A null date comes back as DateTime.MinValue, so this getter never returns null.
            get { return Convert.ToDateTime(_dFechaUpdate); }
            set { _dFechaUpdate = value; }
        }

        public void Dispose()
        {
        }
    }
}
