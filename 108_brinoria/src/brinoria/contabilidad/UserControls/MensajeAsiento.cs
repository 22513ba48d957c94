/*
 * A user control that shows a checkbox for the entry's automatic tax proposal and a tooltip that
 * displays info messages while that box is checked. _Binding ties the checkbox to
 * _PropuestaAutomatica on whatever _Asiento holds at that moment, so it must be called again if
 * _Asiento is replaced. _RefreshMensaje builds the tooltip text, and _Cancel clears it.
 */
using brinoria.ewbase;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.objetos;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace brinoria.contabilidad.UserControls
{
    public class MensajeAsiento : UserControl
    {
        private IAsientos _oAsiento;
        private IContainer components;
        private ewcheckbox chkPropuesta;
        private ewToolTip ewToolTipMensaje;

        public IAsientos _Asiento
        {
            get { return _oAsiento; }
            set { _oAsiento = value; }
        }

        public MensajeAsiento()
        {
            InitializeComponent();
        }

        public MensajeAsiento(IAsientos toAsiento)
        {
            InitializeComponent();

            _Asiento = toAsiento;
        }

        #region METODOS
        /// <summary>
        /// Returns without showing anything unless the box is checked and the message is of type
        /// Info. If the tooltip is active, its current text for this control is kept above the new
        /// text unless it matches the new description after trimming; for example, current "A" and
        /// new "B" shows "A", a newline, then "B". The old tip is removed before the new one is
        /// shown at the control's top-left corner for 10000 ms.
        /// </summary>
        public void _RefreshMensaje(Mensaje toMensaje)
        {
            string sToolTipCurrentDescripcion = "";

            if (!chkPropuesta.Checked)
                return;

            if (toMensaje._Tipo != TipoMensaje.Info)
                return;

            if (ewToolTipMensaje.Active)
            {
                sToolTipCurrentDescripcion = ewToolTipMensaje.GetToolTip(this).Trim();

                if (sToolTipCurrentDescripcion == toMensaje._Descripcion.Trim())
                    sToolTipCurrentDescripcion = "";

                if (!string.IsNullOrWhiteSpace(sToolTipCurrentDescripcion))
                    sToolTipCurrentDescripcion += System.Environment.NewLine;

                this._Cancel();
            }

            ewToolTipMensaje.ToolTipIcon = ToolTipIcon.Info;
            ewToolTipMensaje.ToolTipTitle = "Propuesta automática";
            ewToolTipMensaje.Show(System.Environment.NewLine + sToolTipCurrentDescripcion + toMensaje._Descripcion + System.Environment.NewLine, this, 0, 0, 10000);
        }

        public void _Cancel()
        {
            ewToolTipMensaje.RemoveAll();
        }

        /// <summary>
        /// Clearing first stops repeated calls from adding a second binding on "Checked", which
        /// WinForms rejects. Formatting is enabled on the new binding.
        /// </summary>
        public void _Binding()
        {
            if (chkPropuesta.DataBindings.Count>0)
            {
                chkPropuesta.DataBindings.Clear();
            }

            chkPropuesta.DataBindings.Add("Checked", _oAsiento, "_PropuestaAutomatica", true);
        }

        /// <summary>
        /// Returns early when the checkbox already holds the requested value.
        /// </summary>
        public void _ActivarPropuesta(bool tlValor = true)
        {
            if (chkPropuesta.Checked == tlValor)
                return;

            chkPropuesta.Checked = tlValor;
        }

        #endregion METODOS

        protected override void Dispose(bool disposing)
        {
            this.ewToolTipMensaje.RemoveAll();
            this.ewToolTipMensaje.Dispose();

            this.chkPropuesta.Dispose();

            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkPropuesta = new ewcheckbox();
            this.ewToolTipMensaje = new ewToolTip();
            this.SuspendLayout();
            //
            // chkPropuesta
            //
            this.chkPropuesta._GuardarEnSettings = false;
            this.chkPropuesta._OpcionConfiguracion = "";
            this.chkPropuesta._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.chkPropuesta._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.chkPropuesta.AutoSize = true;
            this.chkPropuesta.Font = new Font("Segoe UI", 9.5F);
            this.chkPropuesta.Location = new Point(3, 3);
            this.chkPropuesta.Name = "chkPropuesta";
            this.chkPropuesta.Size = new Size(237, 21);
            this.chkPropuesta.TabIndex = 0;
            this.chkPropuesta.Text = "Propuesta automática de impuestos";
            this.chkPropuesta.UseVisualStyleBackColor = true;
            //
            // MensajeAsiento
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.chkPropuesta);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Margin = new Padding(0);
            this.Name = "MensajeAsiento";
            this.Size = new Size(244, 27);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
