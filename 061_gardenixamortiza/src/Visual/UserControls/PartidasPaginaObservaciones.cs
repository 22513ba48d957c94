/*
 * Shows a titled rich text box for a record's observations, binds its text to the record's
 * _Observacion property, and switches it between editable and read-only. The record and owning
 * form come in through the second constructor, which _Binding relies on.
 */
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.formul;
using System.ComponentModel;
using brinoria.db;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.amortiza.Visual.UserControls
{
	public class PartidasPaginaObservaciones : PaginaManteBase, ITabMante
	{
		public PartidasPaginaObservaciones()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Only outside design mode are control events wired and _ewMante and _oForm stored, so the
		/// designer can build the page without a record.
		/// </summary>
		public PartidasPaginaObservaciones(ewMante toPartida, FormBase loForm = null)
		{
			InitializeComponent();

			if (!DesignMode)
			{
				eventosControles();
				//Set de _ewMante y _oForm
				_ewMante = toPartida;
				_oForm = loForm;

				//Constructor del User Control
				constructorVarios();

			}
		}

		private void constructorVarios()
		{
		}

		public override void _BloquearControles(bool llReadOnlyPaginas)
		{
			this.txtObservaciones.ReadOnly = llReadOnlyPaginas;
			// Read-only uses the default control background color and editable uses white, so the
			// locked state is visible.
			this.txtObservaciones.BackColor = llReadOnlyPaginas ? Control.DefaultBackColor : System.Drawing.Color.White;
		}

		public override void _Binding()
		{
			// Binds the box's Text to _Observacion on _ewMante, so _ewMante must already be set,
			// as the second constructor does.
			bindearControlPropiedadMante(txtObservaciones, _ewMante, "Text", "_Observacion");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtObservaciones = new System.Windows.Forms.RichTextBox();
            this.ewPanelTituloObservacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloObservacion.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtObservaciones
            // 
            this.txtObservaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtObservaciones.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtObservaciones.Location = new System.Drawing.Point(7, 33);
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.Size = new System.Drawing.Size(735, 307);
            this.txtObservaciones.TabIndex = 6;
            this.txtObservaciones.Text = "";
            // 
            // ewPanelTituloObservacion
            // 
            this.ewPanelTituloObservacion.AllowDrop = true;
            this.ewPanelTituloObservacion._Panel.AllowDrop = true;
            this.ewPanelTituloObservacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloObservacion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloObservacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloObservacion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloObservacion._Panel.Name = "_Panel";
            this.ewPanelTituloObservacion._Panel.Size = new System.Drawing.Size(750, 30);
            this.ewPanelTituloObservacion._Panel.TabIndex = 1;
            this.ewPanelTituloObservacion._Titulo = "Observaciones";
            this.ewPanelTituloObservacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloObservacion.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloObservacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloObservacion.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloObservacion.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloObservacion.Name = "ewPanelTituloObservacion";
            this.ewPanelTituloObservacion.Size = new System.Drawing.Size(750, 30);
            this.ewPanelTituloObservacion.TabIndex = 7;
            // 
            // PartidasPaginaObservaciones
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTituloObservacion);
            this.Controls.Add(this.txtObservaciones);
            this.Name = "PartidasPaginaObservaciones";
            this.Size = new System.Drawing.Size(750, 384);
            this.ewPanelTituloObservacion.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        private IContainer components;
        private RichTextBox txtObservaciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloObservacion;
    }
}
