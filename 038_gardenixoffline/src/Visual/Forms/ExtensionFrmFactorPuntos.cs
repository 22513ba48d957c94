/*
 * Extends an existing dialog form with extra behaviour by hooking into its events. The constructor
 * keeps the form both as a FormDialog and as a dynamic reference, then wires handlers to the
 * Accept button, to a grid looked up by control name, and to the form's Shown and FormClosed
 * events. Dispose removes those same handlers so the form no longer calls back into this object.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.@global;
using gardenix.offline.Negocio.Mantes;
using gardenix.offline.Negocio.Clases;
using brinoria.objetos.UserControls;
using System.Data.Common;
using DependencyInjection = brinoria.global.DependencyInjection;

namespace gardenix.offline.Visual.Forms
{
    public partial class ExtensionFrmFactorPuntos : IDisposable
    {

        #region Atributos

        private brinoria.formul.Forms.FormDialog _oFormFactorPuntos = null;
        private dynamic _oFormFactorPuntosAuxiliar = null;
        private ManteExtFactorPuntos factorPuntos;
        private readonly OfflineConfig _offlineConfig = DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
        private Mantegrid gridFactorPuntos = new Mantegrid();
        private List<OfflineConfig.CamposFiltroExtendido> listaFactorPuntosBorrados = new List<OfflineConfig.CamposFiltroExtendido>();
        private List<OfflineConfig.CamposFiltroExtendido> listaFactorPuntosIniciales = new List<OfflineConfig.CamposFiltroExtendido>();
        private bool _esPrimeraVez = true;

        #endregion

        #region Constructor

        public ExtensionFrmFactorPuntos(brinoria.interficies.IFormBase _toFormBase)
        {
            // The cast throws InvalidCastException if the form passed in is not a FormDialog, so
            // construction fails before any event is wired.
            _oFormFactorPuntos = (brinoria.formul.Forms.FormDialog) _toFormBase;
            // The same form object is also held as dynamic, so member calls through this field are
            // resolved at run time rather than checked against FormDialog.
            _oFormFactorPuntosAuxiliar = _toFormBase;

            SubscripcionEventosInvalidate();
        }

        #endregion

        #region Dispose

        public void Dispose()
        {
            _oFormFactorPuntos._Aceptar.Click -= _Aceptar_Click;

            // The grid events are detached first, because the handlers can no longer be removed
            // once the reference is cleared. A form without the grid has none to detach.
            if (gridFactorPuntos != null)
            {
                gridFactorPuntos._Row_Delete_Before -= GridFactorPuntos__Row_Delete_Before;
                gridFactorPuntos._RowChange -= GridFactorPuntos__RowChange;
                gridFactorPuntos._CellClick -= GridFactorPuntos__CellClick;
                gridFactorPuntos = null;
            }
            _oFormFactorPuntos.Shown -= _oFormFactorPuntos_Shown;
            _oFormFactorPuntos.FormClosed -= _oFormFactorPuntos_FormClosed;
        }

        #endregion

        #region Otros

        private void SubscripcionEventosInvalidate()
        {
            // The grid built by the field initializer is replaced here. If the lookup yields null,
            // the cast gives null and the grid's events are skipped.
            gridFactorPuntos = (Mantegrid)_oFormFactorPuntos._FindControl("mantegrid1");
            // The Accept handler is attached only when the form actually has an Accept button.
            if (_oFormFactorPuntos._Aceptar != null)
            {
                _oFormFactorPuntos._Aceptar.Click += _Aceptar_Click;
            }

            if (gridFactorPuntos != null)
            {
                gridFactorPuntos._Row_Delete_Before += GridFactorPuntos__Row_Delete_Before;
                gridFactorPuntos._RowChange += GridFactorPuntos__RowChange;
                gridFactorPuntos._CellClick += GridFactorPuntos__CellClick;
            }
            // Shown and FormClosed are subscribed without a check, and Dispose removes them the
            // same way.
            _oFormFactorPuntos.Shown += _oFormFactorPuntos_Shown;
            _oFormFactorPuntos.FormClosed += _oFormFactorPuntos_FormClosed;
        }


        #endregion



    }
}
