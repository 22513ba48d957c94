/*
 * Turns the style settings edited in this wizard form into one XML document and stores it as a row
 * of the COMUNES ESTILOS table. Save resets _xmlConfiguracion to an empty Apariencia root holding
 * a Name element, then calls one Save_ method per control family. Each Save_ method shown here
 * replaces its own child node, writes one element per style value, and ends with a _Control
 * element: FUNCTIONS._Md5 applied to every element name and text written before it, plus "#" and
 * the textBoxLicencia text. The wizard buttons move between tabs through changeBehaviour, and the
 * last step runs Save, clears _diccionarioAppearence and closes the form.
 */
using brinoria.botones;
using brinoria.botones.UserControls;
using brinoria.db;
using brinoria.functions;
using brinoria.objetos;
using brinoria.@global;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace brinoria.formul.Forms
{
    public partial class frmAppaerance : FormAsistente
    {
        #region Base Form new
        /// <summary>
        /// Turns a color into the text stored in the XML. A color that reports itself as system,
        /// named or known is written by its Name, so Color.Red gives "Red" and SystemColors.Control
        /// gives "Control". Any other color, such as Color.FromArgb(255, 16, 32, 48), goes through
        /// ColorTranslator.ToHtml and becomes "#102030", which carries no alpha value.
        /// </summary>
        private String Color_To_Name(Color toColor)
        {
            String _Return = "";
            if (toColor.IsSystemColor)
            {
                _Return = toColor.Name;
            }
            else if (toColor.IsNamedColor)
            {
                _Return = toColor.Name;
            }
            else if (toColor.IsKnownColor)
            {
                _Return = toColor.Name;
            }
            else
            {
                _Return = ColorTranslator.ToHtml(toColor);
            }
            return _Return;
        }

        /// <summary>
        /// Writes the FormBase node: _AplicarEstilos as lowercase "true" or "false", _BackColor as
        /// color text, then _Control. It needs _xmlConfiguracion to already hold an Apariencia
        /// root, as Save sets up; without that root, _Main is null and the call throws.
        /// </summary>
        private void Save_FormBase()
        {
            XmlElement _Element;
            String _Control = "";
            XmlNode _Main = _xmlConfiguracion.SelectSingleNode("Apariencia");
            Object _NodeField = _Main.SelectSingleNode("brinoria.formul.FormBase");
            // Removing any earlier node first means a repeated call leaves one FormBase node under
            // the root, not two.
            if (_NodeField != null)
            {
                _Main.RemoveChild((XmlNode)_NodeField);
            }

            _NodeField = _xmlConfiguracion.CreateElement("brinoria.formul.FormBase");
            _Main.AppendChild((XmlNode)_NodeField);

            _Element = _xmlConfiguracion.CreateElement("_AplicarEstilos");
            _Element.InnerText = _oFormBase._AplicarEstilos.ToString().ToLower();
            ((XmlNode)_NodeField).AppendChild(_Element);
            // _Control builds up the name and text of each element in write order, e.g.
            // "_AplicarEstilostrue_BackColorControl", so the hashed value depends on both the
            // values and their sequence.
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_BackColor");
            _Element.InnerText = this.Color_To_Name(_oFormBase._BackColor);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;

            String lcControl = textBoxLicencia.Text;
            // The textBoxLicencia text is joined after a "#" before hashing, e.g.
            // "..._BackColorControl#ABC". The same styles therefore give a different _Control
            // value under a different license text.
            _Control += "#" + lcControl;
            _Control = FUNCTIONS._Md5(_Control);
            // _Control goes last in the node, after every element whose name and text went into
            // it.
            _Element = _xmlConfiguracion.CreateElement("_Control");
            _Element.InnerText = _Control;
            ((XmlNode)_NodeField).AppendChild(_Element);
        }

        /// <summary>
        /// Follows the same layout as Save_FormBase for labels, taking _AplicarEstilos and
        /// _ColorFuente from the style properties of ewlabelEstilosBase, then adding the _Control
        /// element.
        /// </summary>
        private void Save_ewlabel()
        {
            XmlElement _Element;
            String _Control = "";
            XmlNode _Main = _xmlConfiguracion.SelectSingleNode("Apariencia");
            Object _NodeField = _Main.SelectSingleNode("brinoria.objetos.ewlabel");
            if (_NodeField != null)
            {
                _Main.RemoveChild((XmlNode)_NodeField);
            }

            _NodeField = _xmlConfiguracion.CreateElement("brinoria.objetos.ewlabel");
            _Main.AppendChild((XmlNode)_NodeField);

            _Element = _xmlConfiguracion.CreateElement("_AplicarEstilos");
            _Element.InnerText = ewlabelEstilosBase._PropiedadesDeEstilos._AplicarEstilos.ToString().ToLower();
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFuente");
            _Element.InnerText = this.Color_To_Name(ewlabelEstilosBase._PropiedadesDeEstilos._ColorFuente);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;

            String lcControl = textBoxLicencia.Text;
            _Control += "#" + lcControl;
            _Control = FUNCTIONS._Md5(_Control);
            _Element = _xmlConfiguracion.CreateElement("_Control");
            _Element.InnerText = _Control;
            ((XmlNode)_NodeField).AppendChild(_Element);
        }

        /// <summary>
        /// Writes the strips node. After _AplicarEstilos, it finds the remaining values by
        /// reflection rather than by a fixed list, so a property added to the type's class is saved
        /// with no change here.
        /// </summary>
        private void Save_ewStripsBase()
        {
            XmlElement _Element;
            String _Control = "";

            XmlNode _Main = _xmlConfiguracion.SelectSingleNode("Apariencia");
            Object _NodeField = _Main.SelectSingleNode("brinoria.objetos.ewStripsBase");
            if (_NodeField != null)
            {
                _Main.RemoveChild((XmlNode)_NodeField);
            }

            _NodeField = _xmlConfiguracion.CreateElement("brinoria.objetos.ewStripsBase");
            _Main.AppendChild((XmlNode)_NodeField);

            _Element = _xmlConfiguracion.CreateElement("_AplicarEstilos");
            _Element.InnerText = _oewStripsBase._AplicarEstilos.ToString().ToLower();
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;

            // Every public property other than _AplicarEstilos is cast to Color, so each must hold
            // a Color; a property of another type makes the cast throw InvalidCastException.
            // Element names are the property names, and the _Control text follows the order in
            // which GetProperties returns them.
            foreach (PropertyInfo _oPropertyInfo in _oewStripsBase.GetType().GetProperties())
            {
                if (_oPropertyInfo.Name != "_AplicarEstilos")
                {
                    _Element = _xmlConfiguracion.CreateElement(_oPropertyInfo.Name);
                    _Element.InnerText = this.Color_To_Name((Color)_oPropertyInfo.GetValue(_oewStripsBase, null));
                    ((XmlNode)_NodeField).AppendChild(_Element);
                    _Control += _Element.Name + _Element.InnerText;
                }
            }

            String lcControl = textBoxLicencia.Text;
            _Control += "#" + lcControl;
            _Control = FUNCTIONS._Md5(_Control);

            _Element = _xmlConfiguracion.CreateElement("_Control");
            _Element.InnerText = _Control;
            ((XmlNode)_NodeField).AppendChild(_Element);
        }

        /// <summary>
        /// Writes the grid node from ewgridXMLMaster, one element per value. Colors go through
        /// Color_To_Name; font size, row height and button style are written as plain text. Every
        /// value is added to _Control in the order written.
        /// </summary>
        private void Save_ewgrid()
        {
            XmlElement _Element;
            String _Control = "";

            XmlNode _Main = _xmlConfiguracion.SelectSingleNode("Apariencia");
            Object _NodeField =_Main.SelectSingleNode("brinoria.objetos.ewgrid");
            if (_NodeField != null)
            {
                _Main.RemoveChild((XmlNode)_NodeField);
            }

            _NodeField = _xmlConfiguracion.CreateElement("brinoria.objetos.ewgrid");
            _Main.AppendChild((XmlNode)_NodeField);

            _Element = _xmlConfiguracion.CreateElement("_AplicarEstilos");
            _Element.InnerText = ewgridXMLMaster._AplicarEstilos.ToString().ToLower();
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_BackgroundColor");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._BackgroundColor);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFondoCelda");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorFondoCelda);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFuenteCelda");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorFuenteCelda);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFondoSelCelda");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorFondoSelCelda);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFuenteSelCelda");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorFuenteSelCelda);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_TamañoFuenteCelda");
            // The font size is written with a dot as decimal separator: the text returned for
            // "wc_point" is replaced by ".". For example, if that text is ",", a size shown as
            // 8,25 is stored as 8.25.
            _Element.InnerText = ewgridXMLMaster._TamañoFuenteCelda.ToString().Replace(EW_GLOBAL._GetVariable("wc_point").ToString(), ".");
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_AlturaFila");
            // Row height and button style are written with their ToString text and no conversion.
            _Element.InnerText = ewgridXMLMaster._AlturaFila.ToString();
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_EstiloDeBoton");
            _Element.InnerText = ewgridXMLMaster._EstiloDeBoton.ToString();
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorBorde");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorBorde);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorResalte");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorResalte);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFondoClaro");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorFondoClaro);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFondoOscuro");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorFondoOscuro);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFondoClaroMouseMove");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorFondoClaroMouseMove);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFondoOscuroMouseMove");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorFondoOscuroMouseMove);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFondoClaroMouseDown");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorFondoClaroMouseDown);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFondoOscuroMouseDown");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorFondoOscuroMouseDown);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorTransparenteImagen");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorTransparenteImagen);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFuente");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorFuente);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorDisabled");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorDisabled);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFuenteDisabled");
            _Element.InnerText = this.Color_To_Name(ewgridXMLMaster._ColorFuenteDisabled);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;

            String lcControl = textBoxLicencia.Text;
            _Control += "#" + lcControl;
            _Control = FUNCTIONS._Md5(_Control);
            _Element = _xmlConfiguracion.CreateElement("_Control");
            _Element.InnerText = _Control;
            ((XmlNode)_NodeField).AppendChild(_Element);
        }

        /// <summary>
        /// Writes the textbox node: _AplicarEstilos plus four colors taken from
        /// ewtextboxEstilosBase._PropiedadesDeEstilos (_ColorFuente, _ColorFondo,
        /// _ColorFuenteBloqueado and _ColorFondoBloqueado), then _Control.
        /// </summary>
        private void Save_ewtextbox()
        {
            XmlElement _Element;
            String _Control = "";
            XmlNode _Main = _xmlConfiguracion.SelectSingleNode("Apariencia");
            Object _NodeField = _Main.SelectSingleNode("brinoria.objetos.ewtextbox");
            if (_NodeField != null)
            {
                _Main.RemoveChild((XmlNode)_NodeField);
            }

            _NodeField = _xmlConfiguracion.CreateElement("brinoria.objetos.ewtextbox");
            _Main.AppendChild((XmlNode)_NodeField);

            _Element = _xmlConfiguracion.CreateElement("_AplicarEstilos");
            _Element.InnerText = ewtextboxEstilosBase._PropiedadesDeEstilos._AplicarEstilos.ToString().ToLower();
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFuente");
            _Element.InnerText = this.Color_To_Name(ewtextboxEstilosBase._PropiedadesDeEstilos._ColorFuente);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFondo");
            _Element.InnerText = this.Color_To_Name(ewtextboxEstilosBase._PropiedadesDeEstilos._ColorFondo);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFuenteBloqueado");
            _Element.InnerText = this.Color_To_Name(ewtextboxEstilosBase._PropiedadesDeEstilos._ColorFuenteBloqueado);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;
            _Element = _xmlConfiguracion.CreateElement("_ColorFondoBloqueado");
            _Element.InnerText = this.Color_To_Name(ewtextboxEstilosBase._PropiedadesDeEstilos._ColorFondoBloqueado);
            ((XmlNode)_NodeField).AppendChild(_Element);
            _Control += _Element.Name + _Element.InnerText;

            String lcControl = textBoxLicencia.Text;
            _Control += "#" + lcControl;
            _Control = FUNCTIONS._Md5(_Control);
            _Element = _xmlConfiguracion.CreateElement("_Control");
            _Element.InnerText = _Control;
            ((XmlNode)_NodeField).AppendChild(_Element);
        }

        /// <summary>
        /// Writes the sale-line style node. Its element names are not fixed; each is built from an
        /// entry's _Nombre.
        /// </summary>
        private void Save_ewEstiloLineaVenta()
        {
            XmlElement _Element;
            String _Control = "";

            XmlNode _Main = _xmlConfiguracion.SelectSingleNode("Apariencia");
            Object _NodeField = _Main.SelectSingleNode("brinoria.objetos.ewEstiloLineaVenta");
            if (_NodeField != null)
            {
                _Main.RemoveChild((XmlNode)_NodeField);
            }

            _NodeField = _xmlConfiguracion.CreateElement("brinoria.objetos.ewEstiloLineaVenta");
            _Main.AppendChild((XmlNode)_NodeField);

           
            // _oLineasVenta is walked in its own enumeration order, and that order also sets the
            // order of text fed into _Control.
            foreach (var xGuardar in _oLineasVenta)
            {
                // Entries whose _Descripcion is null, empty or whitespace are skipped entirely:
                // they get no elements and add nothing to _Control.
                if (!String.IsNullOrWhiteSpace(xGuardar.Value._Descripcion))
                {
                    // The element name is _Nombre with "_ColorFuente" appended, e.g.
                    // "Total_ColorFuente". _Nombre must therefore make a valid XML name, or
                    // CreateElement throws XmlException. Two entries with the same _Nombre would
                    // write duplicate element names.
                    _Element = _xmlConfiguracion.CreateElement(xGuardar.Value._Nombre + "_ColorFuente");
                    _Element.InnerText = this.Color_To_Name(xGuardar.Value._ColorFuente);
                    ((XmlNode)_NodeField).AppendChild(_Element);
                    _Control += _Element.Name + _Element.InnerText;

                    _Element = _xmlConfiguracion.CreateElement(xGuardar.Value._Nombre + "_ColorFondo");
                    _Element.InnerText = this.Color_To_Name(xGuardar.Value._ColorFondo);
                    ((XmlNode)_NodeField).AppendChild(_Element);
                    _Control += _Element.Name + _Element.InnerText;
                }
            }

            // If every entry was skipped, the node holds only _Control, hashed from "#" and the
            // license text alone.
            String lcControl = textBoxLicencia.Text;
            _Control += "#" + lcControl;
            _Control = FUNCTIONS._Md5(_Control);

            _Element = _xmlConfiguracion.CreateElement("_Control");
            _Element.InnerText = _Control;
            ((XmlNode)_NodeField).AppendChild(_Element);
        }

        #endregion

        #region Saves
        /// <summary>
        /// Moves the wizard forward one tab based on liPasoActivo. The three flags passed to
        /// changeBehaviour enable Anterior, Siguiente and Ejecutar, in that order. Any step other
        /// than 0, 1 or 2 does nothing.
        /// </summary>
        protected override void btSiguiente_Click(object sender, EventArgs e)
        {
            switch (liPasoActivo)
            {
                case 0:
                    changeBehaviour("tabPageForm", true, true, true);
                    break;
                case 1:
                    changeBehaviour("tabPageListados", true, true, true);
                    break;
                case 2:
                    // From step 2, Siguiente is passed as false, so Mantenimientos is the last tab
                    // reachable by moving forward.
                    changeBehaviour("tabPageMantenimientos", true, false, true);
                    break;
            }
        }

        /// <summary>
        /// Moves the wizard back one tab for steps 1 to 4; step 0 and any other value do nothing.
        /// </summary>
        protected override void btAnterior_Click(object sender, EventArgs e)
        {
            switch (liPasoActivo)
            {
                case 1:
                    // Anterior is passed as false when returning to tabInicio, since no tab comes
                    // before it.
                    changeBehaviour("tabInicio", false, true, true);
                    break;
                case 2:
                    changeBehaviour("tabPageForm", true, true, true);
                    break;
                case 3:
                    changeBehaviour("tabPageListados", true, true, true);
                    break;
                case 4:
                    changeBehaviour("tabPageMantenimientos", true, true, true);
                    break;
            }
        }

        /// <summary>
        /// Runs when the wizard is executed: saves the style, clears _diccionarioAppearence, then
        /// closes the form.
        /// </summary>
        protected override void _ExecuteAsistenteProcess()
        {
            // Passing 0 makes Save pick a new ID. If the style name is blank, Save returns without
            // writing anything, yet the form still closes.
            Save(0);
            _diccionarioAppearence.Clear();
            this.Close();
        }
        #endregion

        /// <summary>
        /// Builds the whole style XML and writes it to ESTILOS. With tnId 0 it inserts a new row;
        /// with a tnId already in ldtEstilos it updates that row. It then applies the default flag
        /// and, where the columns exist, the COM_ESTADO and COM_FECHA values.
        /// </summary>
        private void Save(int tnId = 0)
        {
            // The name comes from the Tag of tstbEstiloNombre, not its Text. A null Tag throws
            // NullReferenceException here, before the blank-name check.
            String slNombre = tstbEstiloNombre.Tag.ToString().Trim();

            if (String.IsNullOrWhiteSpace(slNombre))
            {
                return;
            }

            // LoadXml discards everything from a previous save. Each call therefore starts from an
            // empty Apariencia root, which every Save_ method below relies on.
            _xmlConfiguracion.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><Apariencia> </Apariencia>");
            XmlNode _Main = _xmlConfiguracion.SelectSingleNode("Apariencia");
            XmlNode _Element = _xmlConfiguracion.CreateElement("Name");
            _Element.InnerText = slNombre;
            _Main.AppendChild(_Element);

            // Save_ewbutton is called six times, each with a node name and the style properties of
            // one button-like control. The tab control's styles are also saved through this same
            // method.
            Save_ewbutton("brinoria.objetos.ewbutton", this.ewbuttonEstilosBase._PropiedadesDeEstilos);
            Save_ewbutton("brinoria.botones.btDocAceptar", this.btDocAceptarBase._PropiedadesDeEstilos);
            Save_ewbutton("brinoria.botones.btDocCancelar", this.btDocCancelarBase._PropiedadesDeEstilos);
            Save_ewbutton("brinoria.botones.btTabsMantes", this.btTabsMantesBase._PropiedadesDeEstilos);
            Save_ewbutton("brinoria.objetos.ewtabcontrol", this.ewtabcontrol1._PropiedadesDeEstilos);
            Save_ewbutton("brinoria.botones.btNavegacionewbutton", this._obtNavegacionewbutton._PropiedadesDeEstilos);

            // The remaining Save_ methods each add their own node under the root. In the ones
            // shown here, the removal of an existing node never triggers, because the root was
            // just reset.
            this.Save_ewgrid();
            this.Save_ewlabel();
            this.Save_FormBase();
            this.Save_Listados();
            this.Save_Mantenimientos();
            this.Save_Paneles();
            this.Save_ewStripsBase();
            this.Save_ewtextbox();
            this.Save_ewEstiloLineaVenta();

            // A new ID is chosen only when tnId is 0 and the query succeeds; the query also
            // reloads ldtEstilos. When tnId is nonzero, no query runs, so ldtEstilos must already
            // hold the table.
            if ((tnId == 0) && (DB.SQLExec("Select * From " + DB.SQLDatabase("COMUNES", "ESTILOS") + " Order By NOMBRE", ref ldtEstilos) == true))
            {
                // The new ID is the highest ID plus one, so IDs 1, 2 and 5 give 6. On an empty
                // table, Max over object returns null, Convert.ToInt16 turns that into 0, and the
                // ID becomes 1. A maximum above 32767 makes Convert.ToInt16 throw
                // OverflowException.
                tnId = Convert.ToInt16(ldtEstilos.AsEnumerable().Max(row => row["ID"])) + 1;
            }

            // tnId is still 0 here only when the ID query failed, and that case falls to the
            // exception below.
            if (tnId > 0)
            {
                // DataTable.Select looks up the ID in the in-memory copy, which decides between an
                // insert and an update.
                DataRow[] llrows = ldtEstilos.Select("ID = " + tnId.ToString());
                if (llrows.Length == 0)
                {
                    // On insert, the row is added to ldtEstilos and to the database with Predet
                    // false. If the default box is checked, the block below then turns that flag
                    // on.
                    DataRow row = ldtEstilos.NewRow();
                    row["Id"] = tnId;
                    row["Nombre"] = slNombre;
                    row["XML"] = _xmlConfiguracion.InnerXml;
                    row["Predet"] = false;
                    ldtEstilos.Rows.Add(row);
                    DB.SQLExec("Insert Into " + DB.SQLDatabase("COMUNES", "ESTILOS") + " (ID, Nombre, XML, Predet) Values(" + DB.SQLString(tnId) + "," + DB.SQLString(slNombre) + "," + DB.SQLString(_xmlConfiguracion.InnerXml) + "," + DB.SQLString(false) + ")");
                }
                else
                {
                    // lParamMod is the new default flag, read from the tsbEstiloPredeterminado
                    // checkbox.
                    Boolean lParamMod = (tsbEstiloPredeterminado.CheckState == CheckState.Checked);
                    if (Convert.ToBoolean(llrows[0]["Predet"]) && !lParamMod)
                    {
                        // When a style that was the default is saved with the box unchecked, the
                        // ".predet" file named by FUNCIONESESTILOS._Get_Estil_File is deleted if
                        // it exists.
                        String lcFileNamepredet = FUNCIONESESTILOS._Get_Estil_File(".predet");
                        if (File.Exists(lcFileNamepredet))
                        {
                            File.Delete(lcFileNamepredet);
                        }
                    }
                    // The in-memory row is updated the same way as the database, so ldtEstilos
                    // matches what was stored.
                    llrows[0]["XML"] = _xmlConfiguracion.InnerXml;
                    llrows[0]["Predet"] = lParamMod;
                    DB.SQLExec("Update " + DB.SQLDatabase("COMUNES", "ESTILOS") + " Set XML = " + DB.SQLString(_xmlConfiguracion.InnerXml) + ", Predet = " + DB.SQLString(lParamMod) + "Where ID = " + DB.SQLString(tnId));
                }

                // Checking the default box makes this ID the only default, both in every row of
                // ldtEstilos and in the table.
                if (tsbEstiloPredeterminado.CheckState == CheckState.Checked)
                {
                    foreach (DataRow row in ldtEstilos.Rows)
                    {
                        Boolean lParamMod = Convert.ToInt16(row["ID"]) == tnId;
                        row["Predet"] = lParamMod;
                    }
                    // The single CASE update sets PREDET to 1 for this ID and to 0 for every other
                    // row in one statement.
                    DB.SQLExec("Update " + DB.SQLDatabase("COMUNES", "ESTILOS") + " Set PREDET = Case When ID = " + DB.SQLString(tnId) + " Then 1 Else 0 End");
                }

                // COM_ESTADO is touched only if the column exists. For this ID, a value of 1 is
                // moved to 2, and any other value is left unchanged.
                if (DB.SQLExisteCampo("COMUNES", "ESTILOS", "COM_ESTADO"))
                {
                    DB.SQLExec("Update " + DB.SQLDatabase("COMUNES", "ESTILOS") + " Set com_estado = 2 where com_estado = 1 And ID = " + DB.SQLString(tnId));
                    // COM_FECHA is checked only inside the COM_ESTADO branch. It is set to the
                    // current time for this ID whatever the COM_ESTADO value was.
                    if (DB.SQLExisteCampo("COMUNES", "ESTILOS", "COM_FECHA"))
                    {
                        DB.SQLExec("Update " + DB.SQLDatabase("COMUNES", "ESTILOS") + " Set com_fecha = " + DB.SQLString(DateTime.Now) + " where ID = " + DB.SQLString(tnId));
                    }
                }
            }
            else
            {
                // Raised when no usable ID could be found, which leaves the row unwritten.
                throw new Exception();
            }
        }

        /// <summary>
        /// Extends the base tab switch by keeping the side tree view and the side image in step
        /// with the active tab.
        /// </summary>
        protected override void changeBehaviour(string tcActiveTab = "", bool lbbtAnterior = false, bool lbbtSiguiente = false, bool lbbtEjecutar = false)
        {
            base.changeBehaviour(tcActiveTab, lbbtAnterior, lbbtSiguiente, lbbtEjecutar);
            // Tree nodes are looked up by key, using the tab name. If no node has that key, the
            // indexer returns null and the tree shows no selection.
            treeViewObjectes.SelectedNode = treeViewObjectes.Nodes[tcActiveTab];
            // pbLateral is visible only on the tabInicio page.
            pbLateral.Visible = Convert.ToBoolean(tcActiveTab == "tabInicio");
        }

        /// <summary>
        /// Copies every style value listed here from the source button's _PropiedadesDeEstilos to
        /// the destination's. The two buttons stay separate; later edits to one are not mirrored on
        /// the other.
        /// </summary>
        private void AplicarAlsAltresBotons(ewbutton tobtOrigen, ewbutton tobtDesti)
        {
            tobtDesti._PropiedadesDeEstilos._AplicarEstilos = tobtOrigen._PropiedadesDeEstilos._AplicarEstilos;
            tobtDesti._PropiedadesDeEstilos._AnguloDegradado = tobtOrigen._PropiedadesDeEstilos._AnguloDegradado;
            tobtDesti._PropiedadesDeEstilos._AplicarEstilos = tobtOrigen._PropiedadesDeEstilos._AplicarEstilos;
            tobtDesti._PropiedadesDeEstilos._ColorBorde = tobtOrigen._PropiedadesDeEstilos._ColorBorde;
            tobtDesti._PropiedadesDeEstilos._ColorFondoClaro = tobtOrigen._PropiedadesDeEstilos._ColorFondoClaro;
            tobtDesti._PropiedadesDeEstilos._ColorFondoClaroMouseDown = tobtOrigen._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
            tobtDesti._PropiedadesDeEstilos._ColorFondoClaroMouseMove = tobtOrigen._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
            tobtDesti._PropiedadesDeEstilos._ColorFondoOscuro = tobtOrigen._PropiedadesDeEstilos._ColorFondoOscuro;
            tobtDesti._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = tobtOrigen._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
            tobtDesti._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = tobtOrigen._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
            tobtDesti._PropiedadesDeEstilos._ColorFuente = tobtOrigen._PropiedadesDeEstilos._ColorFuente;
            tobtDesti._PropiedadesDeEstilos._ColorResalte = tobtOrigen._PropiedadesDeEstilos._ColorResalte;
            tobtDesti._PropiedadesDeEstilos._ColorTransparenteImagen = tobtOrigen._PropiedadesDeEstilos._ColorTransparenteImagen;
            tobtDesti._PropiedadesDeEstilos._DistanciaDegradado = tobtOrigen._PropiedadesDeEstilos._DistanciaDegradado;
            tobtDesti._PropiedadesDeEstilos._EstiloDeBorde = tobtOrigen._PropiedadesDeEstilos._EstiloDeBorde;
            tobtDesti._PropiedadesDeEstilos._EstiloDeBoton = tobtOrigen._PropiedadesDeEstilos._EstiloDeBoton;
            tobtDesti._PropiedadesDeEstilos._RadioRedondeo = tobtOrigen._PropiedadesDeEstilos._RadioRedondeo;
            tobtDesti._PropiedadesDeEstilos._ColorDisabled = tobtOrigen._PropiedadesDeEstilos._ColorDisabled; 
        }

        /// <summary>
        /// Copies one navigation button's styles onto the first four child controls of both
        /// btNavegacionMantenimiento and btNavegacionpantalla. Each child gets both the general
        /// button values and the navigation-specific ones.
        /// </summary>
        private void AplicarAlsAltresBotons(btNavegacionewbutton tobtOrigen)
        {
            // Each child is cast through object to ewbutton and to btNavegacionewbutton. A child
            // of another type throws InvalidCastException, and a container with fewer than four
            // children throws ArgumentOutOfRangeException.
            AplicarAlsAltresBotons(tobtOrigen, (ewbutton)(object)btNavegacionMantenimiento.Controls[0]);
            this.AplicarAlsbtNavegacion(tobtOrigen, (btNavegacionewbutton)(object)btNavegacionMantenimiento.Controls[0]);

            AplicarAlsAltresBotons(tobtOrigen, (ewbutton)(object)btNavegacionMantenimiento.Controls[1]);
            this.AplicarAlsbtNavegacion(tobtOrigen, (btNavegacionewbutton)(object)btNavegacionMantenimiento.Controls[1]);

            AplicarAlsAltresBotons(tobtOrigen, (ewbutton)(object)btNavegacionMantenimiento.Controls[2]);
            this.AplicarAlsbtNavegacion(tobtOrigen, (btNavegacionewbutton)(object)btNavegacionMantenimiento.Controls[2]);

            AplicarAlsAltresBotons(tobtOrigen, (ewbutton)(object)btNavegacionMantenimiento.Controls[3]);
            this.AplicarAlsbtNavegacion(tobtOrigen, (btNavegacionewbutton)(object)btNavegacionMantenimiento.Controls[3]);


            // The same four copies are repeated for btNavegacionpantalla, in the same index order.
            AplicarAlsAltresBotons(tobtOrigen, (ewbutton)(object)btNavegacionpantalla.Controls[0]);
            this.AplicarAlsbtNavegacion(tobtOrigen, (btNavegacionewbutton)(object)btNavegacionpantalla.Controls[0]);

            AplicarAlsAltresBotons(tobtOrigen, (ewbutton)(object)btNavegacionpantalla.Controls[1]);
            this.AplicarAlsbtNavegacion(tobtOrigen, (btNavegacionewbutton)(object)btNavegacionpantalla.Controls[1]);

            AplicarAlsAltresBotons(tobtOrigen, (ewbutton)(object)btNavegacionpantalla.Controls[2]);
            this.AplicarAlsbtNavegacion(tobtOrigen, (btNavegacionewbutton)(object)btNavegacionpantalla.Controls[2]);

            AplicarAlsAltresBotons(tobtOrigen, (ewbutton)(object)btNavegacionpantalla.Controls[3]);
            this.AplicarAlsbtNavegacion(tobtOrigen, (btNavegacionewbutton)(object)btNavegacionpantalla.Controls[3]);
        }


        /// <summary>
        /// Copies the four values that only navigation buttons have (_ColorLiniaGrafica,
        /// _ColorOscuroGrafica, _ColorClaroGrafica and _MostrarImagen). Both style objects are cast
        /// to btNavegacionEstilosBase, so both must be of that type or the cast throws.
        /// </summary>
        private void AplicarAlsbtNavegacion(btNavegacionewbutton tobtOrigen, btNavegacionewbutton tobtDesti)
        {
            ((btNavegacionEstilosBase)(object)tobtDesti._PropiedadesDeEstilos)._ColorLiniaGrafica = ((btNavegacionEstilosBase)(object)tobtOrigen._PropiedadesDeEstilos)._ColorLiniaGrafica;
            ((btNavegacionEstilosBase)(object)tobtDesti._PropiedadesDeEstilos)._ColorOscuroGrafica = ((btNavegacionEstilosBase)(object)tobtOrigen._PropiedadesDeEstilos)._ColorOscuroGrafica;
            ((btNavegacionEstilosBase)(object)tobtDesti._PropiedadesDeEstilos)._ColorClaroGrafica = ((btNavegacionEstilosBase)(object)tobtOrigen._PropiedadesDeEstilos)._ColorClaroGrafica;
            ((btNavegacionEstilosBase)(object)tobtDesti._PropiedadesDeEstilos)._MostrarImagen = ((btNavegacionEstilosBase)(object)tobtOrigen._PropiedadesDeEstilos)._MostrarImagen;
        }
    }
}
