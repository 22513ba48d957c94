/*
 * Rich text box whose colors follow the style settings held by a private ewtextbox instance. When
 * styles are enabled, it uses the locked or normal background and foreground depending on
 * ReadOnly. When they are disabled, it restores the colors it had at construction. Both
 * constructors set an Arial 9.5 font outside design mode, record the starting colors and then
 * apply the style, and every later ReadOnly change reapplies it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Security.Permissions;
using System.Xml.Serialization;

namespace brinoria.objetos.Clases
{
    /// <summary>
    /// Cuadro de texto enriquecido que aplica los colores de estilo de la aplicación según esté o no bloqueado.
    /// </summary>
    public class ewRichTextBox : RichTextBox
    {
        /// <summary>
        /// Serves only as a source of style settings; its _PropiedadesDeEstilos provides every
        /// color and the on/off flag that _AplicarEstilo reads.
        /// </summary>
        ewtextbox _oewtextbox = new ewtextbox();

        private Color _oBackColor;
        private Color _oForeColor;

        private IContainer components;

        /// <summary>
        /// Inicializa una nueva instancia de la clase ewRichTextBox.
        /// </summary>
        public ewRichTextBox()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                this.Font = new Font("Arial", 9.5f);
            }

            // Captured after the font is set but before _AplicarEstilo runs, so these hold the
            // control's own colors before any style color replaces them; they are restored when
            // styles are disabled.
            _oBackColor = this.BackColor;
            _oForeColor = this.ForeColor;

            _AplicarEstilo();
        }
        /// <summary>
        /// Inicializa una nueva instancia de la clase ewRichTextBox.
        /// </summary>
        public ewRichTextBox(System.ComponentModel.IContainer container)
        {
            // Adding the control to the container lets the container dispose it along with its
            // other components.
            container.Add(this);

            InitializeComponent();

            if (!this.DesignMode)
            {
                this.Font = new Font("Arial", 9.5f);
            }

            _oBackColor = this.BackColor;
            _oForeColor = this.ForeColor;

            _AplicarEstilo();
        }

        /// <summary>
        /// Obtiene o establece la fuente del texto.
        /// </summary>
        [Category("Varios")]
        [DefaultValue("Arial, 9.5f")]
        [Browsable(true)]
        [Description("Fuente del texto")]
        public Font _Font
        {
            get
            {
                return this.Font;
            }
            set
            {
                this.Font = value;

                // Refresh repaints at once, so the new font shows without waiting for the next
                // paint.
                this.Refresh();
            }
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);

            // Runs after the base has raised ReadOnlyChanged, so toggling ReadOnly swaps between
            // the locked and normal style colors.
            _AplicarEstilo();
        }

        /// <summary>
        /// Picks one of three outcomes: styles enabled and ReadOnly gives the locked colors, styles
        /// enabled and editable gives the normal style colors, and styles disabled restores the
        /// colors saved in the constructor.
        /// </summary>
        private void _AplicarEstilo()
        {
            if (_oewtextbox._PropiedadesDeEstilos._AplicarEstilos)
            {
                if (this.ReadOnly == true)
                {
                    this.BackColor = _oewtextbox._PropiedadesDeEstilos._ColorFondoBloqueado;
                    this.ForeColor = _oewtextbox._PropiedadesDeEstilos._ColorFuenteBloqueado;
                    return;
                }

                this.BackColor = _oewtextbox._PropiedadesDeEstilos._ColorFondo;
                this.ForeColor = _oewtextbox._PropiedadesDeEstilos._ColorFuente;
                return;
            }
            this.BackColor = _oBackColor;
            this.ForeColor = _oForeColor;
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
            components = new System.ComponentModel.Container();
        }
    }
}
