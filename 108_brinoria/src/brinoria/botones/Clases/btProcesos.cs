/*
 * A configurable process button that opens the listing named by _NombreListado and can seed it
 * with default filter values. Callers store defaults per visual object name through the
 * _SetDefaultValues overloads. On click, _Click_Before handlers may veto; otherwise a FormListado
 * is built, its listing subscribes to a lazily created notifier, the stored defaults are pushed
 * through that notifier, the dialog is shown, and _Click_After runs. The notifier is shared
 * between the click and disposal, where completion is announced. While profiles are being edited,
 * neither the click handler nor the configuration entry is set up.
 */
using brinoria.botones.Clases;
using brinoria.ewbase.Clases;
using brinoria.formul.Forms;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.botones.Clases
{
    public class btProcesos : brinoria.objetos.ewbutton
    {
        /// <summary>
        /// Every handler receives the same flag by reference and can set it to false to cancel the
        /// click; the value left after all handlers have run decides.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        public event _Click_After_Handler _Click_After;

        /// <summary>
        /// Defaults keyed by visual object name with trailing spaces trimmed; each value is an int,
        /// decimal, bool or ConfiguradorFiltroVisual depending on the overload used, and a later
        /// call for the same name replaces the earlier value.
        /// </summary>
        private Dictionary<string, object> _dicDefaultValues = new Dictionary<string, object>();
        private brinoria.ewbase.Clases.NotifidorValores _oNotifidorValores;
        public string _NombreListado = "";

        /// <summary>
        /// Created on first read, so reading this property always yields a notifier; code that must
        /// not create one checks the backing field instead, as the notify helpers do.
        /// </summary>
        private brinoria.ewbase.Clases.NotifidorValores _NotifidorValores
        {
            get
            {
                if (_oNotifidorValores == null)
                {
                    _oNotifidorValores = new brinoria.ewbase.Clases.NotifidorValores();
                }

                return _oNotifidorValores;
            }
            set
            {
                _oNotifidorValores = value;
            }
        }
        private Dictionary<string, object> _DefaultValues
        {
            get
            {
                return _dicDefaultValues;
            }
            set
            {
                _dicDefaultValues = value;
            }
        }

        public btProcesos()
        {
            Text = "Proceso configurable";

            // In profile-editing mode this class adds neither the configuration entry nor any
            // click behaviour.
            if (!brinoria.@global.EW_GLOBAL._EdicionPerfiles)
            {
                _OpcionConfiguracion = new List<string> { "Configurar proceso" };
                this.Click += new EventHandler(this.btProcesos_Click);
            }
        }

        public override void OpcionConfiguracion_Click(object sender, EventArgs e)
        {
            // The menu item is matched by its text, so this string must stay identical to the one
            // added to _OpcionConfiguracion in the constructor.
            if (sender.ToString() == "Configurar proceso")
            {
                new brinoria.formul.Forms.FormListado(this._NombreListado)._ShowDialog();
            }
        }

        public virtual void btProcesos_Click(object sender, EventArgs e)
        {
            // Starts true, so with no _Click_Before subscribers the process runs.
            bool _Ok = true;
            if (_Click_Before != null)
            {
                _Click_Before(ref _Ok);
            }
            if (_Ok == true)
            {
                FormListado frmListado = new FormListado(this._NombreListado);
                // The form may come back disposed or without a listing; then nothing is shown, but
                // _Click_After is still raised.
                if (!frmListado.IsDisposed && !frmListado.Disposing && frmListado._Listado != null)
                {
                    // Reading _NotifidorValores here creates the notifier if needed, which is what
                    // lets notificarValoresDefecto pass its null check afterwards.
                    frmListado._Listado.SubscribeValoresDefecto(_NotifidorValores);

                    // Defaults are sent only when the form has a _Pantalla value, and they are
                    // sent before the modal dialog opens.
                    if (!string.IsNullOrEmpty(frmListado._Pantalla))
                    {
                        notificarValoresDefecto();
                        frmListado._ShowDialog();
                    }
                }

                if (_Click_After != null)
                {
                    // _Ok is always true here, because this event is raised only inside the true
                    // branch; a vetoed click raises neither the dialog nor this event.
                    _Click_After(_Ok);
                }
            }
        }

        /// <summary>
        /// Wraps the range in a ConfiguradorFiltroVisual and defers to the config overload, so the
        /// same name rules apply; the single-value and list overloads below do the same.
        /// </summary>
        public void _SetDefaultValues(string tcNombreObjetoVisual, string tcDesdeValue, string tcHastaValue)
        {
            ConfiguradorFiltroVisual poConfig = new ConfiguradorFiltroVisual();
            poConfig._Desde = tcDesdeValue;
            poConfig._Hasta = tcHastaValue;

            _SetDefaultValues(tcNombreObjetoVisual, poConfig);
        }

        public void _SetDefaultValues(string tcNombreObjetoVisual, string tcUnicoValue)
        {
            ConfiguradorFiltroVisual poConfig = new ConfiguradorFiltroVisual();
            poConfig._Unico = tcUnicoValue;

            _SetDefaultValues(tcNombreObjetoVisual, poConfig);
        }

        public void _SetDefaultValues(string tcNombreObjetoVisual, List<string> tlisValues)
        {
            ConfiguradorFiltroVisual poConfig = new ConfiguradorFiltroVisual();
            poConfig._Lista = tlisValues;

            _SetDefaultValues(tcNombreObjetoVisual, poConfig);
        }

        public void _SetDefaultValues(string tcNombreObjetoVisual, int tnValue)
        {
            // A null, empty or whitespace-only name is ignored without error.
            if (String.IsNullOrWhiteSpace(tcNombreObjetoVisual))
            {
                return;
            }

            // Only trailing spaces are removed, so "Cliente  " and "Cliente" share a key while "
            // Cliente" does not.
            tcNombreObjetoVisual = tcNombreObjetoVisual.TrimEnd();

            if (_dicDefaultValues.ContainsKey(tcNombreObjetoVisual))
            {
                _dicDefaultValues[tcNombreObjetoVisual] = tnValue;
            }
            else
            {
                _dicDefaultValues.Add(tcNombreObjetoVisual, tnValue);
            }
        }

        public void _SetDefaultValues(string tcNombreObjetoVisual, decimal tnValue)
        {
            if (String.IsNullOrWhiteSpace(tcNombreObjetoVisual))
            {
                return;
            }

            tcNombreObjetoVisual = tcNombreObjetoVisual.TrimEnd();

            if (_dicDefaultValues.ContainsKey(tcNombreObjetoVisual))
            {
                _dicDefaultValues[tcNombreObjetoVisual] = tnValue;
            }
            else
            {
                _dicDefaultValues.Add(tcNombreObjetoVisual, tnValue);
            }
        }

        public void _SetDefaultValues(string tcNombreObjetoVisual, bool tlValue)
        {
            if (String.IsNullOrWhiteSpace(tcNombreObjetoVisual))
            {
                return;
            }

            tcNombreObjetoVisual = tcNombreObjetoVisual.TrimEnd();

            if (_dicDefaultValues.ContainsKey(tcNombreObjetoVisual))
            {
                _dicDefaultValues[tcNombreObjetoVisual] = tlValue;
            }
            else
            {
                _dicDefaultValues.Add(tcNombreObjetoVisual, tlValue);
            }
        }

        /// <summary>
        /// The config is stored as given, including null; nothing about it is checked here.
        /// </summary>
        public void _SetDefaultValues(string tcNombreObjetoVisual, ConfiguradorFiltroVisual toConfig)
        {
            if (String.IsNullOrWhiteSpace(tcNombreObjetoVisual))
            {
                return;
            }

            tcNombreObjetoVisual = tcNombreObjetoVisual.TrimEnd();

            if (_dicDefaultValues.ContainsKey(tcNombreObjetoVisual))
            {
                _dicDefaultValues[tcNombreObjetoVisual] = toConfig;
            }
            else
            {
                _dicDefaultValues.Add(tcNombreObjetoVisual, toConfig);
            }
        }

        private void notificarValoresDefecto()
        {
            // Nothing is sent when no defaults were stored; otherwise the whole dictionary goes
            // out in one ValoresEstablecidos notification.
            if (_oNotifidorValores != null && _dicDefaultValues != null && _dicDefaultValues.Count > 0)
            {
                _NotifidorValores.NotificacionValores(new ValoresEstablecidos(_dicDefaultValues));
            }
        }

        private void notificarFinNotificaciones()
        {
            // Checks the field, not the property, so disposing a button that was never clicked
            // does not create a notifier just to close it.
            if (_oNotifidorValores != null)
            {
                _NotifidorValores.NotificacionValoresCompletada();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Completion is announced only after the base disposal has run.
            notificarFinNotificaciones();
        }
    }
}
