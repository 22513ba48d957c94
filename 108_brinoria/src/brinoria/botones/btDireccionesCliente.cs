using System.Linq;
using System.Data;

using brinoria.cliente;
using brinoria.interficies;
using brinoria.docsven.UserControls;
using brinoria.docsven;

namespace brinoria.botones
{
    public class btDireccionesCliente : brinoria.botones.btDireccionesBase
    {
        Cliente _oCliente;

        public btDireccionesCliente()
        {
            // Enables choosing an address from the list, which is what routes the pick to
            // _Accion_Seleccion_Direccion.
            _PermitirSeleccionarDireccion = true;
        }

        #region Dispose

        private bool disposed = false;

        /// <summary>
        /// Implementa el patrón Dispose para liberar recursos
        /// </summary>
        /// <param name="disposing">True si se está llamando desde Dispose(), False si se está llamando desde el finalizador</param>
        protected override void Dispose(bool disposing)
        {
            // Guards against a second Dispose call repeating the release and the base call.
            if (disposed)
                return;

            // The client is a managed object, so it is released only on the explicit Dispose path,
            // never from the finalizer.
            if (disposing)
            {
                // Liberar recursos administrados
                DisposeCliente();
            }

            // Liberar recursos no administrados (si los hubiera)
            // En este caso no tenemos recursos no administrados específicos

            disposed = true;

            // Llamar al Dispose de la clase base
            base.Dispose(disposing);
        }

        /// <summary>
        /// Libera específicamente el recurso Cliente
        /// </summary>
        private void DisposeCliente()
        {
            // Setting the field to null after disposing lets this run repeatedly, from both the
            // load path and Dispose, without disposing twice.
            if (_oCliente != null)
            {
                _oCliente.Dispose();
                _oCliente = null;
            }
        }

        #endregion

        protected override void _Accion_Seleccion_Direccion(System.Data.DataRow drRowSel)
        {
            // Si la entrada tiene un documento y la fila seleccionada pertenece a ese documento
            if (_Documento != null && drRowSel != null)
            {
                // The delivery line lives on the document itself when it implements
                // IDocumentoDatosCliente, otherwise on its header; reads and writes must use the
                // same place or the comparison below sees a stale value.
                int intLinea = // Si el documento es del tipo IDocumentoDatosCliente
                    _Documento is brinoria.interficies.IDocumentoDatosCliente
                    ? _Documento._Env_cli
                    // En caso contrario
                    : _Documento._Cabecera._Env_cli;
                // Si no está seleccionada la dirección del documento
                if (intLinea != drRowSel.Field<int>("linea"))
                {
                    // Si el documento es del tipo IDocumentoDatosCliente
                    if (_Documento is brinoria.interficies.IDocumentoDatosCliente)
                        _Documento._Env_cli = drRowSel.Field<int>("linea");
                    else
                        _Documento._Cabecera._Env_cli = drRowSel.Field<int>("linea");

                    // Only refreshed when the line actually changed, so picking the address
                    // already in use leaves the form untouched.
                    RefreshTxtClienteDocven();
                }
            }
        }

        protected override brinoria.interficies.IDirecciones _Obtener_Objeto_Entidad()
        {
            brinoria.interficies.IDirecciones oDirecciones = null;

            if (_Documento != null)
            {
                // Si el documento es del tipo IDocumentoDatosCliente
                if (_Documento is brinoria.interficies.IDocumentoDatosCliente)
                {
                    // Eliminamos el anterior
                    DisposeCliente();

                    // A fresh Cliente is built on every call, and the one from the previous call
                    // is disposed first so only one instance is held at a time; the header path
                    // reuses the header's own client and so is never disposed here.
                    _oCliente = new Cliente(_Documento._Cliente);
                    oDirecciones = _oCliente;
                }
                // En caso contrario se asume que es del tipo IDocumentoDatos
                else
                {
                    var oCabecera = _Documento._Cabecera;
                    oDirecciones = oCabecera._oCliente;
                }
            }

            return oDirecciones;
        }

        #region Motodos privados
        private void RefreshTxtClienteDocven()
        {
            // Obtener el control txtClienteDocVen si el formulario lo incluye
            txtClienteDocVen oTextoCliente = FindControl<txtClienteDocVen>();
            // Si el fomulario lo incluye refrescar los datos del cliente
            if (oTextoCliente != null)
                oTextoCliente._Refresh();
        }

        /// <summary>
        /// Encuentra la primera aparicion de un determinado control (se considera que solo hay 1 control del tipo buscado)
        /// </summary>
        /// 
        /// <typeparam name="T">Tipo de control a buscar</typeparam>
        /// 
        /// <returns>Control de tipo T que devuelve el resultado</returns>
        private T FindControl<T>()
        {
            // Returns default(T), null for a control type, when the button is on no form or the
            // form has no such control among its direct children; nested containers are not
            // searched.
            T returnValue = default(T);

            // Obtener el form que es propietario del botón
            System.Windows.Forms.Form oFormBoton = FindForm();

            // Si el botón pertenece a un form
            if (oFormBoton != null && oFormBoton.Controls.OfType<T>().Any())
                returnValue = oFormBoton.Controls.OfType<T>().First();

            return returnValue;
        }
        #endregion
    }
}
