/*
 * Applies a profile's stored property values to one designer control, chosen by the class text in
 * tcClase, and when tcTipo is "Ver_Propiedades" writes the edited values back into the current
 * grid row. Two separate switches run in turn: one maps a total-articles calculation text to its
 * enum, the other sets a code-label text box's layout, visual style and image-and-text flag. It
 * reads the form state _lCargando_Perfil, _lGestion and _TipoFormulario, and when not loading it
 * mirrors the final text-box values into the shared _clsElemento. In "Ver_Propiedades" mode
 * callers must pass at least one row, because tdrObjeto_Actual[0] is written.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil
    {
        private void Actualizar_Propiedades_Control(string tcTipo, string tcClase, dynamic toControl, dynamic toValores, params DataRow[] tdrObjeto_Actual)
        {
            //-------------------------------------------------------------------------------------------------------------------------------
            // PROCEDIMIENTO .... : Actualizar_Propiedades_Control
            // DESCRIPCION ...... : Aplica al control los valores de sus propiedades
            //-------------------------------------------------------------------------------------------------------------------------------

            //Variables de Tipo Booleano
            bool lVer_Propiedades = false;
            //Variables de Tipo Cadena
            string lcNombre_Clase = string.Empty, lcCalculo = string.Empty, lcVisual = string.Empty;

            // Only the exact text "Ver_Propiedades" sets this flag. The flag decides whether
            // toValores holds property-grid values and whether the DataRow is written back.
            lVer_Propiedades = (tcTipo == "Ver_Propiedades");

            switch (tcClase)
            {
                case "ewTotalArticulos":
                    //Ewtotalarticulos
                    lcCalculo = toValores._Tipo_Calculo.ToString();
                    // The default is total lines, so "Líneas" and any unrecognised text both keep
                    // this value.
                    brinoria.docsven.UserControls.ewTotalArticulos._TiposDeCalculos ltTipo_Calculo = brinoria.docsven.UserControls.ewTotalArticulos._TiposDeCalculos._TotalLineas;

                    switch (lcCalculo)
                    {
                        // An empty calculation text is treated as distinct articles, not as lines.
                        case "Artículos":
                        case "":
                            ltTipo_Calculo = brinoria.docsven.UserControls.ewTotalArticulos._TiposDeCalculos._DistintosArticulos;
                            break;
                        case "Unidades":
                            ltTipo_Calculo = brinoria.docsven.UserControls.ewTotalArticulos._TiposDeCalculos._TotalUnidades;
                            break;
                        case "Líneas":
                            break;
                    }

                    // The control's property is only assigned when the value actually changes.
                    if (toControl._TipoCalculo != ltTipo_Calculo)
                    { toControl._TipoCalculo = ltTipo_Calculo; }

                    // The row stores the original text, so an empty calculation text is saved as
                    // "" and not as the enum name.
                    if (lVer_Propiedades)
                    { tdrObjeto_Actual[0]["Tipo_Calculo"] = lcCalculo; }
                    break;
            }

            // This switch is independent of the first one, so a class that matches neither case
            // leaves the control unchanged.
            switch (tcClase)
            {
                case "ewtxtcodlabel":
                    bool ltxtcodlabel = false;
                    bool lAjuste_Tactil = false;

                    //Obtiene Control
                    lcNombre_Clase = Devolver_Nombre_Clase(toControl);
                    bool lEs_Cuadricula_Lista = Es_Clase_txtCodlabel_Cuadricula_Lista(lcNombre_Clase);
                    bool lEs_Tipo_Documento = lcNombre_Clase == "txtSelTipoDoc";

                    // The touch layout is forced only on interactive edits, never while a profile
                    // is loading or when the values come from the property view.
                    if (!lVer_Propiedades && !_lCargando_Perfil)
                    {
                        if (_TipoFormulario.ToString() == "Tactil" || Es_Clase_Solo_Tactil(lcNombre_Clase))
                        {
                            // A column count of zero is replaced with 1 for list grids or 2 for
                            // other grids, while a non-zero count is kept.
                            if (toControl._Grid_Columnas == 0)
                            {
                                if (lEs_Cuadricula_Lista) { toControl._Grid_Columnas = 1; }
                                else { toControl._Grid_Columnas = 2; }
                            }

                            //Tamaño
                            toControl._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Grid;
                            toControl._Alto_Filas = 80;

                            // The document-type selector gets a fixed 240x80 size. Other controls
                            // keep their width and get a height of 240.
                            if (lEs_Tipo_Documento)
                            { toControl.Size = new Size(240, 80); }
                            else
                            { toControl.Size = new Size(toControl.Size.Width, 240); }

                            lAjuste_Tactil = true;
                        }
                    }

                    // When the touch layout was applied, the layout values in toValores are
                    // ignored.
                    if (!lAjuste_Tactil)
                    {
                        //Estilo Cuadricula
                        if (lEs_Cuadricula_Lista && toValores._Grid_Columnas == 0)
                        {
                            toControl._Grid_Columnas = 1;
                            toControl._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
                        }
                        else
                        {
                            lcVisual = toValores._Tipo_Visual.ToString();
                            if (_ClsPerfiles._Estilo_Cuadricula(lcVisual))
                            {
                                toControl._Grid_Columnas = toValores._Grid_Columnas;
                                toControl._Alto_Filas = toValores._Alto_Filas;
                            }

                            toControl._Tipo_Visual = Devolver_Tipo_Visual_txtCodLabel(tcTipo, toControl, lcVisual);

                            // Outside management mode, a txtCliente control shown as a Combo is
                            // allowed to be empty.
                            if (!_lGestion)
                            {
                                if (lcNombre_Clase == "txtCliente" && toControl._Tipo_Visual.ToString() == "Combo")
                                { toControl._Valor_Vacio = true; }
                            }

                            // Columns and row height are also copied whenever the visual text is
                            // not "Grid", even when the grid-style check above did not copy them.
                            if (lcVisual != "Grid")
                            {
                                toControl._Grid_Columnas = toValores._Grid_Columnas;
                                toControl._Alto_Filas = toValores._Alto_Filas;
                            }
                        }

                        // In this branch the row height always ends up with the value from
                        // toValores.
                        toControl._Alto_Filas = toValores._Alto_Filas;
                    }

                    //ACTUALIZO EL CONTROL DE ACUERDO LOS VALORES DE LAS PROPIEDADES
                    if (lVer_Propiedades)
                    { ltxtcodlabel = toValores._Imagen_y_Texto == _Tipos_Si_No.Si; }
                    else
                    { ltxtcodlabel = toValores._Imagen_y_Texto; }

                    // In property view the flag arrives as a _Tipos_Si_No and is compared with Si.
                    // Otherwise it is used directly as a boolean.
                    toControl._Imagen_y_Texto = ltxtcodlabel;

                    //SI VIENE DE LAS PROPIEDADES, LAS ACTUALIZO EN EL DATAROW DEL GRID
                    if (lVer_Propiedades)
                    {
                        // The row receives the incoming values, not the ones the control ends up
                        // with, so the forced Combo case still stores the original columns and
                        // visual.
                        tdrObjeto_Actual[0]["Grid_Columnas"] = Convert.ToInt32(toValores._Grid_Columnas);
                        tdrObjeto_Actual[0]["Tipo_Visual"] = toValores._Tipo_Visual.ToString();
                        tdrObjeto_Actual[0]["Alto_Filas"] = Convert.ToInt32(toValores._Alto_Filas);

                        tdrObjeto_Actual[0]["Imagen_y_Texto"] = Convert.ToBoolean(ltxtcodlabel);
                    }

                    if (!_lCargando_Perfil)
                    {
                        // For forms that are not "Normal", _clsElemento copies the control's final
                        // state. The visual is converted through its name with Enum.Parse, which
                        // throws if the name is not a member of _Tipos_Visuales.
                        if (_TipoFormulario.ToString() != "Normal")
                        {
                            _clsElemento._Grid_Columnas = Convert.ToInt32(toControl._Grid_Columnas);
                            _clsElemento._Tipo_Visual = (brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)Enum.Parse(typeof(brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales), toControl._Tipo_Visual.ToString());
                            _clsElemento._Alto_Filas = Convert.ToInt32(toControl._Alto_Filas);

                            _clsElemento._Imagen_y_Texto = Convert.ToBoolean(ltxtcodlabel);
                        }
                    }

                    if (lEs_Tipo_Documento)
                    {
                        // Outside management mode, cell clicks on the document selector are sent
                        // to _TxtSelTipoDoc_Click.
                        if (!_lGestion)
                        { ((brinoria.tpv.txtSelTipoDoc)toControl)._Click_Celda += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Click_Celda(_TxtSelTipoDoc_Click); }

                        // In management mode, the document-type control instead refreshes the
                        // form's habitual-document property.
                        if (_lGestion)//Formularios
                        { Actualizar_Propiedad_Documento_Habitual_Formulario("Actualizar_Control", toControl); }
                    }

                    // Only management mode renames the text box from its class name.
                    if (_lGestion)//Formularios
                    { Asignar_Nombre_txtcodlabel(toControl, lcNombre_Clase); }
                    break;
            }
        }
    }
}
