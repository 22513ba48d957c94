using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.botones;
using brinoria.interficies;
using brinoria.formul;
using brinoria.objetos.UserControls;
using brinoria.functions;
using brinoria.images;
using brinoria.@global;
using brinoria.contabilidad.UserControls;
using brinoria.contabilidad.Form;
using brinoria.ewbase;

namespace brinoria.contabilidad.UserControls
{
    public partial class gridSecundariasAsiento
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            else
            {
                if (disposing)
                {
                    CancelarSubscripcionEventos();
                    _Grid = null;

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
                _disposed = true;
            }
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtablelayoutpanelSecundarias = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelTotalSecundarias = new brinoria.objetos.ewpanel();
            this.ewlabelTotalNA2 = new brinoria.objetos.ewlabel();
            this.ewlabelTotalNA1 = new brinoria.objetos.ewlabel();
            this.ewtextboxTotalSecundarias1 = new brinoria.objetos.ewtextbox();
            this.ewtextboxTotalSecundarias = new brinoria.objetos.ewtextbox();
            this.mantegridSecundarias = new Mantegrid();
            this.ewtablelayoutpanelSecundarias.SuspendLayout();
            this.ewpanelTotalSecundarias.SuspendLayout();
            this.SuspendLayout();
            //
            // ewtablelayoutpanelSecundarias
            //
            this.ewtablelayoutpanelSecundarias.ColumnCount = 1;
            this.ewtablelayoutpanelSecundarias.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelSecundarias.Controls.Add(this.ewpanelTotalSecundarias, 0, 1);
            this.ewtablelayoutpanelSecundarias.Controls.Add(this.mantegridSecundarias, 0, 0);
            this.ewtablelayoutpanelSecundarias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelSecundarias.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ewtablelayoutpanelSecundarias.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelSecundarias.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelSecundarias.Name = "ewtablelayoutpanelSecundarias";
            this.ewtablelayoutpanelSecundarias.RowCount = 2;
            this.ewtablelayoutpanelSecundarias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelSecundarias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.ewtablelayoutpanelSecundarias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanelSecundarias.Size = new System.Drawing.Size(503, 354);
            this.ewtablelayoutpanelSecundarias.TabIndex = 88;
            //
            // ewpanelTotalSecundarias
            //
            this.ewpanelTotalSecundarias.Controls.Add(this.ewlabelTotalNA2);
            this.ewpanelTotalSecundarias.Controls.Add(this.ewlabelTotalNA1);
            this.ewpanelTotalSecundarias.Controls.Add(this.ewtextboxTotalSecundarias1);
            this.ewpanelTotalSecundarias.Controls.Add(this.ewtextboxTotalSecundarias);
            this.ewpanelTotalSecundarias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTotalSecundarias.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ewpanelTotalSecundarias.Location = new System.Drawing.Point(0, 323);
            this.ewpanelTotalSecundarias.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTotalSecundarias.Name = "ewpanelTotalSecundarias";
            this.ewpanelTotalSecundarias.Size = new System.Drawing.Size(503, 31);
            this.ewpanelTotalSecundarias.TabIndex = 0;
            //
            // ewlabelTotalNA2
            //
            this.ewlabelTotalNA2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTotalNA2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ewlabelTotalNA2.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelTotalNA2.Location = new System.Drawing.Point(301, 9);
            this.ewlabelTotalNA2.Name = "ewlabelTotalNA2";
            this.ewlabelTotalNA2.Size = new System.Drawing.Size(93, 17);
            this.ewlabelTotalNA2.TabIndex = 39;
            this.ewlabelTotalNA2.Text = "Total NA2:";
            this.ewlabelTotalNA2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // ewlabelTotalNA1
            //
            this.ewlabelTotalNA1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTotalNA1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ewlabelTotalNA1.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelTotalNA1.Location = new System.Drawing.Point(65, 9);
            this.ewlabelTotalNA1.Name = "ewlabelTotalNA1";
            this.ewlabelTotalNA1.Size = new System.Drawing.Size(100, 17);
            this.ewlabelTotalNA1.TabIndex = 38;
            this.ewlabelTotalNA1.Text = "Total NA1:";
            this.ewlabelTotalNA1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // ewtextboxTotalSecundarias1
            //
            this.ewtextboxTotalSecundarias1._CanChangeStyle = false;
            this.ewtextboxTotalSecundarias1._ErrorValidation = false;
            this.ewtextboxTotalSecundarias1._NoMostrarTecladoTactil = false;
            this.ewtextboxTotalSecundarias1._PasswordChar = '\0';
            this.ewtextboxTotalSecundarias1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxTotalSecundarias1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxTotalSecundarias1._SoloNumeros = false;
            this.ewtextboxTotalSecundarias1._Tactil_Teclat_Numeric = false;
            this.ewtextboxTotalSecundarias1._Tooltip = "";
            this.ewtextboxTotalSecundarias1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ewtextboxTotalSecundarias1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtextboxTotalSecundarias1.Location = new System.Drawing.Point(396, 4);
            this.ewtextboxTotalSecundarias1.Name = "ewtextboxTotalSecundarias1";
            this.ewtextboxTotalSecundarias1.ReadOnly = true;
            this.ewtextboxTotalSecundarias1.Size = new System.Drawing.Size(100, 25);
            this.ewtextboxTotalSecundarias1.TabIndex = 37;
            this.ewtextboxTotalSecundarias1.TabStop = false;
            this.ewtextboxTotalSecundarias1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // ewtextboxTotalSecundarias
            //
            this.ewtextboxTotalSecundarias._CanChangeStyle = false;
            this.ewtextboxTotalSecundarias._ErrorValidation = false;
            this.ewtextboxTotalSecundarias._NoMostrarTecladoTactil = false;
            this.ewtextboxTotalSecundarias._PasswordChar = '\0';
            this.ewtextboxTotalSecundarias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxTotalSecundarias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxTotalSecundarias._SoloNumeros = false;
            this.ewtextboxTotalSecundarias._Tactil_Teclat_Numeric = false;
            this.ewtextboxTotalSecundarias._Tooltip = "";
            this.ewtextboxTotalSecundarias.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ewtextboxTotalSecundarias.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtextboxTotalSecundarias.Location = new System.Drawing.Point(167, 4);
            this.ewtextboxTotalSecundarias.Name = "ewtextboxTotalSecundarias";
            this.ewtextboxTotalSecundarias.ReadOnly = true;
            this.ewtextboxTotalSecundarias.Size = new System.Drawing.Size(100, 25);
            this.ewtextboxTotalSecundarias.TabIndex = 35;
            this.ewtextboxTotalSecundarias.TabStop = false;
            this.ewtextboxTotalSecundarias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // mantegridSecundarias
            //
            this.mantegridSecundarias._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridSecundarias._Anadir_Text = "Añadir";
            this.mantegridSecundarias._Anadir_Tooltip = "";
            this.mantegridSecundarias._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridSecundarias._Borrar_Text = "Borrar";
            this.mantegridSecundarias._Borrar_Tooltip = "";
            this.mantegridSecundarias._CurrentCel = null;
            this.mantegridSecundarias._Insertar_Text = "Insertar";
            this.mantegridSecundarias._Insertar_Tooltip = "";
            this.mantegridSecundarias._InsertarConIntro = true;
            this.mantegridSecundarias._ManteTRel = null;
            this.mantegridSecundarias._MostrarBrowMante = false;
            this.mantegridSecundarias._ReadOnly = false;
            this.mantegridSecundarias._RecuadroVisible = true;
            this.mantegridSecundarias._Tactil = false;
            this.mantegridSecundarias._Texto_Borrar_Registro = "";
            this.mantegridSecundarias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mantegridSecundarias.Location = new System.Drawing.Point(3, 3);
            this.mantegridSecundarias.Name = "mantegridSecundarias";
            this.mantegridSecundarias.Size = new System.Drawing.Size(497, 317);
            this.mantegridSecundarias.TabIndex = 90;
            //
            // gridSecundariasAsiento
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanelSecundarias);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "gridSecundariasAsiento";
            this.Size = new System.Drawing.Size(503, 354);
            this.ewtablelayoutpanelSecundarias.ResumeLayout(false);
            this.ewpanelTotalSecundarias.ResumeLayout(false);
            this.ewpanelTotalSecundarias.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ewtablelayoutpanel ewtablelayoutpanelSecundarias;
        private ewpanel ewpanelTotalSecundarias;
        private Mantegrid mantegridSecundarias;
        private ewtextbox ewtextboxTotalSecundarias;
        private ewtextbox ewtextboxTotalSecundarias1;
        private ewlabel ewlabelTotalNA2;
        private ewlabel ewlabelTotalNA1;

    }
}
