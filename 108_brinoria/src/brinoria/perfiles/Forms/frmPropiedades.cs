/*
 * Property editor dialog: a PropertyGrid shows SelectedObjecte, and each button records the user's
 * choice in _Aceptar and _Aplicar_Cambios before hiding the form, so the caller reads the flags
 * afterwards. Aceptar gives true/false, Aplicar Cambios true/true, and Cancelar or a real close
 * false/false. A Restablecer button appears only for an item labelled Imagen and resets that
 * property to its default.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos.UserControls;
using brinoria.images;

namespace brinoria.perfiles.Forms
{
public class frmPropiedades : FormBase
{

    #region " Código generado por el Diseñador de Windows Forms "
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    public bool _Aceptar;

    public bool _Aplicar_Cambios;

    public frmPropiedades()
    {
        InitializeComponent();

        _MenuOpcionesBoton = false;


        buttonRestablecer.Image = brinoria.images.Properties.Resources.mant_undo_16;

         
    }

    #region " Controles "

    private System.ComponentModel.IContainer components;

    internal System.Windows.Forms.PropertyGrid PropertyGrid;
    internal System.Windows.Forms.Button btAceptar;
    internal System.Windows.Forms.Button btCancelar;
    internal System.Windows.Forms.Button btdAplicar_Cambios;
    private Button buttonRestablecer;
    #endregion

    #region " Propiedades "

    /// <summary>
    /// Passes straight through to the grid's SelectedObject, so setting it shows the new object's
    /// properties.
    /// </summary>
    public object SelectedObjecte
    {
        get { return PropertyGrid.SelectedObject; }
        set { PropertyGrid.SelectedObject = value; }
    }



    #endregion

    #region " Eventos del Formulario "

    private void btAceptar_Click(object sender, EventArgs e)
    {
        _Aceptar = true;
        _Aplicar_Cambios = false;
        Hide();
    }

    private void btCancelar_Click(object sender, EventArgs e)
    {
        _Aceptar = false;
        _Aplicar_Cambios = false;
        Hide();
    }

    private void btAplicar_Cambios_Click(object sender, EventArgs e)
    {
        _Aceptar = true;
        _Aplicar_Cambios = true;
        // Manual start position keeps the form where it is when shown again instead of recentring
        // it on the parent.
        this.StartPosition = FormStartPosition.Manual;
        Hide();
    }

    #endregion

    #region " Eventos F12 "

    /// <summary>
    /// A real close, not a Hide, clears both flags, so it counts as cancel.
    /// </summary>
    private void frmPropiedades_FormClosed(object sender, FormClosedEventArgs e)
    {
        _Aceptar = false;
        _Aplicar_Cambios = false;
    }

    #endregion

    private void PropertyGrid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
    {
        var item = e.NewSelection;

        // The label comparison is exact, so only an item labelled Imagen shows the button.
        buttonRestablecer.Visible = item.Label == "Imagen";
    }

    private void buttonRestablecer_Click(object sender, EventArgs e)
    {
        // Category rows have no PropertyDescriptor, so nothing is reset for them.
        if (PropertyGrid.SelectedGridItem.PropertyDescriptor == null)
        {
            return;
        }
        // ResetValue applies the property's default through a DefaultValue attribute or a Reset
        // method, and Refresh redraws the grid with it.
        PropertyGrid.SelectedGridItem.PropertyDescriptor.ResetValue(this.PropertyGrid.SelectedObject);
        PropertyGrid.Refresh();
    }

    //NOTA: el Diseñador de Windows Forms requiere el siguiente procedimiento


    //Se puede modificar utilizando el Diseñador de Windows Forms.
    //No lo modifique con el editor de código.
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
            this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.btAceptar = new System.Windows.Forms.Button();
            this.btCancelar = new System.Windows.Forms.Button();
            this.btdAplicar_Cambios = new System.Windows.Forms.Button();
            this.buttonRestablecer = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // PropertyGrid
            // 
            this.PropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.PropertyGrid.Name = "PropertyGrid";
            this.PropertyGrid.Size = new System.Drawing.Size(378, 482);
            this.PropertyGrid.TabIndex = 1;
            this.PropertyGrid.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.PropertyGrid_SelectedGridItemChanged);
            // 
            // btAceptar
            // 
            this.btAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAceptar.Location = new System.Drawing.Point(227, 486);
            this.btAceptar.Name = "btAceptar";
            this.btAceptar.Size = new System.Drawing.Size(75, 23);
            this.btAceptar.TabIndex = 7;
            this.btAceptar.Text = "&Aceptar";
            this.btAceptar.UseVisualStyleBackColor = true;
            this.btAceptar.Click += new System.EventHandler(this.btAceptar_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.Location = new System.Drawing.Point(303, 486);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 6;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            this.btCancelar.Click += new System.EventHandler(this.btCancelar_Click);
            // 
            // btdAplicar_Cambios
            // 
            this.btdAplicar_Cambios.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btdAplicar_Cambios.Location = new System.Drawing.Point(0, 486);
            this.btdAplicar_Cambios.Name = "btdAplicar_Cambios";
            this.btdAplicar_Cambios.Size = new System.Drawing.Size(99, 23);
            this.btdAplicar_Cambios.TabIndex = 8;
            this.btdAplicar_Cambios.Text = "A&plicar Cambios";
            this.btdAplicar_Cambios.UseVisualStyleBackColor = true;
            this.btdAplicar_Cambios.Click += new System.EventHandler(this.btAplicar_Cambios_Click);
            // 
            // buttonRestablecer
            // 
            this.buttonRestablecer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRestablecer.Location = new System.Drawing.Point(88, 2);
            this.buttonRestablecer.Name = "buttonRestablecer";
            this.buttonRestablecer.Size = new System.Drawing.Size(99, 22);
            this.buttonRestablecer.TabIndex = 9;
            this.buttonRestablecer.Text = "Restablecer";
            this.buttonRestablecer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRestablecer.UseVisualStyleBackColor = true;
            this.buttonRestablecer.Click += new System.EventHandler(this.buttonRestablecer_Click);
            // 
            // frmPropiedades
            // 
            this._AplicarEstilos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(378, 510);
            this.Controls.Add(this.buttonRestablecer);
            this.Controls.Add(this.btdAplicar_Cambios);
            this.Controls.Add(this.btAceptar);
            this.Controls.Add(this.btCancelar);
            this.Controls.Add(this.PropertyGrid);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(350, 500);
            this.Name = "frmPropiedades";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Propiedades";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPropiedades_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

    }

    #region "Rutinas Varias"

    #endregion
}
}
