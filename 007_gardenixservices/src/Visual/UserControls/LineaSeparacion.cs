using System;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.formul;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.interficies;
using System.Data.SqlClient;

namespace gardenix.services.Visual.UserControls
{
    /// <summary>
    /// Menu entry that draws a separator line: the title is always "-" and any value assigned to it
    /// is ignored.
    /// </summary>
    public class LineaSeparacion : ewbutton, IAddonBotonMenuDoc
    {
        private System.ComponentModel.IContainer components;
        public String _Menu { get; set; }
        public String _TituloMenu { get { return "-"; } set { } }
        public object _Documento { get; set; }
        /// <summary>
        /// Only the component container is created; the button needs no other setup.
        /// </summary>
        public LineaSeparacion():base()
		{
			
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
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
			this.components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
