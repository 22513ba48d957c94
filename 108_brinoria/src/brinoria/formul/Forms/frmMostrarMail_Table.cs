/*
 * Builds the HTML for an empty table from the row, column, border, spacing, padding, size,
 * alignment and caption values entered in a dialog. When the accept button is clicked,
 * btDocAceptar1_Click reads every control, maps the Spanish alignment label to an HTML value and
 * writes a table of non-breaking-space cells. The result goes into _Texto_HTML, which the caller
 * reads after the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
  public class frmMostrarMail_Table : FormDialog
  {

    #region "Campos"
      /// <summary>
      /// Holds the generated table markup. Only the accept handler sets it, just before closing.
      /// </summary>
      public string _Texto_HTML;
    #endregion
    private System.ComponentModel.IContainer components;

    private brinoria.objetos.ewlabel ewlabel1;
    private brinoria.objetos.ewtextbox txtTitulo;
    private brinoria.objetos.ewRecuadro ewRecuadro1;
    private brinoria.objetos.ewlabel ewlabel9;
    private brinoria.objetos.ewnumericupdown numEspacioInterior;
    private brinoria.objetos.ewlabel ewlabel8;
    private brinoria.objetos.ewnumericupdown numEspacioCeldas;
    private brinoria.objetos.ewlabel ewlabel7;
    private brinoria.objetos.ewnumericupdown numAlto;
    private brinoria.objetos.ewlabel ewlabel6;
    private brinoria.objetos.ewnumericupdown numAncho;
    private brinoria.objetos.ewlabel ewlabel5;
    private brinoria.objetos.ewlabel ewlabel4;
    private brinoria.objetos.ewnumericupdown numBorde;
    private brinoria.objetos.ewlabel ewlabel3;
    private brinoria.objetos.ewnumericupdown numColumnas;
    private brinoria.objetos.ewlabel ewlabel2;
    private brinoria.objetos.ewnumericupdown numFilas;
    private brinoria.objetos.ewcombobox cmbAlineacion;

    #region "Constructor"
      public frmMostrarMail_Table()
      {
        InitializeComponent();
        // This must run after InitializeComponent, because that is where the three alignment items
        // are added; index 0 preselects "Izquierda".
        this.cmbAlineacion.SelectedIndex = 0;
      }
    #endregion

    #region "Procedimientos"
    private void btDocAceptar1_Click(object sender, EventArgs e)
    {
       decimal xAncho, xAlto;

       //--Filas de la tabla
       decimal xFilas = this.numFilas.Value;

       //--Columnas de la tabla
       decimal xColumnas = this.numColumnas.Value;

       //--Ancho de la tabla
       xAncho = this.numAncho.Value;

       //--Alto de la tabla
       xAlto = this.numAlto.Value;

       //--Borde de la tabla
       decimal xTapa = this.numBorde.Value;

       //--Espacio entre celdas
       decimal xEspaciado = this.numEspacioCeldas.Value;

       //--Espacio interno de las celdas
       decimal xRelleno = this.numEspacioInterior.Value;


       //--Titulo de la tabla
       string xTitulo = this.txtTitulo.Text.Trim();

       string xAlineacion;
       string xOpcion_Alineacion = this.cmbAlineacion.Text.Trim();
       // Converts the visible label into the align value. Text that matches no item falls back to
       // "Left", the same as "Izquierda".
       switch (xOpcion_Alineacion)
       {
          case "Izquierda":
             xAlineacion = "Left";
             break;
          case "Derecha":
             xAlineacion = "Right";
             break;
          case "Centrado":
             xAlineacion = "Center";
             break;
          default:
             xAlineacion = "Left";
             break;
       }
       
       //--Creamos el codigo html de la tabla
       System.Text.StringBuilder xTabla = new System.Text.StringBuilder();
       // Attribute values are written unquoted, and each decimal is appended as plain text. With
       // the designer defaults this gives border=1 cellspacing=1 cellpadding=1 align=Left
       // width=200 height=200.
       xTabla.Append("<table border=").Append(xTapa).Append(" cellspacing=").Append(xEspaciado).Append(" cellpadding=").Append(xRelleno).Append(" align=").Append(xAlineacion).Append(" width=").Append(xAncho).Append(" height=").Append(xAlto).Append(">");
       // The caption element is always written, so an empty title still produces an empty caption.
       xTabla.Append("<caption>").Append(xTitulo).Append("</caption>");
       xTabla.Append("<tbody>");
       // The int counters are compared against the decimal values. Every count control has a
       // minimum of 1, so at least one row and one column are produced. The default 3 rows by 2
       // columns yields 6 cells.
       for (int x = 0; x < xFilas; x++)
       {
          xTabla.Append("<tr>");
          for (int y = 0; y < xColumnas; y++)
          {
             xTabla.Append("<td>&nbsp;</td>");
          }
          xTabla.Append("</tr>");
       }
       xTabla.Append("</tbody>");
       xTabla.Append("</table>");

       this._Texto_HTML = xTabla.ToString();

       // Closing comes after _Texto_HTML is assigned, so the caller never reads a half-built
       // table.
       this.Close();
    }
    #endregion

    #region "Dispose"
      protected override void Dispose(bool disposing)
      {
        if (disposing && (components != null))
        {
          components.Dispose();
        }
        base.Dispose(disposing);
      }
    #endregion

    #region "Window Forms"

      private void InitializeComponent()
      {
         this.ewlabel1 = new brinoria.objetos.ewlabel();
         this.txtTitulo = new brinoria.objetos.ewtextbox();
         this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
         this.cmbAlineacion = new brinoria.objetos.ewcombobox();
         this.ewlabel9 = new brinoria.objetos.ewlabel();
         this.numEspacioInterior = new brinoria.objetos.ewnumericupdown();
         this.ewlabel8 = new brinoria.objetos.ewlabel();
         this.numEspacioCeldas = new brinoria.objetos.ewnumericupdown();
         this.ewlabel7 = new brinoria.objetos.ewlabel();
         this.numAlto = new brinoria.objetos.ewnumericupdown();
         this.ewlabel6 = new brinoria.objetos.ewlabel();
         this.numAncho = new brinoria.objetos.ewnumericupdown();
         this.ewlabel5 = new brinoria.objetos.ewlabel();
         this.ewlabel4 = new brinoria.objetos.ewlabel();
         this.numBorde = new brinoria.objetos.ewnumericupdown();
         this.ewlabel3 = new brinoria.objetos.ewlabel();
         this.numColumnas = new brinoria.objetos.ewnumericupdown();
         this.ewlabel2 = new brinoria.objetos.ewlabel();
         this.numFilas = new brinoria.objetos.ewnumericupdown();
         ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
         this.ewRecuadro1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numEspacioInterior)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numEspacioCeldas)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numAlto)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numAncho)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numBorde)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numColumnas)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numFilas)).BeginInit();
         this.SuspendLayout();
         // 
         // btDocCancelar1
         // 
         this.btDocCancelar1.Location = new System.Drawing.Point(430, 206);
         this.btDocCancelar1.TabIndex = 2;
         // 
         // btSalir1
         // 
         this.btSalir1.Location = new System.Drawing.Point(182, 98);
         this.btSalir1.Size = new System.Drawing.Size(99, 44);
         // 
         // btDocAceptar1
         // 
         this.btDocAceptar1.Location = new System.Drawing.Point(305, 206);
         this.btDocAceptar1.TabIndex = 1;
         this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
         // 
         // ewlabel1
         // 
         this.ewlabel1.AutoSize = true;
         this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel1.Location = new System.Drawing.Point(11, 27);
         this.ewlabel1.Name = "ewlabel1";
         this.ewlabel1.Size = new System.Drawing.Size(36, 17);
         this.ewlabel1.TabIndex = 0;
         this.ewlabel1.Text = "Filas:";
         // 
         // txtTitulo
         // 
         this.txtTitulo._CanChangeStyle = false;
         this.txtTitulo._NoMostrarTecladoTactil = false;
         this.txtTitulo._PasswordChar = '\0';
         this.txtTitulo._SoloNumeros = false;
         this.txtTitulo._Tactil_Teclat_Numeric = false;
         this.txtTitulo.Font = new System.Drawing.Font("Arial", 9.5F);
         this.txtTitulo.Location = new System.Drawing.Point(114, 145);
         this.txtTitulo.Name = "txtTitulo";
         this.txtTitulo.Size = new System.Drawing.Size(409, 22);
         this.txtTitulo.TabIndex = 17;
         // 
         // ewRecuadro1
         // 
         this.ewRecuadro1.Controls.Add(this.cmbAlineacion);
         this.ewRecuadro1.Controls.Add(this.ewlabel9);
         this.ewRecuadro1.Controls.Add(this.numEspacioInterior);
         this.ewRecuadro1.Controls.Add(this.ewlabel8);
         this.ewRecuadro1.Controls.Add(this.numEspacioCeldas);
         this.ewRecuadro1.Controls.Add(this.ewlabel7);
         this.ewRecuadro1.Controls.Add(this.numAlto);
         this.ewRecuadro1.Controls.Add(this.ewlabel6);
         this.ewRecuadro1.Controls.Add(this.numAncho);
         this.ewRecuadro1.Controls.Add(this.ewlabel5);
         this.ewRecuadro1.Controls.Add(this.ewlabel4);
         this.ewRecuadro1.Controls.Add(this.numBorde);
         this.ewRecuadro1.Controls.Add(this.ewlabel3);
         this.ewRecuadro1.Controls.Add(this.numColumnas);
         this.ewRecuadro1.Controls.Add(this.ewlabel2);
         this.ewRecuadro1.Controls.Add(this.numFilas);
         this.ewRecuadro1.Controls.Add(this.txtTitulo);
         this.ewRecuadro1.Controls.Add(this.ewlabel1);
         this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
         this.ewRecuadro1.Location = new System.Drawing.Point(12, 12);
         this.ewRecuadro1.Name = "ewRecuadro1";
         this.ewRecuadro1.Size = new System.Drawing.Size(537, 181);
         this.ewRecuadro1.TabIndex = 0;
         this.ewRecuadro1.TabStop = false;
         this.ewRecuadro1.Text = "Propiedades de la tabla";
         // 
         // cmbAlineacion
         // 
         this.cmbAlineacion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
         this.cmbAlineacion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
         this.cmbAlineacion.DisplayMember = " ";
         this.cmbAlineacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cmbAlineacion.Font = new System.Drawing.Font("Arial", 9.5F);
         this.cmbAlineacion.FormattingEnabled = true;
         this.cmbAlineacion.Items.AddRange(new object[] {
            "Izquierda",
            "Centrado",
            "Derecha"});
         this.cmbAlineacion.Location = new System.Drawing.Point(114, 110);
         this.cmbAlineacion.Name = "cmbAlineacion";
         this.cmbAlineacion.Size = new System.Drawing.Size(130, 24);
         this.cmbAlineacion.TabIndex = 7;
         this.cmbAlineacion.ValueMember = " ";
         // 
         // ewlabel9
         // 
         this.ewlabel9.AutoSize = true;
         this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel9.Location = new System.Drawing.Point(11, 147);
         this.ewlabel9.Name = "ewlabel9";
         this.ewlabel9.Size = new System.Drawing.Size(43, 17);
         this.ewlabel9.TabIndex = 16;
         this.ewlabel9.Text = "Título:";
         // 
         // numEspacioInterior
         // 
         this.numEspacioInterior._ReadOnly = false;
         this.numEspacioInterior._SelectOnEntry = false;
         this.numEspacioInterior.Font = new System.Drawing.Font("Arial", 9.5F);
         this.numEspacioInterior.Location = new System.Drawing.Point(449, 110);
         this.numEspacioInterior.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
         this.numEspacioInterior.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.numEspacioInterior.Name = "numEspacioInterior";
         this.numEspacioInterior.Size = new System.Drawing.Size(74, 22);
         this.numEspacioInterior.TabIndex = 15;
         this.numEspacioInterior.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.numEspacioInterior.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
         // 
         // ewlabel8
         // 
         this.ewlabel8.AutoSize = true;
         this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel8.Location = new System.Drawing.Point(309, 111);
         this.ewlabel8.Name = "ewlabel8";
         this.ewlabel8.Size = new System.Drawing.Size(102, 17);
         this.ewlabel8.TabIndex = 14;
         this.ewlabel8.Text = "Espacio interior:";
         // 
         // numEspacioCeldas
         // 
         this.numEspacioCeldas._ReadOnly = false;
         this.numEspacioCeldas._SelectOnEntry = false;
         this.numEspacioCeldas.Font = new System.Drawing.Font("Arial", 9.5F);
         this.numEspacioCeldas.Location = new System.Drawing.Point(449, 82);
         this.numEspacioCeldas.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
         this.numEspacioCeldas.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.numEspacioCeldas.Name = "numEspacioCeldas";
         this.numEspacioCeldas.Size = new System.Drawing.Size(74, 22);
         this.numEspacioCeldas.TabIndex = 13;
         this.numEspacioCeldas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.numEspacioCeldas.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
         // 
         // ewlabel7
         // 
         this.ewlabel7.AutoSize = true;
         this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel7.Location = new System.Drawing.Point(309, 83);
         this.ewlabel7.Name = "ewlabel7";
         this.ewlabel7.Size = new System.Drawing.Size(131, 17);
         this.ewlabel7.TabIndex = 12;
         this.ewlabel7.Text = "Espacio entre celdas:";
         // 
         // numAlto
         // 
         this.numAlto._ReadOnly = false;
         this.numAlto._SelectOnEntry = false;
         this.numAlto.Font = new System.Drawing.Font("Arial", 9.5F);
         this.numAlto.Location = new System.Drawing.Point(449, 54);
         this.numAlto.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
         this.numAlto.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.numAlto.Name = "numAlto";
         this.numAlto.Size = new System.Drawing.Size(74, 22);
         this.numAlto.TabIndex = 11;
         this.numAlto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.numAlto.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
         // 
         // ewlabel6
         // 
         this.ewlabel6.AutoSize = true;
         this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel6.Location = new System.Drawing.Point(309, 55);
         this.ewlabel6.Name = "ewlabel6";
         this.ewlabel6.Size = new System.Drawing.Size(34, 17);
         this.ewlabel6.TabIndex = 10;
         this.ewlabel6.Text = "Alto:";
         // 
         // numAncho
         // 
         this.numAncho._ReadOnly = false;
         this.numAncho._SelectOnEntry = false;
         this.numAncho.Font = new System.Drawing.Font("Arial", 9.5F);
         this.numAncho.Location = new System.Drawing.Point(449, 26);
         this.numAncho.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
         this.numAncho.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.numAncho.Name = "numAncho";
         this.numAncho.Size = new System.Drawing.Size(74, 22);
         this.numAncho.TabIndex = 9;
         this.numAncho.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.numAncho.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
         // 
         // ewlabel5
         // 
         this.ewlabel5.AutoSize = true;
         this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel5.Location = new System.Drawing.Point(309, 27);
         this.ewlabel5.Name = "ewlabel5";
         this.ewlabel5.Size = new System.Drawing.Size(47, 17);
         this.ewlabel5.TabIndex = 8;
         this.ewlabel5.Text = "Ancho:";
         // 
         // ewlabel4
         // 
         this.ewlabel4.AutoSize = true;
         this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel4.Location = new System.Drawing.Point(11, 111);
         this.ewlabel4.Name = "ewlabel4";
         this.ewlabel4.Size = new System.Drawing.Size(70, 17);
         this.ewlabel4.TabIndex = 6;
         this.ewlabel4.Text = "Alineación:";
         // 
         // numBorde
         // 
         this.numBorde._ReadOnly = false;
         this.numBorde._SelectOnEntry = false;
         this.numBorde.Font = new System.Drawing.Font("Arial", 9.5F);
         this.numBorde.Location = new System.Drawing.Point(114, 82);
         this.numBorde.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
         this.numBorde.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.numBorde.Name = "numBorde";
         this.numBorde.Size = new System.Drawing.Size(74, 22);
         this.numBorde.TabIndex = 5;
         this.numBorde.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.numBorde.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
         // 
         // ewlabel3
         // 
         this.ewlabel3.AutoSize = true;
         this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel3.Location = new System.Drawing.Point(11, 83);
         this.ewlabel3.Name = "ewlabel3";
         this.ewlabel3.Size = new System.Drawing.Size(98, 17);
         this.ewlabel3.TabIndex = 4;
         this.ewlabel3.Text = "Tamaño borde:";
         // 
         // numColumnas
         // 
         this.numColumnas._ReadOnly = false;
         this.numColumnas._SelectOnEntry = false;
         this.numColumnas.Font = new System.Drawing.Font("Arial", 9.5F);
         this.numColumnas.Location = new System.Drawing.Point(114, 54);
         this.numColumnas.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
         this.numColumnas.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.numColumnas.Name = "numColumnas";
         this.numColumnas.Size = new System.Drawing.Size(74, 22);
         this.numColumnas.TabIndex = 3;
         this.numColumnas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.numColumnas.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
         // 
         // ewlabel2
         // 
         this.ewlabel2.AutoSize = true;
         this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel2.Location = new System.Drawing.Point(11, 55);
         this.ewlabel2.Name = "ewlabel2";
         this.ewlabel2.Size = new System.Drawing.Size(68, 17);
         this.ewlabel2.TabIndex = 2;
         this.ewlabel2.Text = "Columnas:";
         // 
         // numFilas
         // 
         this.numFilas._ReadOnly = false;
         this.numFilas._SelectOnEntry = false;
         this.numFilas.Font = new System.Drawing.Font("Arial", 9.5F);
         this.numFilas.Location = new System.Drawing.Point(114, 26);
         this.numFilas.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
         this.numFilas.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.numFilas.Name = "numFilas";
         this.numFilas.Size = new System.Drawing.Size(74, 22);
         this.numFilas.TabIndex = 1;
         this.numFilas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.numFilas.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
         // 
         // frmMostrarMail_Table
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(561, 262);
         this.Controls.Add(this.ewRecuadro1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Name = "frmMostrarMail_Table";
         this.Text = "Insertar tabla";
         this.Controls.SetChildIndex(this.btSalir1, 0);
         this.Controls.SetChildIndex(this.btDocCancelar1, 0);
         this.Controls.SetChildIndex(this.btDocAceptar1, 0);
         this.Controls.SetChildIndex(this.ewRecuadro1, 0);
         ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
         this.ewRecuadro1.ResumeLayout(false);
         this.ewRecuadro1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numEspacioInterior)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numEspacioCeldas)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numAlto)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numAncho)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numBorde)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numColumnas)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numFilas)).EndInit();
         this.ResumeLayout(false);

      }

    #endregion

  }
}
