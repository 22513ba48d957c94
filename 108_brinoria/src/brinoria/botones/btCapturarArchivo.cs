/*
 * Imports article lines from a delimited CSV or TXT file into the document that the button is
 * attached to. The constructor reads three global flags. Clicking checks the document, shows a
 * capture form whose help text lists the header columns to use, and, if the form reports it is
 * ready, passes the chosen path and separator to _Importar_Articulos. The import maps header
 * positions to column names and requires an "articulo" column. It then turns each data row into a
 * document line and collects every failure in an incidence table, which is shown before the
 * document is saved. The host must set _Documento before the button does anything, and _GridArt
 * before any data row is processed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul.Forms;
using brinoria.formul;
using brinoria.interficies;
using brinoria.functions;
using brinoria.objetos;
using brinoria.@global;

namespace brinoria.botones
{
    public class btCapturarArchivo: ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// Backing field for _Documento. Because it is dynamic, members such as _Solo_Lectura,
        /// _AddLinea and _Save are resolved at run time on whatever object the host assigns.
        /// </summary>
        private dynamic _oDocumento;
        public dynamic _Documento { get { return _oDocumento; } set { _oDocumento = value; } }
        /// <summary>
        /// Grid wrapper whose _Grid rows are reselected after every data row of an import, so it
        /// must be assigned before importing a file with data lines.
        /// </summary>
        public dynamic _GridArt;
        /// <summary>
        /// Only shapes the help text: the import recognises talla and color columns whatever this
        /// flag holds.
        /// </summary>
        public bool _wlColor = true;
        /// <summary>
        /// Like _wlColor, this only decides whether box or grouping columns are mentioned in the
        /// help text.
        /// </summary>
        public bool _wlCajas = true;
        /// <summary>
        /// Besides the help text, this flag picks the branch that builds each imported line, and
        /// while it is set a cajas column has no effect.
        /// </summary>
        public bool _Torbetro;
        /// <summary>
        /// Written by _ValidarDocumento only on failure and never cleared, so it is meaningful only
        /// right after that method returns false.
        /// </summary>
        public string _Mensaje_Error = string.Empty;
        private IContainer components;

        public btCapturarArchivo()
        {
            InitializeComponent();
            // The initial field values are overwritten here, and Convert.ToBoolean turns a null
            // variable into false.
            _wlColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            _wlCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
            _Torbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            Text = "Capturar artículos";

            // Wiring the click and hiding the button happen only outside the designer.
            if (!DesignMode)
            {
                this.Click += new EventHandler(btCapturarArchivo_Click);

                // The button is hidden for users flagged by _EsAsesorContable, unless profile
                // editing is active, in which case it stays visible so it can be configured.
                if (!EW_GLOBAL._EdicionPerfiles && EW_GLOBAL._EsAsesorContable)
                    Visible = false;
            }
        }

        /// <summary>
        /// Click flow: guard against a missing document, validate, collect the file and separator
        /// through the modal form, then import.
        /// </summary>
        private void btCapturarArchivo_Click(object sender, EventArgs e)
        {
            if (_Documento == null)
                return;

            // On failure, the reason left in _Mensaje_Error is shown through the document's own
            // message box.
            if (!_ValidarDocumento())
            {
                _Documento._MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // The using block disposes the form after its path and separator have been read.
            using (frmCapturarArchivo frm = new frmCapturarArchivo())
            {
                // The help text lists only the columns that apply to the current flags. With _Torbetro
                // set, agrupacion and numagrup take the place of cajas.
                frm._Ayuda = "Para poder importar un fichero en formato CSV o TXT, el fichero debe tener la siguiente estructura: " + Environment.NewLine + Environment.NewLine;
                frm._Ayuda += "Artículo (articulo)";
                frm._Ayuda += ", Unidades (unidades)";
                if (_wlColor)
                {
                    frm._Ayuda += ", Talla (talla), Color (color)";
                }
                if (_wlCajas)
                {
                    if (_Torbetro)
                    {
                        frm._Ayuda += ", Agrupación (agrupacion), Número de agrupaciones (numagrup)";
                    }
                    else
                    {
                        frm._Ayuda += ", Cajas (cajas)";
                    }
                }
                frm._Ayuda += Environment.NewLine + Environment.NewLine;
                frm._Ayuda += "* Los nombres a utilizar en la primera línea están definidas entre paréntesis. " + Environment.NewLine + Environment.NewLine;
                frm._Ayuda += "Todas las columnas son obligatorias.";
                
                // The dialog is modal, so the result properties read below are final.
                frm._ShowDialog();

                // Nothing is imported if the user cancels or the form does not mark itself ready.
                if (frm._ListoParaProcesar)
                    _Importar_Articulos(frm._RutaFichero, frm._CaracterSeparador);
            }
        }

        /// <summary>
        /// Checks run in order, and the first failure sets _Mensaje_Error and returns false:
        /// read-only, then a blank number, then a blank client or supplier code.
        /// </summary>
        protected bool _ValidarDocumento()
        {
            if (_Documento._Solo_Lectura)
            {
                _Mensaje_Error = "El documento es de sólo lectura.";
                return (false);
            }

            if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Mensaje_Error = "No se ha asignado número al documento.";
                return (false);
            }
            // Any general type other than Ventas is treated as a purchase document that needs a
            // supplier.
            if (_Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
            {
                if (string.IsNullOrWhiteSpace(_Documento._Cliente._Cabecera._Codigo))
                {
                    _Mensaje_Error = "No se ha asignado cliente al documento.";
                    return (false);
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(_Documento._Proveedor._Cabecera._Codigo))
                {
                    _Mensaje_Error = "No se ha asignado proveedor al documento.";
                    return (false);
                }
            }
            
            return (true);
        }

        /// <summary>
        /// Returns false on a silent guard (read-only or unnumbered document), a missing file, an
        /// empty separator, an unsupported extension, or a header without "articulo". Errors in
        /// individual rows are listed as incidences but do not change the result.
        /// </summary>
        public bool _Importar_Articulos(string tcPathFichero, string tcSeparador = "")
        {
            bool llValido = true;

            // These checks repeat _ValidarDocumento's first two steps without any message, so
            // direct callers that skip the click are still stopped.
            if (_Documento._Solo_Lectura)
                return (false);

            if (string.IsNullOrWhiteSpace(_Documento._Numero))
                return (false);

            // The checks run in order: the file must exist, then a separator must be given, then
            // the extension is tested.
            if (File.Exists(tcPathFichero))
            {
                // Upper-casing makes ".csv" and ".Txt" match as well.
                string lcExtension = Path.GetExtension(tcPathFichero).ToUpper();

                if (!string.IsNullOrEmpty(tcSeparador))
                {
                    if (lcExtension == ".CSV" || lcExtension == ".TXT")
                    {
                        string lcLinea = string.Empty;
                        int lnNumReg = 0;
                        int lnNumCol = 0;
                        int lnCont = 0;

                        // Validamos si el fichero contiene la columna (ARTICULO)
                        llValido = false;
                        DataTable ldtDataTableIncidencias = new DataTable();
                        // The incidence table holds, for each problem, the file line number, the
                        // raw text of the line and the message.
                        ldtDataTableIncidencias = DBfunctions._Crear_DtTable(new object[,]
                        {
                            {"Linea", "int", 0, "y"},
                            {"Detalle", "string", 250, "Y"},
                            {"Incidencia", "string", 250, "Y"}
                        });

                        // The key is the column position, so repeated header names are allowed and
                        // each copy is still visited when a row is processed.
                        Dictionary<int, string> loColumnas = new Dictionary<int, string>();
                        // Split treats each character of the separator as a delimiter, so a
                        // separator of ";," splits on either character.
                        Char[] taSeparador = tcSeparador.ToCharArray();

                        StreamReader file = new System.IO.StreamReader(tcPathFichero);

                        // Only the first line is read as the header. Afterwards lnNumReg is 1, so
                        // the first data line is reported as lnNumReg + 1 = 2, its real line
                        // number.
                        if ((lcLinea = file.ReadLine()) != null)
                        {
                            string[] laLinea;
                            laLinea = lcLinea.Split(taSeparador);
                            lnNumCol = laLinea.Count();

                            for (lnCont = 0; lnCont < lnNumCol; lnCont++)
                            {
                                // Names are stored lower-cased and trimmed, so the switch below
                                // recognises "unidades", "talla" and so on even with surrounding
                                // spaces.
                                loColumnas.Add(lnCont, laLinea[lnCont].ToString().ToLower().Trim());
                                if (laLinea[lnCont].ToString().ToLower().Trim() == "articulo")
                                {
                                    llValido = true;
                                }
                            }

                            lnNumReg++;
                        }

                        if (!llValido)
                        {
                            ldtDataTableIncidencias.Rows.Add(lnNumReg, lcLinea, "Falta la columna ARTÍCULO en el fichero.");
                        }

                        // When the header lacks "articulo", llValido is false, and the loop never
                        // runs after the single read in its condition.
                        while ((lcLinea = file.ReadLine()) != null && llValido)
                        {
                            string[] laValoresLinea = lcLinea.Split(taSeparador);

                            // Each row must have exactly as many fields as the header. With a
                            // three-column header, "A;2" yields two fields and "Faltan campos",
                            // and a blank line yields one field, so it is reported too.
                            if (laValoresLinea.Length != lnNumCol)
                            {
                                ldtDataTableIncidencias.Rows.Add(lnNumReg + 1, lcLinea, laValoresLinea.Length < lnNumCol ? "Faltan campos para la importación." : "Hay más campos de los indicados para la importación.");
                            }
                            else
                            {
                                // Per-row defaults: -1 in lnCajas and lnAgrupValue means the value
                                // was not given or was blank.
                                Articulo loArticulo = new Articulo();
                                decimal lnUnidades = 0;
                                string lcTalla = string.Empty;
                                string lcColor = string.Empty;
                                string lcArticulo;
                                string lcAgrupacion = string.Empty;
                                decimal lnCajas = -1;
                                decimal lnAgrupValue = -1;

                                // Cleared when any field fails, which skips adding the line.
                                bool llLinea = true;

                                // Fields are handled left to right, and the first exception ends
                                // the row, so later columns of a bad row are never checked.
                                for (lnCont = 0; lnCont < laValoresLinea.Count(); lnCont++)
                                {
                                    try
                                    {
                                        ewMante loCampos = new ewMante();

                                        // Header names outside these cases match no branch, and
                                        // their values are ignored.
                                        switch (loColumnas[lnCont])
                                        {
                                            case "articulo":
                                                lcArticulo = laValoresLinea[lnCont].ToString();
                                                loArticulo._Codigo = lcArticulo;
                                                // The article is looked up by code first and then by
                                                // barcode. If neither lookup finds it, the row fails
                                                // with a "no existe" message.
                                                if (!loArticulo._Existe_Registro() && !loArticulo._Buscar_Por_Barras(lcArticulo))
                                                {
                                                    throw new EWException("El artículo " + lcArticulo + " no existe.");
                                                }
                                                // The user is asked once for each such row. Yes
                                                // saves the re-activated article at once, before the
                                                // line is added, so the change persists even if
                                                // adding the line later fails. No fails the row.
                                                if (loArticulo._Baja)
                                                {
                                                    if (FUNCTIONS._MessageBox("El artículo " + loArticulo._Nombre.Trim() + " ha sido dado de baja el día " +
                                                                    loArticulo._Fechabaja.Date.ToString("dd/MM/yyyy") + "\n\n" +
                                                                    "¿Quiere volverlo a dar de alta e incluirlo en el documento?", "Artículo de baja",
                                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                                    {
                                                        loArticulo._Baja = false;
                                                        loArticulo._Save();
                                                    }
                                                    else
                                                        throw new EWException("Artículo " + loArticulo._Codigo + " de baja.");
                                                }
                                                break;
                                            // A blank value gives 0 units. Convert.ToDecimal
                                            // parses with the current culture, so "1,5" and "1.5"
                                            // depend on it, and text that is not a number throws
                                            // and becomes an incidence.
                                            case "unidades":
                                                lnUnidades = 0;
                                                if (!string.IsNullOrWhiteSpace(laValoresLinea[lnCont].ToString()))
                                                {
                                                    lnUnidades = Convert.ToDecimal(laValoresLinea[lnCont].ToString());
                                                }
                                                break;
                                            // A blank size is accepted and left unset. A non-blank
                                            // size must exist as a code in the COMUNES TALLAS
                                            // table.
                                            case "talla":
                                                lcTalla = laValoresLinea[lnCont].ToString();
                                                if (!string.IsNullOrWhiteSpace(lcTalla))
                                                {
                                                    if (!loCampos._Existen_Registros("COMUNES", new List<string>() { "TALLAS" }, "CODIGO", lcTalla))
                                                    {
                                                        throw new EWException("La talla " + lcTalla + " no existe.");
                                                    }
                                                    loArticulo._Talla = lcTalla;
                                                }
                                                break;
                                            // Same rule as talla, checked against COMUNES COLORES.
                                            case "color":
                                                lcColor = laValoresLinea[lnCont].ToString();
                                                if (!string.IsNullOrWhiteSpace(lcColor))
                                                {
                                                    if (!loCampos._Existen_Registros("COMUNES", new List<string>() { "COLORES" }, "CODIGO", lcColor))
                                                    {
                                                        throw new EWException("El color " + lcColor + " no existe.");
                                                    }
                                                    loArticulo._Color = lcColor;
                                                }
                                                break;
                                            // The grouping code is only checked here against TPV
                                            // AGRUPERP. It is applied to the line only in the
                                            // _Torbetro branch.
                                            case "agrupacion":
                                                lcAgrupacion = laValoresLinea[lnCont].ToString();
                                                if (!string.IsNullOrWhiteSpace(lcAgrupacion))
                                                {
                                                    if (!loCampos._Existen_Registros("TPV", new List<string>() { "AGRUPERP" }, "CODIGO", lcAgrupacion))
                                                    {
                                                        throw new EWException("La agrupación " + lcAgrupacion + " no existe.");
                                                    }
                                                }
                                                break;
                                            // Blank stays -1. Only a value above 0 later selects
                                            // the box-based branch.
                                            case "cajas":
                                                lnCajas = -1;
                                                if (!string.IsNullOrWhiteSpace(laValoresLinea[lnCont].ToString()))
                                                {
                                                    lnCajas = Convert.ToDecimal(laValoresLinea[lnCont].ToString());
                                                }
                                                break;
                                            case "numagrup":
                                                lnAgrupValue = -1;
                                                if (!string.IsNullOrWhiteSpace(laValoresLinea[lnCont].ToString()))
                                                {
                                                    lnAgrupValue = Convert.ToDecimal(laValoresLinea[lnCont].ToString());
                                                }
                                                break;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        ldtDataTableIncidencias.Rows.Add(lnNumReg + 1, lcLinea, ex.Message);
                                        llLinea = false;
                                        break;
                                    }
                                }

                                if (llLinea)
                                {
                                    try
                                    {
                                        dynamic loLinea = null;
                                        // There are three ways to build the line. With _Torbetro
                                        // set, a grouping forces 0 units, otherwise the units are
                                        // used, and numagrup is set when it is 0 or more.
                                        // Otherwise cajas "3" gives lnCajas 3 > 0, and boxes are
                                        // set without passing units. Otherwise, for example with
                                        // cajas "0" or a blank, the units go straight to
                                        // _AddLinea.
                                        if (_Torbetro)
                                        {
                                            loLinea = _Documento._AddLinea(loArticulo);
                                            if (lnAgrupValue >= 0)
                                            {
                                                loLinea._NumAgrup = lnAgrupValue;
                                            }
                                            if (!string.IsNullOrWhiteSpace(lcAgrupacion))
                                            {
                                                loLinea._Agrupacion = lcAgrupacion;
                                                loLinea._Unidades = 0;
                                            }
                                            else
                                            {
                                                loLinea._Unidades = lnUnidades;
                                            }
                                        }
                                        else if (lnCajas > 0)
                                        {
                                            loLinea = _Documento._AddLinea(loArticulo);
                                            loLinea._Cajas = lnCajas;
                                        }
                                        else
                                        {
                                            loLinea = _Documento._AddLinea(loArticulo, tnUnidades: lnUnidades);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        ldtDataTableIncidencias.Rows.Add(lnNumReg + 1, lcLinea, ex.Message);
                                    }
                                }

                                // Runs for every row with the right field count, whether or not a
                                // line was added. It selects the grid's last row so the newest
                                // line is in view.
                                int lnFila = (int)(_GridArt._Grid.Rows.Count - 1);
                                _GridArt._Grid.ClearSelection();
                                _GridArt._Grid.Rows[lnFila].Selected = true;
                                _GridArt._Grid.Rows[lnFila].Cells[0].Selected = true;
                                // Pumping the message queue lets the grid repaint between rows
                                // during a long import.
                                Application.DoEvents();
                            }

                            // Counted for every data row, including rejected ones, so line numbers
                            // in later incidences stay correct.
                            lnNumReg++;
                        }

                        file.Close();

                        // All incidences are shown together in one read-only dialog after the
                        // whole file has been read.
                        if (ldtDataTableIncidencias.Rows.Count > 0)
                        {
                            new Seleccionar()
                            {
                                _Titulo = "Incidencias importación de artículos",
                                _Boto_Aceptar = false,
                                _Width = 645,
                                _Height = 400,
                                _Texto_Cancelar = "Cerrar",
                                _ReadOnly = true,
                                _Solo_lectura = true,
                                _Redimensionable = false,
                                _DataTable = ldtDataTableIncidencias
                            }._ShowDialog();
                        }

                        // The document is saved whenever the file was read, even if the header was
                        // rejected or no row produced a line.
                        _Documento._Save();
                    }
                    else
                    {
                        // Reached for any extension other than .CSV or .TXT. The file is never
                        // opened.
                        string lcMensaje = "Extension '" + lcExtension + "' no contemplada.";
                        FormDialog loFDialog = new FormDialog();
                        loFDialog._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        llValido = false;
                    }
                }
                else
                {
                    // An empty separator is rejected before the extension is even checked.
                    string lcMensaje = "Se debe informar del caracter separador";
                    FormDialog loFDialog = new FormDialog();
                    loFDialog._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    llValido = false;
                }
            }
            else
            {
                // The path is checked with File.Exists before anything else about it.
                string lcMensaje = "El fichero '" + tcPathFichero + "' no existe.";
                FormDialog loFDialog = new FormDialog();
                loFDialog._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                llValido = false;
            }

            return (llValido);
        }

        /// <summary>
        /// Frees the components container created by InitializeComponent, then lets the base button
        /// dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases. The constructor calls it before reading the
        /// global flags.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
