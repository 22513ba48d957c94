/*
 * A maintenance form for note definitions, built on FormMante. The constructor gives the name box
 * a provisional width, and OnShown later replaces it with a width fitted to the configured name
 * length. _PrepararMenu adds an "Exportar a Word" entry to the base context menu. That entry's
 * handler sends the name box text to FUNCTIONS.ExportarTextoAWord, or sends _ewMante._Nombre when
 * the box is blank.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.objetos;
using brinoria.@global;

using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.formul.Forms
{
	/// <summary>
	/// Formulario (frmDefinicionNotas)
	/// 2009/11/20 13:15:07
	/// </summary>
	public partial class frmDefinicionNotas : FormMante
        {
        /* *********************************************************************
            Constructores
           *********************************************************************/
        /// <summary>
        /// Constructor por defecto
        /// </summary>
		public frmDefinicionNotas()
		{
			InitializeComponent();
			_Relleno = '0';
			ewtextboxNombre.Size = new System.Drawing.Size(500, ewtextboxNombre.Size.Height);
        }

        /************************************************************************
         * Menu
         ************************************************************************/

        /// <summary>
        /// Exportar a un documento Word
        /// </summary>
        private void _Exportar_Word()
        {
            // If both the box and _ewMante._Nombre are blank or whitespace, nothing is exported.
            string wsTexto= ewtextboxNombre.Text;
            if (string.IsNullOrWhiteSpace(wsTexto))
            {
                if (string.IsNullOrWhiteSpace(_ewMante._Nombre))
                    return;

                wsTexto = _ewMante._Nombre;
            }
            brinoria.functions.FUNCTIONS.ExportarTextoAWord(wsTexto);
        }

        /// <summary>
        /// Word
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ltsiWord_Click(object sender, EventArgs e)
        {
            _Exportar_Word();
        }

        /************************************************************************
         * Eventos FRM
         ************************************************************************/

        /// <summary>
        /// Form shown event handler
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (!DesignMode)
            {
                // Courier New is fixed-width, so a string of N 'H' characters measures the width
                // of any N-character name.
                ewtextboxNombre.Font = new Font("Courier New", ewtextboxNombre.Font.Size);
                int wiLenCampoNombre = 50;
                int wiAnchoNombre    = 500;
                // The starting value of 50 is always overwritten here, and a configured length of
                // 0 falls back to 50.
                wiLenCampoNombre     = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo));
                if (wiLenCampoNombre == 0)
                    wiLenCampoNombre = 50;

                // Example: if the text measures 350 px and the scroll bar is 17 px, this gives
                // 367, and adding 8 sets the box to 375.
                wiAnchoNombre = Convert.ToInt32(TextRenderer.MeasureText(new string('H', wiLenCampoNombre), ewtextboxNombre.Font).Width) + SystemInformation.VerticalScrollBarWidth;

                ewtextboxNombre.Width = wiAnchoNombre + 8;

                // When the box runs past the form's right edge, the form is widened so the right
                // margin matches the left one. Example: Left 100 and Width 600 give a form width
                // of 800.
                if (ewtextboxNombre.Width + ewtextboxNombre.Left > this.Width)
                {
                    this.Width = (ewtextboxNombre.Width + 2 * ewtextboxNombre.Left);
                }
            }
        }

        /// <summary>
        /// Preparar el menú
        /// </summary>
        /// <param name="toMenuStrip"></param>
        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);

            toMenuStrip.Items.Add("Exportar a Word");
            // Add appends the item, so Count - 1 indexes the one just created.
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name   = "ExportarWord";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(ltsiWord_Click);
        }

        private void tpGeneral_Click(object sender, EventArgs e)
        {

        }
	}
}
