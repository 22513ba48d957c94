/*
 * A 200 by 200 image stamp control built on ewSello that shows the "charged" stamp picture and can
 * keep a reference to the document it is stamped on. Callers ask _UsarSelloCobrado whether a
 * document type should get this stamp.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    public class ewSelloCobrado : ewSello, brinoria.interficies.IObjetoDocumento
    {
        /// <summary>
        /// Set by the one-argument constructor or through _Documento; stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private object _oDocumento;
        private System.ComponentModel.IContainer components;

        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public ewSelloCobrado()
        {
            this.Size = new System.Drawing.Size(200, 200);
            this._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Imagen;

            this._Imagen = brinoria.images.Properties.Resources.stamp_charged;
        }


        public ewSelloCobrado(object toDocumento)
        {
            this.Size = new System.Drawing.Size(200, 200);
            this._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Imagen;

            this._Imagen = brinoria.images.Properties.Resources.stamp_charged;
            this._oDocumento = toDocumento;
        }

        /// <summary>
        /// Only the Ticket document type returns true; every other enum value falls to the default
        /// branch and returns false.
        /// </summary>
        public  bool _UsarSelloCobrado(brinoria.docsven.eTipoDocumento teTipoDoc)
        {
            bool _bResultado = false;


            switch (teTipoDoc)
            {

                case brinoria.docsven.eTipoDocumento.Ticket:
                    _bResultado = true;
                    break;
                default:
                    _bResultado = false;
                    break;
            }

            return _bResultado;

        }

        protected  override void Dispose(bool disposing)
        {
            // The container is only created in InitializeComponent, so the null check skips
            // disposal when no container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           
        }

    }
}
