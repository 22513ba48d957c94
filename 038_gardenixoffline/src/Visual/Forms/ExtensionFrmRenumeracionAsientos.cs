/*
 * Keeps the offline control table of accounting entries in step with a renumbering run. Just
 * before the accept click is processed, the company's current entries are read into asientos. When
 * the form's background process reports success, that snapshot is passed with company and year so
 * the control table is renumbered. The click must therefore precede completion, and FormClosed
 * calls Dispose to drop all three handlers.
 */
using brinoria.contabilidad;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using System;
using brinoria.interficies;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.formul;
using Unity;
using gardenix.offline.DataAccess;
using DependencyInjection = brinoria.global.DependencyInjection;

namespace gardenix.offline.Visual.Forms
{
    public class ExtensionFrmRenumeracionAsientos : IDisposable
    {
        private readonly frmRenumeracionAsientos _oFormRenumeracion;
        /// <summary>
        /// Company and year are read from the global variables once, when the extension is created,
        /// so this instance does not see later changes to those variables.
        /// </summary>
        private readonly string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private readonly string cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private IExtensionAsientosDA _extensionAsientosDA = DependencyInjection.DependencyInjector.Instance.Retrieve<IExtensionAsientosDA>();
        /// <summary>
        /// Holds the snapshot taken at the accept click. Until a click happens it stays an empty
        /// dictionary, and the completion handler passes whatever it holds at that moment.
        /// </summary>
        private Dictionary<int, string> asientos = new Dictionary<int, string>();

        public ExtensionFrmRenumeracionAsientos(IFormBase _toFormBase)
        {
            if (_toFormBase is frmRenumeracionAsientos)
            {
                _oFormRenumeracion = (frmRenumeracionAsientos)_toFormBase;
                SubscripcionEventosInvalidate();
            }
        }

        public void Dispose()
        {
            if (_oFormRenumeracion == null) return;
            _oFormRenumeracion._Aceptar.OnClickBefore -= _Aceptar_OnClickBefore;
            _oFormRenumeracion._ProcessCompleted -= _oFormRenumeracion_ProcessCompleted;
            _oFormRenumeracion.FormClosed -= _oFormOfertas_FormClosed;
        }

        private void SubscripcionEventosInvalidate()
        {
            // The click and completion handlers are attached only when the form has an accept
            // button; FormClosed is attached regardless.
            if (_oFormRenumeracion._Aceptar != null)
            {
                _oFormRenumeracion._Aceptar.OnClickBefore += _Aceptar_OnClickBefore;
                _oFormRenumeracion._ProcessCompleted += _oFormRenumeracion_ProcessCompleted;
            }
            _oFormRenumeracion.FormClosed += _oFormOfertas_FormClosed; 
        }

        private void _oFormRenumeracion_ProcessCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The result is cast to the form's renumbering outcome. When _EjecucionCorrecta is
            // false, the control table is left untouched and the snapshot is not used.
            if (((frmRenumeracionAsientos.ResultadoRenumeracion)e.Result)._EjecucionCorrecta == true)
            {
                _extensionAsientosDA.RenumeracionTablaControl(cEmpresa, cEjercicio, asientos);
            }
        }

        private void _Aceptar_OnClickBefore(object sender, EventArgs e)
        {
            asientos = _extensionAsientosDA.GetAsientosDeTablaControlConAsi(cEmpresa);
        }

        private void _oFormOfertas_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Dispose();
        }

    }
}
