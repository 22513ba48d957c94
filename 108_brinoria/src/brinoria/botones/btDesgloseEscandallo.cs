/*
 * A button that, on click, checks the bound document and the selected article, then opens a dialog
 * showing the article's escandallo breakdown for the grid's current line. Before any checks, the
 * click runs an optional before-hook that can cancel it. It then runs a chain of checks, and each
 * failure shows a warning and stops. After the dialog closes, the after-hook runs. The caller must
 * set _Documento, _GridArt and _Articulo before the button is clicked.
 */
using System;

namespace brinoria.botones
{
    /// <summary>
    /// Botón que muestra el desglose del escandallo
    /// </summary>
    public class btDesgloseEscandallo:brinoria.objetos.ewbutton,brinoria.interficies.IObjetoDocumento
    {

        #region IObjetoDocumento Members
        /// <summary>
        /// Backing store for the document. Because the property is dynamic, members such as _Numero
        /// and _Lineas are resolved at run time, so a null or unsuitable object fails only when
        /// clicked.
        /// </summary>
        private object _oDocumento=null;

        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento=value;
            }
        }

        #endregion

        #region;controles
        /// <summary>
        /// The current row index of this grid picks which document line is passed to the dialog, so
        /// it must be set and have a current row.
        /// </summary>
        public brinoria.docsven.UserControls.gridArtDocVenta _GridArt=null;
        #endregion

        #region;Eventos

        /// <summary>
        /// Subscribers receive the flag by reference and can set it to false to cancel the click
        /// before any check runs.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);

        public event _Click_Before_Handler _Click_Before=null;


        public delegate void _Click_After_Handler(bool tlOk);

        public event _Click_After_Handler _Click_After=null;
        #endregion

        /// <summary>
        /// Article code of the selected line; an empty or whitespace-only value stops the click
        /// with a warning.
        /// </summary>
        public string _Articulo="";

        #region;Constructores
        public btDesgloseEscandallo()
        {
            Text="Desglose del escandallo";
            this.Click+=new EventHandler(btDesgloseEscandallo_Click);
            _ControlTerminalSeguridad=true;
        }
        #endregion

        #region;públicas

        public void btDesgloseEscandallo_Click(object sender,EventArgs e)
        {
            Boolean lExec=true;
            string lsMsg=string.Empty;
            System.Data.DataTable ldt=new System.Data.DataTable();

            if(_Click_Before!=null)
            {
                _Click_Before(ref lExec);
            }

            if(!lExec)
            {
                return;
            }

            // Unlike the later checks, this one returns without showing a message here.
            if(!_PermitirEnTerminalIndependiente(_Documento))
            {
                return;
            }

            if(string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._MessageBox("Es necesario entrar el número del documento.",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning,
                System.Windows.Forms.MessageBoxDefaultButton.Button1,
                System.Windows.Forms.DialogResult.OK
                );
                return;
            }

            if(_Documento._Documento_Vacio())
            {
                _Documento._MessageBox("El documento no tiene ninguna línea.",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning,
                System.Windows.Forms.MessageBoxDefaultButton.Button1,
                System.Windows.Forms.DialogResult.OK
                );
                return;
            }

            if(_Articulo.Trim()=="")
            {
                _Documento._MessageBox("La linea seleccionada no contiene ningún artículo.",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning,
                System.Windows.Forms.MessageBoxDefaultButton.Button1,
                System.Windows.Forms.DialogResult.OK
                );
                return;
            }

            // Fetches the escandallo rows for the article; only whether any rows come back is used
            // below.
            brinoria.db.DB.SQLExec(string.Format(
            "SELECT * FROM {0} WHERE articulo = {1} ",
            brinoria.db.DB.SQLDatabase("GESTION","escandal"),
            brinoria.db.DB.SQLString(_Articulo)
            ),
           ref ldt);

            if(ldt.Rows.Count==0)
            {
                _Documento._MessageBox("Este artículo no tiene definido ningún escandallo.",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning,
                System.Windows.Forms.MessageBoxDefaultButton.Button1,
                System.Windows.Forms.DialogResult.OK
                );
                return;
            }

            // A nonzero desglose field means the components already appear as document lines, so
            // the dialog is not shown; for example, a value of 1 gives the warning, while 0
            // continues.
            if(Convert.ToInt32(new brinoria.articulo.Articulo(_Articulo,"","")._Campo("desglose"))!=0)
            {
                _Documento._MessageBox("El desglose de este artículo está incluido en las líneas del albarán.",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning,
                System.Windows.Forms.MessageBoxDefaultButton.Button1,
                System.Windows.Forms.DialogResult.OK
                );
                return;
            }

            brinoria.formul.Forms.frmEscandalloLineaDoc lfrm=new brinoria.formul.Forms.frmEscandalloLineaDoc();

            lfrm._Documento=_Documento;

            // Uses the grid row index directly as the index into _Lineas, so grid rows and
            // document lines must be in the same order.
            lfrm._Linea=_Documento._Lineas[_GridArt._Grid.CurrentRow.Index]._Linea;
            lfrm._ShowDialog();

            // lExec is true at this point because a false value returned earlier, so the
            // after-hook always receives true.
            if(lExec && _Click_After!=null)
            {
                _Click_After(lExec);
            }
        }
        #endregion
    }
}
