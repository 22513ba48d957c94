/*
 * Shows a 26x26 user control holding one docked image, with the icon, tooltip text and click
 * behaviour supplied by subclasses. A click on the image calls the public _Click, which forwards
 * to the subclass's DoClick and returns its boolean result. The image's own click handler ignores
 * that result. The icon and tooltip are read only once, when the control is first created, so the
 * subclass getters must work by then. The form passed to the constructor is kept in _Form for
 * subclasses to use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.db;


namespace brinoria.formul.ButtonsPanelSage
{
	/// <summary>
	/// Base para la definición de botones específicos
	/// </summary>
	public abstract class BaseButtonSagePanel : System.Windows.Forms.UserControl , brinoria.interficies.IButtonBarraHerram
	{
		private System.ComponentModel.IContainer components;
		private brinoria.objetos.ewImagen ewImagen1;

		public  abstract string _Tooltip { get;}
		public  abstract Bitmap _Icon { get;}
		protected abstract bool DoClick(object sender);

		protected System.Windows.Forms.ToolTip _oToolTip = new ToolTip();
		protected FormBase _Form {get;set;}
		internal brinoria.formul.UserControls.InfoSideBar _Parent {get;set;}
		/// <summary>
		/// Permite acceder a la imagen del botón para añadir más eventos si es necesario
		/// </summary>
		protected ewImagen _Image 
		{
			get 
			{
				return ewImagen1;
			}
		}


		
		/// <summary>
		/// Runs after InitializeComponent has built ewImagen1, so the abstract _Icon and _Tooltip
		/// overrides are read here and not in the base constructor.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			ewImagen1.BackgroundImage = _Icon;
			ewImagen1.BackgroundImageLayout = ImageLayout.Center;
			_oToolTip.SetToolTip(ewImagen1, _Tooltip);
		}

		public bool  _Click(object sender)
		{
			return DoClick(sender);
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so the image exists before _Form is set.
		/// </summary>
		public BaseButtonSagePanel(FormBase toForm) :  this()
		{
			_Form = toForm;
		}

		public BaseButtonSagePanel()
		{
		    InitializeComponent();
		}

		~BaseButtonSagePanel()
		{
			_Form = null;
			_Parent = null;
			_oToolTip = null;
		}

		#region FormEvents (Se sobreentiende que la clase heredera implementará sus propios eventos)

		private void ewImagen1_Click(object sender, System.EventArgs e)
		{
			_Click(sender);
		}
		#endregion

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.ewImagen1 = new brinoria.objetos.ewImagen();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagen1)).BeginInit();
            this.SuspendLayout();
            // 
            // ewImagen1
            // 
            this.ewImagen1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ewImagen1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewImagen1.Location = new System.Drawing.Point(0, 0);
            this.ewImagen1.Margin = new System.Windows.Forms.Padding(0);
            this.ewImagen1.Name = "ewImagen1";
            this.ewImagen1.Size = new System.Drawing.Size(26, 26);
            this.ewImagen1.TabIndex = 0;
            this.ewImagen1.TabStop = false;
            this.ewImagen1.Click += new System.EventHandler(this.ewImagen1_Click);
            // 
            // BaseButtonSagePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewImagen1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BaseButtonSagePanel";
            this.Size = new System.Drawing.Size(26, 26);
            ((System.ComponentModel.ISupportInitialize)(this.ewImagen1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
