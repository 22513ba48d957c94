namespace brinoria.botones
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using brinoria.botones;
    using brinoria.interficies;
    using brinoria.objetos;
    using brinoria.docsven;
    using brinoria.@global;
    public class btDocumentoTraspasado : ewbutton, IBotonMenuDoc, IObjetoDocumento, IObjetoRefresh
    {
    #region "Wizard gestion y declaracion metodo campos y metodos no globales"

    private dynamic loDocumento;

    public dynamic _Documento
    {
        get { return loDocumento; }
        set
        {
            loDocumento = value;
            if (loDocumento != null)
            {
                if (_Documento._TipoDocumento == eTipoDocumento.PedidoVenta || _Documento._TipoDocumento == eTipoDocumento.PedidoCompra)
                {
                    lcNombre = "pedido";
                    lcMensaje = "El pedido";
                }
                else
                {
                    if (_Documento._TipoDocumento == eTipoDocumento.PropuestaCompra)
                    {
                        lcNombre = "propuesta";
                        lcMensaje = "La propuesta ";
                    }
                    else
                    {
                        if (_Documento._TipoDocumento == eTipoDocumento.DepositoVenta)
                        {
                            lcNombre = "depósito";
                            lcMensaje = "El depósito ";
                        }
                    }
                }
            }
        }
    }

    public string _TituloMenu
    {
        get
        {
            string lcTituloTraspaso;
            lcTituloTraspaso = "Marcar traspaso";
            if (_Documento != null && _Documento._Cabecera._Traspasado)
            {
                lcTituloTraspaso = "Desmarcar traspaso";
            }

            return lcTituloTraspaso;
        }
    }

    public string _TooltipMenu
    {
        get
        {
            return "";
        }
    }
    #endregion

    #region "Constructor"
    string lcNombre = string.Empty;
    string lcMensaje = string.Empty;

    public btDocumentoTraspasado()
    {
        // Esta llamada es necesaria para el diseñador.

        InitializeComponent();
    }

    #endregion
    #region "Funciones de los gestores del formulario"
    protected override void OnPaint(PaintEventArgs pe)
    {
        base.OnPaint(pe);
    }

    public void _Refresh()
    {
        Text = _TituloMenu;
    }
    #endregion
    #region "Funciones tratamiento eventos"


    private void btDocumentoTraspasado_Click(object sender, EventArgs e)
    {
        if (_Documento._Cabecera._TraspasadoEjercicio)
        {
            string lcMensaje;
            lcMensaje = "Esta operación no se permite en documentos que han sido traspasados de ejercicio.";
            _Documento._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
            return;
        }

        if (_Documento._TipoDocumento == eTipoDocumento.DepositoVenta || _Documento._TipoDocumento == eTipoDocumento.DepositoCompra)
        {
            string lcMensaje;
            lcMensaje = "Esta operación no se permite en depósitos. Se debe traspasar por su totalidad o generar la devolución del depósito.";
            _Documento._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
            return;
        }

        bool llConGcontRecargo = true;
        bool llTraspasado = _Documento._Cabecera._Traspasado;
        string lcContabilizar_fecha_fija;
        if (!_Documento._Cabecera._Traspasado)
        {
            Dictionary<string, object> tgRetun;
            tgRetun = _Documento._Validaciones_Previas_Documento();
            llConGcontRecargo = Convert.ToBoolean(tgRetun["ok"]);
            lcContabilizar_fecha_fija = Convert.ToString(tgRetun["mensajeerror"]);
            if (!llConGcontRecargo)
            {
                if (!string.IsNullOrWhiteSpace(lcContabilizar_fecha_fija))
                {
                    string lcMensaje;
                    lcMensaje = lcContabilizar_fecha_fija;
                    _Documento._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.None);
                }

                return;
            }
        }

        if (llTraspasado == _Documento._Cabecera._Traspasado)
        {
            _Documento._Solo_Lectura_disabled = true;
            string lcOpcionMensaje;
            lcOpcionMensaje = (_Documento._Cabecera._Traspasado ? "desmarca" : "marca");
            if (_Documento._MessageBox(string.Format("Esta opción no realiza operaciones de traspaso,{0}solo lo {1} como traspasado{0}¿Desea continuar?", Environment.NewLine, lcOpcionMensaje), MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.None) == DialogResult.OK)
            {
                llConGcontRecargo = true;
            }
            else
            {
                llConGcontRecargo = false;
            }
            if (llConGcontRecargo)
            {
                bool llNuevoEstado = !_Documento._Cabecera._Traspasado;
                modificarSello(llNuevoEstado);
            }

            _Documento._Solo_Lectura_disabled = false;
        }
        else
        {
            modificarSello(_Documento._Cabecera._Traspasado);
        }
    }

    private void modificarSello(bool tlNuevoEstado)
    {
        _Documento._Cabecera._Activar_Sello(_TipoSello.Traspasado, tlNuevoEstado);
        if (tlNuevoEstado)
            Text = "Desmarcar traspaso";
        else
            Text = "Marcar traspaso";
        _Documento._Refrescar_Form();
    }

    #endregion
    #region "Código generado por el Diseñador de Windows Forms "
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    // NOTA: el Diseñador de Windows Forms necesita el siguiente procedimiento
    // Se puede modificar utilizando el Diseñador de Windows Forms.  
    // No lo modifique con el editor de código.
    private void InitializeComponent()
    {
        SuspendLayout();
        // 
        // btDocumentoTraspasado
        // 
        Text = "Marcar traspaso";
        Click += new System.EventHandler(btDocumentoTraspasado_Click);
        ResumeLayout(false);
    }
    #endregion
    }

}
