/*
 * A tool strip label that observes AvisoEntidad notifications and shows each one's text, tooltip
 * and colour. Outside design mode the constructor gives it a fixed 150-wide, top-right, empty red
 * look until the first notification arrives. Errors go to the database error log, and completion
 * disposes the held subscription, if there is one.
 */
using gardenix.rgpd.Negocio.Clases;
using brinoria.botones;
using System;
using System.ComponentModel;

namespace gardenix.rgpd.Visual.UserControls
{
    public class ToolStripAddonLabelRgpd : ToolStripLabelAddon, IObserver<AvisoEntidad>
    {
        private IDisposable unsubscriber;
        /// <summary>
        /// Created by InitializeComponent and disposed only on explicit disposal in Dispose(true).
        /// </summary>
        private IContainer components;

        public ToolStripAddonLabelRgpd()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                // AutoSize is switched off before Width is set so that the 150 width is applied.
                AutoSize = false;
                Width = 150;
                Position = TBoton.Posicion.TopRight;
                Name = "lblAvisoEntidad";
                // Starts blank, so nothing shows until OnNext supplies a text.
                Text = "";
                ForeColor = System.Drawing.Color.Red;
            }
        }

        #region IObserver<T>

        /// <summary>
        /// Every notification overwrites colour, text and tooltip together, so the last one
        /// received is what is shown.
        /// </summary>
        public void OnNext(AvisoEntidad toAvisoEntidad)
        {
            ForeColor = toAvisoEntidad._ForeColor;
            Text = toAvisoEntidad._Texto;
            ToolTipText = toAvisoEntidad._ToolTipText;
        }

        /// <summary>
        /// The label keeps the last text it showed after completion.
        /// </summary>
        public void OnCompleted()
        {
            UnsubscribeValoresDefecto();
        }

        /// <summary>
        /// The exception is logged; the label's text and colour stay as they were.
        /// </summary>
        public void OnError(Exception toException)
        {
            brinoria.db.DB.Registrar_Error(toException);
        }

        #endregion IObserver<T>

        /// <summary>
        /// unsubscriber is never assigned in this class, so completion disposes it only when it has
        /// been set.
        /// </summary>
        public virtual void UnsubscribeValoresDefecto()
        {
            unsubscriber?.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
