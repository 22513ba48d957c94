/*
 * Three hidden image stamps are defined here, and they differ only in name and picture. Each
 * constructor goes through ConstructorPrivado, which sets a 200x200 size, marks the stamp as an
 * image type and picks a test or normal picture from the result of
 * FunctionsFactuCert._EsEmpresaDemo. The constructor that takes a document runs that setup first
 * and then stores the document in the base class's _Documento field.
 */
using brinoria.objetos.UserControls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Clases;
using System.Windows.Forms.VisualStyles;

namespace gardenix.factucert.Visual.UserControls
{
    public class SelloFactCertifEnv : SelloBaseVerifactu
    {
        private System.ComponentModel.IContainer components;

        public SelloFactCertifEnv()
        {
            ConstructorPrivado();
        }

        /// <summary>
        /// Setup runs before the document is assigned, so ConstructorPrivado works without any
        /// document; passing null stores null in _Documento.
        /// </summary>
        public SelloFactCertifEnv(object toDocumento)
        {
            ConstructorPrivado();
            //  Documento
            base._Documento = toDocumento;
        }

        //  Se define real el tamaño del control
        private void ConstructorPrivado()
        {
            Name = "SelloFactCertifEnv";
            // Every instance starts at 200x200, whichever constructor builds it.
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            // The demo check runs once, when the control is built, so the chosen picture stays
            // until something else sets _Imagen.
            base._Imagen =
                FunctionsFactuCert._EsEmpresaDemo("") ?
                Properties.Resources.sello_FactCertifEnvPruebas :
                Properties.Resources.sello_FactCertifEnv;
            // The stamp starts hidden, so code outside this constructor must set Visible to show
            // it.
            Visible = false;
        }

        /// <summary>
        /// The components container is released only on explicit disposal and only when it exists,
        /// while the base cleanup runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelloFactCertifEnv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SelloFactCertifEnv";
            this.Size = new System.Drawing.Size(161, 150);
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// The setup matches SelloFactCertifEnv, with its own name and ticket pictures.
    /// </summary>
    public class SelloTickCertifEnv : SelloBaseVerifactu
    {
        private System.ComponentModel.IContainer components;

        public SelloTickCertifEnv()
        {
            ConstructorPrivado();
        }

        public SelloTickCertifEnv(object toDocumento)
        {
            ConstructorPrivado();
            //  Documento
            base._Documento = toDocumento;
        }

        //  Se define real el tamaño del control
        private void ConstructorPrivado()
        {
            Name = "SelloTickCertifEnv";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            // A demo company gets the test version of the ticket picture, and any other company
            // gets the normal one.
            base._Imagen =
                FunctionsFactuCert._EsEmpresaDemo("") ?
                Properties.Resources.sello_TickCertifEnvPruebas :
                Properties.Resources.sello_TickCertifEnv;
            Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelloTickCertifEnv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SelloTickCertifEnv";
            this.Size = new System.Drawing.Size(161, 150);
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// The setup matches the other stamps, with its own name and the annulled-document pictures.
    /// </summary>
    public class SelloAnuladaEnv : SelloBaseVerifactu
    {
        private System.ComponentModel.IContainer components;

        public SelloAnuladaEnv()
        {
            ConstructorPrivado();
        }

        public SelloAnuladaEnv(object toDocumento)
        {
            ConstructorPrivado();
            //  Documento
            base._Documento = toDocumento;
        }

        //  Se define real el tamaño del control
        private void ConstructorPrivado()
        {
            Name = "SelloAnuladaEnv";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            // The demo check chooses between the test and normal annulled pictures in the same way
            // as the other stamps.
            base._Imagen =
                FunctionsFactuCert._EsEmpresaDemo("") ?
                Properties.Resources.sello_AnuladaEnvPruebas :
                Properties.Resources.sello_AnuladaEnv;
            Visible = false;
        }

        /// <summary>
        /// The disposal order matches the other stamps: the own container first, then the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelloAnuladaEnv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SelloAnuladaEnv";
            this.Size = new System.Drawing.Size(161, 150);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
