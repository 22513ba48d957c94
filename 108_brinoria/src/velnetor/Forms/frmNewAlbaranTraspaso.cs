/*
 * Transfer delivery note form built on frmAlbaranTraspaso that loads or numbers a document when
 * Enter is pressed in txtNumero. Setting Documento rebuilds the base form through
 * _Constructor_Base only when a different value is assigned. On Enter, a blank box takes the
 * number from _Suma_Numero and any other text is used as typed. Binding, refresh and control
 * locking then run in that order. The protected _Cargar_Documento reloads the current number after
 * _Abandonar_Documento agrees, and _SetNombreColumnas maps grid column roles to line property
 * names.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.images.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace velnetor.Forms
{
    #region (class) frmNewAlbaranTraspaso

    public class frmNewAlbaranTraspaso : frmAlbaranTraspaso
    {
        #region (class) Propiedades

        public brinoria.ewbase.ewMante _ewMante;

        private System.ComponentModel.IContainer components;

        #region (property) Documento
        /// <summary>
        /// Indica el AlbaranTraspaso que esta asociada a este formulario.
        /// </summary>
        public new dynamic Documento
        {
            set
            {
                // Assigning the value already held skips _Constructor_Base, so the form is not
                // rebuilt.
                if (_oDocumento != value)
                {
                    _oDocumento = value;
                    _Constructor_Base(value);
                }
            }

            get
            {
                return _oDocumento;
            }
        }
        #endregion
        #endregion
        #region (class) Controles de Datos
        #endregion
        #region (class) Campos sin Registro
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor dels la 'frmNewAlbaranTraspaso' con el registro por defecto.
        /// </summary>
        public frmNewAlbaranTraspaso()
        {
            // Both constructors attach the same handler, so Enter in the number box works whether
            // the form starts empty or with a document.
            txtNumero.KeyPress += TxtNumero_KeyPress;
        }

        private void TxtNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the Enter key, and every other key passes through untouched.
            if (e.KeyChar == '\r')
            {
                // Whitespace counts as empty, so "  " takes the next number from _Suma_Numero
                // instead of being stored.
                if (string.IsNullOrWhiteSpace(txtNumero.Text))
                {
                    Documento._Numero = Documento._Suma_Numero();
                }
                else
                {
                    Documento._Numero = txtNumero.Text;
                }

                _Binding();
                _Refrescar_Controles(null);
                _Bloquear_Controles();
            }
        }

        /// <summary>
        /// Constructor dels la 'frmNewAlbaranTraspaso' con un registro.
        /// </summary>
        /// <param name="toDocumento">Registro en el que se basara la informacion del formulario.</param>
        public frmNewAlbaranTraspaso(AlbaranTraspaso toDocumento) : base(toDocumento)
        {
            txtNumero.KeyPress += TxtNumero_KeyPress;
        }
        #endregion

        #region Metodos Privados
        private void New()
        {
            if (Documento != null) { Documento._New(); }
            txtNumero.Focus();
        }
        #endregion

        #region Metodos Base
        /// <summary>
        /// Carga del documento.
        /// </summary>
        protected override void _Cargar_Documento(bool tlNavegacion = false)
        {

            // The number is read before the checks and written back before _Load, so the reload
            // uses the number held when loading started.
            string lcNumero = _Documento._Numero;
            // A state of zero means there is nothing to load, and the method leaves without
            // touching the document.
            if (_EstadoDocumento == 0)
            {
                return;
            }

            // When _Abandonar_Documento returns false the current document stays as it is and
            // nothing is reloaded.
            if (!_oDocumento._Abandonar_Documento())
            {
                return;
            }

            // Carga con los datos de ese registro.
            _EstadoDocumento = EstadosDocumento.HayDocumento;
            _Documento._Numero = lcNumero;
            _Documento._Load();
            _Binding();
            _Bloquear_Controles();
            _Refrescar_Observaciones();
        }

        protected override void _Configurar_Documento_Columnas_Grid()
        {

            // In the designer the buttons keep their designed visibility and images, because these
            // settings run only at run time.
            if (!DesignMode)
            {
                btLectura.Visible = _Mostrar_Boton_Lectura_Automatica;
                btArt0.Visible = _Mostrar_Boton_Incluir_ArticulosA0;

                btLectura.Image = Resources.doc_lectura_automatica;
                btArt0.Image = Resources.doc_incluir_articulos_a_cero;
                btEtiquetasArt.Image = Resources.rates;

            }
        }

        protected override void _Configurar_Columnas()
        {
        }

        protected internal override void _SetNombreColumnas()
        {
            // Coste is set on NombreColumnasAlbTraspaso, while the other roles are set on
            // NombreColumnas.
            NombreColumnas.Articulo = "_Articulo";
            NombreColumnas.Definicion = "_Nombre";
            NombreColumnas.Unidades = "_Unidades";
            NombreColumnas.Talla = "_Talla";
            NombreColumnas.Color = "_Color";
            NombreColumnas.Cajas = "_Cajas";
            NombreColumnas.Peso = "_Peso";
            NombreColumnasAlbTraspaso.Coste = "_Coste";
        }

        protected override void _MantegridLinies__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {

        }

        /// <summary>
        /// En el mantenimiento de las lineas
        /// </summary>
        protected override void _MantegridLinies__DataSource_Row_New_Event(int tnInsertLinea)
        {
            // Adding a line locks the controls again, while the delete handler above does nothing.
            _Bloquear_Controles();
        }
        #endregion
        #region Metodo Public
        /// <summary>
        /// Refresco del formulario.
        /// </summary>
        public void _Refresh()
        {
            _Binding();
        }

        /// <summary>
        /// A call with no arguments binds to this empty overload rather than to the override,
        /// because the override's parameter is optional.
        /// </summary>
        public void _Cargar_Documento()
        {
        }
        #endregion

        #region (class) Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal when it exists, and base
            // disposal always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ewpanel1.SuspendLayout();
            ewPanelBorderCabecera._Panel.SuspendLayout();
            ewPanelContenido.SuspendLayout();
            ewpanelLineas.SuspendLayout();
            ewpanelLineasInterior.SuspendLayout();
            ewpanelCabecera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_oErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // _btManteFicticio
            // 
            _btManteFicticio._PropiedadesDeEstilos._AplicarEstilos = false;
            _btManteFicticio.FlatAppearance.BorderSize = 0;
            // 
            // btBrowArticulo
            // 
            btBrowArticulo._PropiedadesDeEstilos._AplicarEstilos = false;
            btBrowArticulo._PropiedadesDeEstilos._ColorTransparenteImagen = Color.White;
            btBrowArticulo.FlatAppearance.BorderSize = 0;
            // 
            // btManteArticulo
            // 
            btManteArticulo._PropiedadesDeEstilos._AplicarEstilos = false;
            btManteArticulo.FlatAppearance.BorderSize = 0;
            // 
            // btNuevo
            // 
            btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            btNuevo._PropiedadesDeEstilos._ColorBorde = Color.White;
            btNuevo._PropiedadesDeEstilos._ColorFondoClaro = Color.White;
            btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = Color.White;
            btNuevo._PropiedadesDeEstilos._ColorFuente = Color.Black;
            btNuevo.FlatAppearance.BorderSize = 0;
            // 
            // btBorrar
            // 
            btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            btBorrar.FlatAppearance.BorderSize = 0;
            // 
            // btImprimir
            // 
            btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            btImprimir.FlatAppearance.BorderSize = 0;
            // 
            // btSalir
            // 
            btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            btSalir.FlatAppearance.BorderSize = 0;
            // 
            // frmNewAlbaranTraspaso
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1015, 636);
            Name = "frmNewAlbaranTraspaso";
            Text = "frmNewAlbaranTraspaso";
            Controls.SetChildIndex(ewPanelBorderCabecera, 0);
            Controls.SetChildIndex(ewpanelLineas, 0);
            ewpanel1.ResumeLayout(false);
            ewPanelBorderCabecera._Panel.ResumeLayout(false);
            ewPanelContenido.ResumeLayout(false);
            ewPanelContenido.PerformLayout();
            ewpanelLineas.ResumeLayout(false);
            ewpanelLineasInterior.ResumeLayout(false);
            ewpanelCabecera.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)_oErrorProvider).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
    #endregion
}
