/*
 * Registers controls that the form's addons add at load time and releases the form's resources on
 * dispose. After binding, each named control that is not one of the form's own and has no row in
 * _dtPerfil is passed to _InsertarObjetoAddon. Dispose detaches workers, events, control
 * references, tables and collections before the base form disposes.
 */
using brinoria.db;
using brinoria.formul;
using brinoria.tools;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;


namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        #region Init Form
        private void Cargar_Addons_Perfil()
        {
            // When _lGestion is set, the method returns before any addon binding takes place.
            if (_lGestion)
            {
                return;
            }

            // The count before binding lets the difference afterwards give how many controls the
            // addons added.
            var iControlerInicio = this.Controls.Count;
            int iNew = 0;
            string _clave = string.Empty;
            try
            {
                _Addons_BindForms(); //Busco los eventos Default para los control.
            }
            catch (Exception e)
            {
                // A binding failure is only logged, so any controls added before the exception are
                // still counted and processed.
                DB.Registrar_Error(e);
            }
            iNew = this.Controls.Count - iControlerInicio;
            if (iNew != 0)
            {
                for (int i = iControlerInicio - 1; i >= 0; i--)
                {
                    var control = this.Controls[i];
                    _clave = control.Name;
                    if (!string.IsNullOrWhiteSpace(_clave))
                    {
                        if (!Objeto_Propio_Gestion_Perfil(_clave))
                        {
                            // Single quotes are doubled so the name stays a literal in the
                            // DataTable.Select filter, e.g. O'Neil becomes 'O''Neil'.
                            DataRow[] rows = _dtPerfil.Select($"nombre_objeto = '{_clave.Replace("'", "''")}'", "");
                            if (rows != null && rows.Count() == 0)
                            {
                                _InsertarObjetoAddon(control);
                                // iNew counts down once per insertion, so with 3 added controls
                                // the loop breaks right after the third insert.
                                iNew -= 1;
                                if (iNew <= 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // The worker is asked to cancel before it is disposed and the field cleared.
                    _oBackgroundWorker?.CancelAsync();
                    _oBackgroundWorker?.Dispose();
                    _oBackgroundWorker = null;

                    _ClsPerfiles = null;

                    CancelarSuscripcion_Eventos();
                    CancelarSubscripcionEventosPerfiEscalable();

                    this.KeyUp -= _FrmGestionPerfil_KeyUp;
                    this.KeyDown -= _FrmGestionPerfil_KeyDown;

                    DesenlazarReferenciasControles();

                    _DisposeShapeContainer(shapeContainerRejilla);
                    DisposeDataTables();
                    DisposeDictionaries();
                    DisposeLists();
                    _oFntConverter = null;
                    _oCulture = null;
                    _ClsPerfiles = null;

                    if (_Documento != null)
                    {
                        _oDocumento.Dispose();
                        _oDocumento = null;
                    }

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                // The flag is set before the base call, so a repeated Dispose skips all of this,
                // including base.Dispose.
                disposed = true;

                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
