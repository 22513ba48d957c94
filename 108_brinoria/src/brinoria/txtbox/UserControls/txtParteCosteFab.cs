/*
 * Lookup box for cost parts: the code is NUMERO in table C_PARTES of database GESTION, ten
 * characters long. Its browser settings are copied from a btBrowPartesCostes instance. It
 * overrides text expansion so a typed number is padded on the left with spaces to ten characters.
 * Llenar_Codigo decides from two global flags and the table name whether that padding applies.
 */
using CallaBex.S50.Fabricacion.Visual.UserControls;
using brinoria.@global;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace brinoria.txtbox.UserControls
{
    public class txtParteCosteFab : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        public txtParteCosteFab()
        {
            InitializeComponent();
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Tactil = false; 
            _Codigo = "";
            _Clave = "NUMERO";
            _Len = 10;
            _Relleno = ' ';
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "C_PARTES";
            _Nombre = "";
            _Mensaje_No_Existe = "El parte de coste no existe"; 
            _Mostrar_Mante = false;
            _Trim_Codigo_Seleccionado = false;
            _Concepto = "USUARIO";

            // Browser key, database, default field, fields, condition, table, titles and alias are
            // all read from this instance, so the browser follows what btBrowPartesCostes defines.
            btBrowPartesCostes browser = new btBrowPartesCostes();
            _Browser_Clave = browser._Clave; 
            _Browser_Database = browser._DataBase; 
            _Browser_Campo_Predet = browser._Campo_Predet;
            _Browser_Campos = browser._Campos;
            _Browser_Condicion = browser._Condicion; 
            _Browser_Tabla = browser._Tabla; _Browser_Titulos_Campos = browser._Titulos_Campos;
            _Browser_Titulo = browser._Titulo;

            _Browser_Alias = browser._Alias;
        }


        protected override bool _ExpandirTexto(ref string tcTexto)
        {
            // Padding path: with Llenar_Codigo true, non-blank text and _Expandir false, "42" is
            // trimmed and padded to eight spaces plus 42, ten characters, and true is returned.
            if (Llenar_Codigo(_Tabla) && !string.IsNullOrWhiteSpace(tcTexto) && !_Expandir)
            {
                if (!string.IsNullOrEmpty(_Relleno.ToString()))
                {
                    tcTexto = tcTexto.Trim().PadLeft(_Len, _Relleno);
                    return true;
                }
            }
            // Index of the last character of the trimmed text. It is reached for blank text, when
            // Llenar_Codigo is false, or when _Expandir is on.
            int liPos = tcTexto.Trim().Length - 1;
            if (_Expandir && liPos <= _Len)
            {
                Regex r = new Regex(Regex.Escape("."));
                // With more than one dot, every dot after the first is removed, with the search
                // starting one past the first dot.
                if (tcTexto.IndexOf('.') != tcTexto.LastIndexOf('.'))
                {
                    tcTexto = r.Replace(tcTexto, "", _Len, tcTexto.IndexOf('.') + 1);
                    liPos = tcTexto.Trim().Length - 1;
                }
                // With no dot, or only a leading dot, the _InicioCodigo prefix and a dot are put
                // in front, but only when the result still fits within _Len.
                if (tcTexto.IndexOf('.') <= 0 && !string.IsNullOrWhiteSpace(_InicioCodigo) && liPos >= 0 && liPos + _InicioCodigo.Length + 1 <= _Len)
                {
                    tcTexto = string.Format("{0}{1}{2}", _InicioCodigo, tcTexto.StartsWith(".") ? "" : ".", tcTexto.Trim());
                    liPos = tcTexto.Length - 1;
                }
                if (tcTexto.Contains("."))
                {
                    // The dot becomes _Len - liPos fill characters. With _Len 10, "12.5" has liPos
                    // 3, so it becomes 12, seven spaces and 5, ten characters in all.
                    tcTexto = tcTexto.Trim().Replace(".", new string(_Relleno, _Len - liPos));
                    return true;
                }
            }
            // Returns false only when the text came through unchanged.
            return false;
        }

        /// <summary>
        /// Indica si la clave es de las COSAT o no. La condición se eliminará cuando sacemos el servicio.
        /// </summary>
        /// <returns></returns>
        private bool Llenar_Codigo(String tcTaula)
        {
            bool llRet = true;
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                if (!string.IsNullOrWhiteSpace(tcTaula))
                {
                    tcTaula = tcTaula.ToLower();
                    int liPosS = 0;
                    string lcExt = "";
                    // The suffix runs from the first '_', or failing that the first '!', and keeps
                    // that character; with neither, it is the whole lowercased name. C_PARTES
                    // gives "_partes", which is not listed, so this control keeps padding.
                    liPosS = tcTaula.IndexOf('_');
                    if (liPosS == -1)
                        liPosS = tcTaula.IndexOf('!');
                    if (liPosS != -1)
                        lcExt = tcTaula.Substring(liPosS);
                    else lcExt = tcTaula;
                    // The suffix keeps its separator and no listed entry has one, so only names
                    // without '_' or '!' can match and turn padding off.
                    if (!string.IsNullOrWhiteSpace(lcExt))
                        llRet = !(new List<string>() { "almacen", "idioma", "familias", "subfam", "zonas", "paises", "rutas", "activi", "zonashera", "delegacion", "vendedor", "clientes" }).Contains(lcExt);
                }
            }
            else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
                llRet = tcTaula.ToLower() != "codpos";

            return llRet;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
