/*
 * Windows Forms maintenance screen for formulas. It binds a Formula business object, reached
 * through the inherited _ewMante, to an article code box, a name box and a line grid, and shows
 * totals of amount and percentage. The article box's lookup can switch between an article list and
 * a formula list: a small context menu sets _tipoDeBrowser, and RealizarCambioDeBrowser waits for
 * that choice before reconfiguring the lookup. The record context menu adds duplicate, print and
 * listing actions. Duplication runs a frmDuplicarMante dialog whose origin lookup is switched to
 * formulas before its click and back to articles after it. Event handlers are wired in OnLoad only
 * outside design mode, after the grid has been attached to the formula lines.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Forms;
using gardenix.trazabilidad.Negocio.Listados;
using gardenix.trazabilidad.Negocio.Mantes;
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using btImprimir = brinoria.botones.Clases.btImprimir;

namespace gardenix.trazabilidad.Visual.Forms;

/// <summary>
/// Formularis de mantenimient de formúles.
/// </summary>
public class frmFormula : FormMante
{
    /// <summary>
    /// Menú para mostrar las opciones de selección de browser artículo o fórmula.
    /// </summary>
    private ewcontextmenustrip _oMenuSeleccionBrowser;

    /// <summary>
    /// Set when F4 triggers a lookup change, so the Browser_Click_Before that follows skips showing
    /// the selection menu a second time; that handler clears it.
    /// </summary>
    private bool _procesandoKeyF4 = false;

    /// <summary>
    /// Designer component container, disposed in Dispose when not null.
    /// </summary>
    private IContainer components;

    private brinoria.objetos.UserControls.Mantegrid mgLineasDeFormula;
    private brinoria.objetos.ewpanel panelImporte;
    private brinoria.objetos.ewtextbox txtImporte;
    private brinoria.objetos.ewlabel lblTotalImporte;
    private brinoria.objetos.ewpanel panelPorcentaje;
    private brinoria.objetos.ewtextbox txtPorcentaje;
    private brinoria.objetos.ewlabel lblSimbolo;
    private brinoria.objetos.ewlabel lblTotapPorcentaje;
    private brinoria.txtbox.UserControls.txtArticulo txtArticulo;
    private brinoria.objetos.ewlabel lblNombre;
    private brinoria.objetos.ewlabel lblArticulo;
    private brinoria.objetos.ewtextbox txtNombre;

    /// <summary>
    /// Typed view of the inherited _ewMante; it is null when no business object is attached, and
    /// the setter stores into that same base field.
    /// </summary>
    public Formula? _Negocio
    {
        get => (Formula?)_ewMante;
        set => _ewMante = value;
    }

    /// <summary>
    /// -1 is also used while RealizarCambioDeBrowser waits for a menu choice;
    /// MenuSeleccionBrowser_VisibleChanged turns a leftover -1 back to 2.
    /// </summary>
    private int _tipoDeBrowser = 2; // 1:Lotes (browser de fórmulas) y 2:Artículo

    public frmFormula()
    {
        InitializeComponent();
        _Pantalla = "M_FORM";
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Grid attachment and menu building run before the design-mode check, so they run in the
        // designer too; only event subscription is skipped there.
        _LoadLineasFomula();
        PrepararMenuBrowser();

        if (DesignMode)
        {
            return;
        }
        
        SuscripcionEventos();
    }

    protected override void OnShown(System.EventArgs e)
    {
        base.OnShown(e);

        // Totals are computed by ActualizarTotales and not typed, so both boxes are locked once
        // the form is visible.
        txtPorcentaje.ReadOnly = true;
        txtImporte.ReadOnly = true;
        mgLineasDeFormula._RecuadroVisible = false;
    }

    /// <summary>
    /// Añadir opción al menú contextual.
    /// </summary>
    /// <param name="toMenuStrip"></param>
    protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
    {
        // Each item below is reached by the last index right after Add, so each property block
        // must stay directly after its own Add call.
        base._PrepararMenu(toMenuStrip);

        toMenuStrip.Items.Add("Duplicar");
        toMenuStrip.Items[(toMenuStrip.Items.Count - 1)].Name = "duplicar";
        toMenuStrip.Items[(toMenuStrip.Items.Count - 1)].Click += OpcMenuDuplicarFormula_Click;
        toMenuStrip.Items[(toMenuStrip.Items.Count - 1)].Visible = true;

        toMenuStrip.Items.Add("Imprimir fórmulas");
        toMenuStrip.Items[(toMenuStrip.Items.Count - 1)].Name = "imprimirformulas";
        // This item is hidden when the inherited _Torbetro flag is true; the other two items are
        // set visible.
        toMenuStrip.Items[(toMenuStrip.Items.Count - 1)].Visible = !_Torbetro;
        toMenuStrip.Items[(toMenuStrip.Items.Count - 1)].Click += OpcMenuImprimirFormula_Click;

        toMenuStrip.Items.Add("Listado de fórmulas");
        toMenuStrip.Items[(toMenuStrip.Items.Count - 1)].Name = "listadoformulas";
        toMenuStrip.Items[(toMenuStrip.Items.Count - 1)].Click += OpcMenuListadoFormulas_Click;
        toMenuStrip.Items[(toMenuStrip.Items.Count -1)].Visible = true;
    }

    private void PrepararMenuBrowser()
    {
        // Two items, Fórmulas and Artículos, whose clicks store 1 or 2 in _tipoDeBrowser through
        // ElegirTipoBrowser; the wait loop in RealizarCambioDeBrowser ends when that value leaves
        // -1.
        _oMenuSeleccionBrowser = new ewcontextmenustrip();

        _oMenuSeleccionBrowser.Items.Add("Fórmulas");
        _oMenuSeleccionBrowser.Items[(_oMenuSeleccionBrowser.Items.Count - 1)].Name = "Formulas";
        _oMenuSeleccionBrowser.Items[(_oMenuSeleccionBrowser.Items.Count - 1)].Click += (sender, e) =>
        { this.ElegirTipoBrowser(sender,e,1); };
        _oMenuSeleccionBrowser.Items[(_oMenuSeleccionBrowser.Items.Count - 1)].Visible = true;

        _oMenuSeleccionBrowser.Items.Add("Artículos");
        _oMenuSeleccionBrowser.Items[(_oMenuSeleccionBrowser.Items.Count - 1)].Name = "Articulos";
        _oMenuSeleccionBrowser.Items[(_oMenuSeleccionBrowser.Items.Count - 1)].Click += (sender, e) =>
        { this.ElegirTipoBrowser(sender,e,2); };
        _oMenuSeleccionBrowser.Items[(_oMenuSeleccionBrowser.Items.Count - 1)].Visible = true;

       if (DesignMode)
       {
           return;
       }

       // Subscribed only at run time; closing the menu without a choice resets the pending -1 to
       // 2, so the wait loop can end.
       _oMenuSeleccionBrowser.VisibleChanged += MenuSeleccionBrowser_VisibleChanged;
    }

    private ewcontextmenustrip _MenuSeleccionBrowser
    {
        get => _oMenuSeleccionBrowser;
        set => _oMenuSeleccionBrowser = value;
    }

    private void ElegirTipoBrowser(object? sender, EventArgs e, int tipo)
    {
        _tipoDeBrowser = tipo;
    }

    private void MenuSeleccionBrowser_VisibleChanged(object? sender, EventArgs e)
    {
        // Acts only when the menu is hidden while the choice is still -1; a type already set by a
        // click is left as chosen.
        if ((sender != null) &&
            (!_oMenuSeleccionBrowser.Visible) &&
            (_tipoDeBrowser.Equals(-1)))
        {
            _tipoDeBrowser = 2; //Por defecto si no nos da una respuesta, ponemos artículos para mantener el valor actual.
        }
    }

    /// <summary>
    /// Copia en otra fórmula todo los valores de la fórmula actual.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OpcMenuDuplicarFormula_Click(object? sender,EventArgs e)
    {
        // A record still being entered has no saved origin to copy from, so duplication is refused
        // with a warning.
        if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
        {
            FUNCTIONS._MessageBox("El código de la fórmula origen no existe. " +
                                  "Para poder duplicar una fórmula debe existir la fórmula origen",
                                  "Duplicar fórmulas",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Warning);
            DialogResult = DialogResult.None;
            return;
        }

        // The current article code is passed as the origin code, so an empty one stops before the
        // dialog opens.
        if (string.IsNullOrWhiteSpace(_Negocio._Articulo))
        {
            _MessageBox("Debe seleccionar una fórmula primero",MessageBoxButtons.OK,MessageBoxIcon.Stop);
            return;
        }

        using frmDuplicarMante frmduplicar = new frmDuplicarMante(_ewMante,
                                                               "Artículo",
                                                               typeof(txtArticulo),
                                                               _Negocio._Articulo,
                                                               typeof(txtArticulo),
                                                               false);
        // Origin and destination both use txtArticulo lookups. The three handlers switch the
        // origin lookup to formulas around its click and add the company prefix to the origin code
        // on accept.
        frmduplicar.MostrarBrowserDestino = true;
        frmduplicar.BrowserOrigen_ClickBefore += Frmduplicar_BrowserOrigen_ClickBefore;
        frmduplicar.BrowserOrigen_ClickAfter += Frmduplicar_BrowserOrigen_ClickAfter;
        frmduplicar.Aceptar_CambioCodigoOrigenBefore += Frmduplicar_Aceptar_CambioCodigoOrigenBefore;

        frmduplicar._ShowDialog();

        if (DialogResult.Yes == frmduplicar.DialogResult)
        {
            // lcNewCodigo may carry a company prefix separated by '|'. For example, "01|ABC  "
            // splits into two parts and the message shows "ABC"; a code without '|' is shown as
            // is.
            string? codempresa = frmduplicar.lcNewCodigo;
            var array = frmduplicar.lcNewCodigo.Split(new[]{'|'});
            if (array.Count() > 1)
            {
                codempresa = array[1].TrimEnd();
            }
            string? mensaje = "Se ha creado la formula " + codempresa + ".";
            // When the WL_LISTASPREVM global is false or there is no browser tab, the user is
            // asked whether to open the copy. Otherwise the copy's code is loaded and the browser
            // tab selects the current article's line.
            if (!(Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false))) ||
                (_BrowserTabMante == null))
            {
                mensaje += Environment.NewLine + "¿Desea ver la fórmula duplicada? ";
                bool verDuplicada = FUNCTIONS._MessageBox(mensaje, MessageBoxButtons.YesNo,
                                                          MessageBoxIcon.Question,
                                                          MessageBoxDefaultButton.Button1,
                                                          DialogResult.Yes) == DialogResult.Yes;
            
                // The answer is kept out of the form's own result: setting that closes a modal form.
                if (verDuplicada)
                {
                    // Loading the new code into the business object before _Show makes this form
                    // display the duplicated formula.
                    _Negocio._Codigo = frmduplicar.lcNewCodigo;
                    this._Show();
                }
            }
            else
            {
                _Negocio._Codigo = frmduplicar.lcNewCodigo;
                _BrowserTabMante._SeleccionarLinea(_Negocio._Articulo);
            }
        }
        else
        {
            // Default text, used when the dialog reports no error message of its own.
            var mensaje = "No se ha podido ejecutar la duplicación.";

            if (!string.IsNullOrWhiteSpace(frmduplicar.lcMsgError))
            {
                mensaje = frmduplicar.lcMsgError;
            }

            // The answer is kept out of the form's own result: setting that closes a modal form.
            FUNCTIONS._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        // Handlers are detached before the using block disposes the dialog.
        frmduplicar.BrowserOrigen_ClickBefore -= Frmduplicar_BrowserOrigen_ClickBefore;
        frmduplicar.BrowserOrigen_ClickAfter -= Frmduplicar_BrowserOrigen_ClickAfter;
        frmduplicar.Aceptar_CambioCodigoOrigenBefore -= Frmduplicar_Aceptar_CambioCodigoOrigenBefore;
    }

    private void Frmduplicar_Aceptar_CambioCodigoOrigenBefore(object? sender, ref string codigo)
    {
        // Empty codes are left untouched for the dialog to handle.
        if ((sender is null) ||
            (string.IsNullOrWhiteSpace(codigo)) )
        {
            return;
        }
        
        // A code without '|' gets the current company in front, so "ABC " becomes company +
        // "|ABC". A code that already contains '|' is passed on unchanged.
        if (codigo.Split(new[] { '|' }).Count() < 2)
        {
            codigo = _Negocio._EmpresaActual + "|" + codigo.TrimEnd();
        }
    }
    
    /// <summary>
    /// Points a lookup at the formula table joined to the GESTION article table, listing article
    /// code and formula name. Rows are limited to the company held in the wc_empresa global; the
    /// settings match case 1 of RealizarCambioDeBrowser.
    /// </summary>
    private void EstabrecerBrowserControlComoFormula (ewtxtcodlabel txtcodlabel)
    { 
        txtcodlabel._Browser_Clave = "CODIGO";
        txtcodlabel._Browser_Database = "LOTES";
        txtcodlabel._Browser_Campo_Predet = "NOMBRE";
        txtcodlabel._Browser_Campos = "a.codigo,f.nombre";
        txtcodlabel._Browser_Condicion = "" ;
        txtcodlabel._Browser_Condicion = "f.empresa = '" + EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim() + "'";
        txtcodlabel._Browser_Tabla = "c_formul f inner join " + DB.SQLDatabase("GESTION","ARTICULO") +
                                     " a on a.codigo = f.articulo " ;
        txtcodlabel._Browser_Titulos_Campos = "Artículo,Nombre";
        txtcodlabel._Browser_Titulo = "Listado de fórmulas";
    }

    /// <summary>
    /// Copies lookup settings from a temporary btBrowArticulo, disposed at the end, and clears any
    /// condition left from the formula lookup; EstablecerBrowserParaArticulos does the same for
    /// txtArticulo.
    /// </summary>
    private void EstabrecerBrowserControlComoArticulo (ewtxtcodlabel txtcodlabel)
    {
        using (var btBrow = new btBrowArticulo())
        {
            txtcodlabel._Browser_Clave = btBrow._Clave;
            txtcodlabel._Browser_Database = btBrow._DataBase;
            txtcodlabel._Browser_Campo_Predet = btBrow._Campo_Predet;
            txtcodlabel._Browser_Campos = btBrow._Campos;
            txtcodlabel._Browser_Condicion = "";
            txtcodlabel._Browser_Tabla = btBrow._Tabla;
            txtcodlabel._Browser_Titulos_Campos = btBrow._Titulos_Campos;
            txtcodlabel._Browser_Titulo = btBrow._Titulo;
            txtcodlabel._Browser_Alias = btBrow._Alias;
        }
    }

    /// <summary>
    /// After the origin lookup closes, it is set back to articles whether or not a row was
    /// accepted.
    /// </summary>
    private void Frmduplicar_BrowserOrigen_ClickAfter(object? sender, bool tlAceptar)
    {
        if (sender is null)
        {
            return;
        }

        if (sender is ewtxtcodlabel txt)
        {
            EstabrecerBrowserControlComoArticulo(txt);
        }
    }

    /// <summary>
    /// Before the origin lookup opens, it is switched to formulas, so the user picks an existing
    /// formula.
    /// </summary>
    private void Frmduplicar_BrowserOrigen_ClickBefore(object? sender, ref bool tlOk)
    {
        if (sender is null)
        {
            return;
        }

        if (sender is ewtxtcodlabel txt)
        {
            EstabrecerBrowserControlComoFormula(txt);
        }
    }

    private void OpcMenuImprimirFormula_Click(object? sender, EventArgs e)
    {
        // The ArticuloUnico filter limits the report to the current article's formula, and the
        // query runs before the print button reads its results.
        var listado = new global::gardenix.trazabilidad.Negocio.Listados.Formulas
        {
            _Filtros =
            {
                { "ArticuloUnico", _Negocio._Articulo.Trim() }
            }
        };
        listado._Execute();

        // The report path is a relative path ending in the report file named by the listing's
        // _ReportFile.
        var btImprimir = new btImprimir
                             {
                                Name = "btImprimir1",
                                _TipoReport = Report.TipoReport.Normal,
                                _DataTable = listado._Resultados,
                                _Filtros = listado._Filtros,
                                _Report = "..\\..\\..\\modulos\\lotes\\reports\\brinoria.reports\\base\\" +
                                          listado._ReportFile,
                                _WorksWithDivisa = false
                            };
        // The title comes from the listing's nombre property, and only when listing properties
        // were loaded.
        if (listado._PropiedadesListado != null)
        {
            btImprimir._Title = listado._PropiedadesListado["nombre"].ToString().Trim();
        }
        btImprimir.PerformClick();
    }

    private void OpcMenuListadoFormulas_Click(object? sender, EventArgs e)
    {
        // Opens the listing named L_FORMUL through a button created in code and clicked at once.
        var btn = new btListados { _NombreListado = "L_FORMUL" };
        btn.PerformClick();
    }

    protected void _LoadLineasFomula()
    {
        //Se necesita cambiar el Grid estándar por Mantegrid
        if (_ewMante != null)
        {
            // The lines object gets this form's Mantegrid only if it has no grid yet, so a grid
            // already assigned is kept.
            Formula.LineasFormula oLineaFormula = _Negocio.Lineas;
            if (oLineaFormula._Grid == null)
            {
                oLineaFormula._Grid = mgLineasDeFormula;
            }

            // Columns stretch to fill the grid width; this runs whenever a business object exists,
            // even if the grid was already attached.
            mgLineasDeFormula._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }
    }

    /// <summary>
    /// Enlaza el artículo y el nombre y actualiza los totales.
    /// </summary>
    protected override void _Binding()
    {
        // Base bindings run first. Then txtArticulo's _Codigo is bound to _Articulo and
        // txtNombre's Text to _Nombre, and the totals are refreshed from the loaded lines.
        base._Binding();
        
        BindearControlPropiedadMante(txtArticulo,"_Codigo","_Articulo");
        BindearControlPropiedadMante(txtNombre,"Text","_Nombre");
        ActualizarTotales();
    }

    #region Añadido para evitar modificar un formulario creado con la aplicación.

    protected override void _BloquearControles()
    {
        base._BloquearControles();
        // Lines and name are editable only while editing or entering a record. The article box is
        // editable only while the form waits for a code, so a loaded formula's article cannot be
        // changed.
        bool EnEdicion = MantenimientoEnEdicion();
        mgLineasDeFormula._ReadOnly = !(EnEdicion);
        txtArticulo._ReadOnly = (_ewMante._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo);
        txtNombre.ReadOnly = (!EnEdicion);
    }

    protected override void Form_Set_Focus_al_Codigo()
    {
        txtArticulo.Focus();
        // Places the caret at the start of the inner text box without selecting its text.
        txtArticulo._GetTextBox().Select(0, 0);
    }

    protected override void Form_Set_Focus_al_Nombre()
    {
        txtNombre.Focus();
    }

    private void ActualizarTotales()
    {
        // Both branches fill the same totals, so they show whenever a business object exists, with
        // or without a code; with no business object the boxes keep their text.
        if (TengoNegocio())
        {
            txtImporte.Text = _Negocio.Lineas.TotalImporte();
            txtPorcentaje.Text = _Negocio.Lineas.TotalPorcentaje();
        }
        else if (_Negocio != null)
        {
            txtImporte.Text = _Negocio.Lineas.TotalImporte();
            txtPorcentaje.Text = _Negocio.Lineas.TotalPorcentaje();
        }
    }

    private bool TengoNegocio()
    {
        // True only for a business object with a non-blank code; the grid handler uses it to skip
        // totals before a record is loaded.
        return (_Negocio != null) && !(string.IsNullOrWhiteSpace(_Negocio._Codigo));
    }

    private int IndiceColumna(string tcNombreColumna)
    {
        // Resolves a column's position by name, so the cell handler can compare it against
        // e.ColumnIndex.
        return mgLineasDeFormula._Grid.Columns.IndexOf(this.mgLineasDeFormula._Grid.Columns[tcNombreColumna]);
    }

    private void SuscripcionEventos()
    {
        // Cell edits refresh the totals; the article box events handle code changes, the F4 key
        // and lookup clicks.
        mgLineasDeFormula._Grid.CellValueChanged += _Grid_CellValueChanged;
        txtArticulo._Codigo_Cambiado_Before += TxtArticulo__Codigo_Cambiado_Before;
        txtArticulo._Codigo_Cambiado += TxtArticulo__Codigo_Cambiado;
        txtArticulo._Delegar_ProcessCmdKey += TxtArticulo__Delegar_ProcessCmdKey;
        txtArticulo._Browser_Click_Before += TxtArticulo__Browser_Click_Before;
    }
    //######################################################################################
    #region Evento del control txtArticulo para usar el código del negocio cuando se valide.

    private void TxtArticulo__Codigo_Cambiado_Before(ref bool tlOk)
    {
        // Resets the lookup to articles before a typed code is processed, whatever lookup was
        // chosen earlier.
        EstablecerBrowserParaArticulos();
    }

    private void TxtArticulo__Browser_Click_Before(ref bool tlOk)
    {
        //Es para evitar que salga el men si estamos en el campo de descripción antes del cambio
        //de browser con F4.
        if (_procesandoKeyF4)
        {
            _procesandoKeyF4 = false;
            return;
        }

        RealizarCambioDeBrowser();
    }

    private void RealizarCambioDeBrowser()
    {
        // -1 marks a pending choice. The loop pumps messages with Application.DoEvents until a
        // menu click or the menu closing replaces that value, so the form keeps handling input
        // while this call waits.
        _tipoDeBrowser = -1;
        _MenuSeleccionBrowser.Show(Cursor.Position.X, Cursor.Position.Y);

        while (_tipoDeBrowser.Equals(-1))
        {
            Application.DoEvents();
        }

        // Type 1 points the lookup at the current company's formulas; 2 and any other value fall
        // back to articles.
        switch(_tipoDeBrowser)
        {
            case 1:
                txtArticulo._Browser_Clave = "CODIGO";
                txtArticulo._Browser_Database = "LOTES";
                txtArticulo._Browser_Campo_Predet = "NOMBRE";
                txtArticulo._Browser_Campos = "a.codigo,f.nombre";
                txtArticulo._Browser_Condicion = "f.empresa = '" + EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim() + "'";
                txtArticulo._Browser_Tabla = "c_formul f inner join " + DB.SQLDatabase("GESTION","ARTICULO") +
                                             " a on a.codigo = f.articulo " ;
                txtArticulo._Browser_Titulos_Campos = "Artículo,Nombre";
                txtArticulo._Browser_Titulo = "Listado de fórmulas";
            break;

            default:
            case 2:
                EstablecerBrowserParaArticulos();
            break;
        }
    }

    private void EstablecerBrowserParaArticulos()
    {
        using (var btBrow = new btBrowArticulo())
        {
            txtArticulo._Browser_Clave = btBrow._Clave;
            txtArticulo._Browser_Database = btBrow._DataBase;
            txtArticulo._Browser_Campo_Predet = btBrow._Campo_Predet;
            txtArticulo._Browser_Campos = btBrow._Campos;
            txtArticulo._Browser_Condicion = "";
            txtArticulo._Browser_Tabla = btBrow._Tabla;
            txtArticulo._Browser_Titulos_Campos = btBrow._Titulos_Campos;
            txtArticulo._Browser_Titulo = btBrow._Titulo;
            txtArticulo._Browser_Alias = btBrow._Alias;
        }
    }

    private void TxtArticulo__Codigo_Cambiado()
    {
        // Pushes the new code into _Articulo at once instead of waiting for the binding's own
        // update.
        Binding BindCodigo = txtArticulo.DataBindings["_Codigo"];
        if (BindCodigo != null)
        {
            BindCodigo.WriteValue();
        }
        // Focus moves to the name only when the article is non-blank after the write.
        if ((_Negocio != null) 
            && (string.IsNullOrWhiteSpace(_Negocio._Articulo) == false))
        {
            Form_Set_Focus_al_Nombre();
        }
        // Any formula lookup chosen for this entry is reset to articles after the code is taken.
        EstablecerBrowserParaArticulos();
    }

    private void TxtArticulo__Delegar_ProcessCmdKey(ref bool tlOk, Keys keyData)
    {
        // tlOk stays false for F4 and is set to true for every other key.
        tlOk = false;
        if (keyData == Keys.F4)
        {
            _procesandoKeyF4 = true;
            RealizarCambioDeBrowser();
        }
        else
        {
            tlOk = true;
        }
    }

    #endregion
    //######################################################################################
    #region Eventos

    private void _Grid_CellValueChanged(object? sender, DataGridViewCellEventArgs e)
    {
        // Only data rows (RowIndex >= 0, which excludes the header) in the quantity, description
        // type or article columns trigger a totals refresh, and only once the record has a code.
        if ((TengoNegocio())
            && (e.RowIndex >= 0)
            && ((e.ColumnIndex == IndiceColumna("_Cantidad")) 
                || (e.ColumnIndex == IndiceColumna("_TipoDescripcion"))
                || (e.ColumnIndex == IndiceColumna("_Articulo"))))
            {
                ActualizarTotales();
            }
    }
    #endregion

    private bool MantenimientoEnEdicion()
    {
        // Edit mode means editing an existing record or entering a new one; with no business
        // object, the form counts as not editing.
        return (_ewMante != null) && ( (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro) ||
                                       (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo) );
    }

    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // Releases the designer container before the base form disposes its own resources.
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormula));
            this.mgLineasDeFormula = new brinoria.objetos.UserControls.Mantegrid();
            this.panelPorcentaje = new brinoria.objetos.ewpanel();
            this.txtPorcentaje = new brinoria.objetos.ewtextbox();
            this.lblSimbolo = new brinoria.objetos.ewlabel();
            this.lblTotapPorcentaje = new brinoria.objetos.ewlabel();
            this.panelImporte = new brinoria.objetos.ewpanel();
            this.txtImporte = new brinoria.objetos.ewtextbox();
            this.lblTotalImporte = new brinoria.objetos.ewlabel();
            this.lblArticulo = new brinoria.objetos.ewlabel();
            this.lblNombre = new brinoria.objetos.ewlabel();
            this.txtArticulo = new brinoria.txtbox.UserControls.txtArticulo();
            this.txtNombre = new brinoria.objetos.ewtextbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.tabPageAdicional.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelPorcentaje.SuspendLayout();
            this.panelImporte.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(800, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(792, 88);
            // 
            // tabPageAdicional
            // 
            this.tabPageAdicional.Controls.Add(this.txtNombre);
            this.tabPageAdicional.Controls.Add(this.txtArticulo);
            this.tabPageAdicional.Controls.Add(this.lblNombre);
            this.tabPageAdicional.Controls.Add(this.lblArticulo);
            this.tabPageAdicional.Size = new System.Drawing.Size(792, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(800, 328);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.panelImporte);
            this.tpGeneral.Controls.Add(this.panelPorcentaje);
            this.tpGeneral.Controls.Add(this.mgLineasDeFormula);
            this.tpGeneral.Size = new System.Drawing.Size(792, 296);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(800, 500);
            this._oToolStripContainer.Size = new System.Drawing.Size(800, 500);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(780, 20);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(780, 20);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(1778, 1);
            // 
            // mgLineasDeFormula
            // 
            this.mgLineasDeFormula._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mgLineasDeFormula._Anadir_Text = "Añadir";
            this.mgLineasDeFormula._Anadir_Tooltip = "";
            this.mgLineasDeFormula._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mgLineasDeFormula._Borrar_Text = "Borrar";
            this.mgLineasDeFormula._Borrar_Tooltip = "";
            this.mgLineasDeFormula._CurrentCel = null;
            this.mgLineasDeFormula._Insertar_Text = "Insertar";
            this.mgLineasDeFormula._Insertar_Tooltip = "";
            this.mgLineasDeFormula._InsertarConIntro = true;
            this.mgLineasDeFormula._ManteTRel = null;
            this.mgLineasDeFormula._MostrarBrowMante = false;
            this.mgLineasDeFormula._PrintTitle = null;
            this.mgLineasDeFormula._ReadOnly = false;
            this.mgLineasDeFormula._RecuadroVisible = false;
            this.mgLineasDeFormula._Tactil = false;
            this.mgLineasDeFormula._Texto_Borrar_Registro = "";
            this.mgLineasDeFormula.Location = new System.Drawing.Point(6, 6);
            this.mgLineasDeFormula.Name = "mgLineasDeFormula";
            this.mgLineasDeFormula.Size = new System.Drawing.Size(778, 198);
            this.mgLineasDeFormula.TabIndex = 0;
            // 
            // panelPorcentaje
            // 
            this.panelPorcentaje.Controls.Add(this.txtPorcentaje);
            this.panelPorcentaje.Controls.Add(this.lblSimbolo);
            this.panelPorcentaje.Controls.Add(this.lblTotapPorcentaje);
            this.panelPorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPorcentaje.Location = new System.Drawing.Point(8, 207);
            this.panelPorcentaje.Name = "panelPorcentaje";
            this.panelPorcentaje.Size = new System.Drawing.Size(776, 40);
            this.panelPorcentaje.TabIndex = 1;
            // 
            // txtPorcentaje
            // 
            this.txtPorcentaje._CanChangeStyle = false;
            this.txtPorcentaje._DescripcionError = "";
            this.txtPorcentaje._DescripcionOpcional = null;
            this.txtPorcentaje._EditMode = false;
            this.txtPorcentaje._ErrorValidation = false;
            this.txtPorcentaje._EsOpcionalConfigUser = false;
            this.txtPorcentaje._NoMostrarTecladoTactil = false;
            this.txtPorcentaje._PasswordChar = '\0';
            this.txtPorcentaje._PermitirConfigUser = true;
            this.txtPorcentaje._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPorcentaje._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPorcentaje._SoloNumeros = false;
            this.txtPorcentaje._Tactil_Teclat_Numeric = false;
            this.txtPorcentaje._Tooltip = "";
            this.txtPorcentaje._UsuarioPermiteConfigUser = false;
            this.txtPorcentaje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPorcentaje.Location = new System.Drawing.Point(633, 7);
            this.txtPorcentaje.Name = "txtPorcentaje";
            this.txtPorcentaje.Size = new System.Drawing.Size(100, 24);
            this.txtPorcentaje.TabIndex = 2;
            this.txtPorcentaje.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSimbolo
            // 
            this.lblSimbolo._Localizacion = brinoria.interficies.LocalizacionOpcion.NoTraducir;
            this.lblSimbolo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSimbolo.AutoSize = true;
            this.lblSimbolo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSimbolo.Location = new System.Drawing.Point(739, 10);
            this.lblSimbolo.Name = "lblSimbolo";
            this.lblSimbolo.Size = new System.Drawing.Size(19, 17);
            this.lblSimbolo.TabIndex = 1;
            this.lblSimbolo.Text = "%";
            // 
            // lblTotapPorcentaje
            // 
            this.lblTotapPorcentaje._Localizacion = brinoria.interficies.LocalizacionOpcion.NoTraducir;
            this.lblTotapPorcentaje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotapPorcentaje.AutoSize = true;
            this.lblTotapPorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTotapPorcentaje.Location = new System.Drawing.Point(500, 10);
            this.lblTotapPorcentaje.Name = "lblTotapPorcentaje";
            this.lblTotapPorcentaje.Size = new System.Drawing.Size(105, 17);
            this.lblTotapPorcentaje.TabIndex = 0;
            this.lblTotapPorcentaje.Text = "Total porcentaje:";
            // 
            // panelImporte
            // 
            this.panelImporte.Controls.Add(this.txtImporte);
            this.panelImporte.Controls.Add(this.lblTotalImporte);
            this.panelImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelImporte.Location = new System.Drawing.Point(8, 251);
            this.panelImporte.Name = "panelImporte";
            this.panelImporte.Size = new System.Drawing.Size(776, 40);
            this.panelImporte.TabIndex = 3;
            // 
            // txtImporte
            // 
            this.txtImporte._CanChangeStyle = false;
            this.txtImporte._DescripcionError = "";
            this.txtImporte._DescripcionOpcional = null;
            this.txtImporte._EditMode = false;
            this.txtImporte._ErrorValidation = false;
            this.txtImporte._EsOpcionalConfigUser = false;
            this.txtImporte._NoMostrarTecladoTactil = false;
            this.txtImporte._PasswordChar = '\0';
            this.txtImporte._PermitirConfigUser = true;
            this.txtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtImporte._SoloNumeros = false;
            this.txtImporte._Tactil_Teclat_Numeric = false;
            this.txtImporte._Tooltip = "";
            this.txtImporte._UsuarioPermiteConfigUser = false;
            this.txtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImporte.Location = new System.Drawing.Point(633, 7);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(100, 24);
            this.txtImporte.TabIndex = 2;
            this.txtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalImporte
            // 
            this.lblTotalImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.NoTraducir;
            this.lblTotalImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalImporte.AutoSize = true;
            this.lblTotalImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTotalImporte.Location = new System.Drawing.Point(500, 10);
            this.lblTotalImporte.Name = "lblTotalImporte";
            this.lblTotalImporte.Size = new System.Drawing.Size(89, 17);
            this.lblTotalImporte.TabIndex = 0;
            this.lblTotalImporte.Text = "Total importe:";
            // 
            // lblArticulo
            // 
            this.lblArticulo._Localizacion = brinoria.interficies.LocalizacionOpcion.NoTraducir;
            this.lblArticulo.AutoSize = true;
            this.lblArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblArticulo.Location = new System.Drawing.Point(36, 17);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.Size = new System.Drawing.Size(55, 17);
            this.lblArticulo.TabIndex = 0;
            this.lblArticulo.Text = "Artículo:";
            // 
            // lblNombre
            // 
            this.lblNombre._Localizacion = brinoria.interficies.LocalizacionOpcion.NoTraducir;
            this.lblNombre.AutoSize = true;
            this.lblNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNombre.Location = new System.Drawing.Point(36, 48);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new System.Drawing.Size(60, 17);
            this.lblNombre.TabIndex = 1;
            this.lblNombre.Text = "Nombre:";
            // 
            // txtArticulo
            // 
            this.txtArticulo._Alto_Despleg_Combo = 106;
            this.txtArticulo._Ancho_Despleg_Combo = 197;
            this.txtArticulo._AnchoCombo = 0;
            this.txtArticulo._Autoload_Mante_FirstValue = false;
            this.txtArticulo._Browser_Titulo = "Listado de artículos";
            this.txtArticulo._CaracterAncho = ' ';
            this.txtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtArticulo._CrearManteSiCodigoNoExiste = true;
            this.txtArticulo._DescripcionError = "";
            this.txtArticulo._DescripcionOpcional = null;
            this.txtArticulo._EditMode = false;
            this.txtArticulo._Esconder_Label = true;
            this.txtArticulo._EsOpcionalConfigUser = false;
            this.txtArticulo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtArticulo._ListaTodosCodigos")));
            this.txtArticulo._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtArticulo._Mostrar_Mante = false;
            this.txtArticulo._Mostrar_Mensaje = true;
            this.txtArticulo._PermitirConfigUser = true;
            this.txtArticulo._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtArticulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArticulo._UsuarioPermiteConfigUser = false;
            this.txtArticulo._Valor_Vacio = true;
            this.txtArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo.Location = new System.Drawing.Point(115, 15);
            this.txtArticulo.Margin = new System.Windows.Forms.Padding(2);
            this.txtArticulo.Name = "txtArticulo";
            this.txtArticulo.Size = new System.Drawing.Size(299, 25);
            this.txtArticulo.TabIndex = 2;
            // 
            // txtNombre
            // 
            this.txtNombre._CanChangeStyle = false;
            this.txtNombre._DescripcionError = "";
            this.txtNombre._DescripcionOpcional = null;
            this.txtNombre._EditMode = false;
            this.txtNombre._ErrorValidation = false;
            this.txtNombre._EsOpcionalConfigUser = false;
            this.txtNombre._NoMostrarTecladoTactil = false;
            this.txtNombre._PasswordChar = '\0';
            this.txtNombre._PermitirConfigUser = true;
            this.txtNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtNombre._SoloNumeros = false;
            this.txtNombre._Tactil_Teclat_Numeric = false;
            this.txtNombre._Tooltip = "";
            this.txtNombre._UsuarioPermiteConfigUser = false;
            this.txtNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNombre.Location = new System.Drawing.Point(115, 45);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(651, 24);
            this.txtNombre.TabIndex = 3;
            // 
            // frmFormula
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 533);
            this.Name = "frmFormula";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.tabPageAdicional.ResumeLayout(false);
            this.tabPageAdicional.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelPorcentaje.ResumeLayout(false);
            this.panelPorcentaje.PerformLayout();
            this.panelImporte.ResumeLayout(false);
            this.panelImporte.PerformLayout();
            this.ResumeLayout(false);

    }
    #endregion
}
