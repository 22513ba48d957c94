/*
 * Extends the expression-generator button for communications. Before the generator form opens,
 * subscribers to _OnGeneradorExpresionesBeforeOpen decide whether to continue. If they do, the
 * form is switched to multi-select and its after-load event is hooked. Once the form loads, its
 * tree gets nodes chosen from the recipient type in _Mante: external-file columns, client or
 * supplier additional fields, and a fixed Functions node. Accepting or cancelling unhooks and
 * disposes the form, so _Mante must be set before the form loads.
 */
using CallaBex.S50.Comunicados.Negocio.Clases;
using brinoria.db;
using brinoria.ewbase.UserControls;
using brinoria.formul.Clases;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public class btGeneradorExpresionesComunicados : btGeneradorExpresiones
    {

        #region | Variables Públicas |
        /// <summary>
        /// Delegado para evitar que se carguen las columnas del fichero
        /// </summary>
        public delegate bool? OnGeneradorExpresionesBeforeOpenHandler(object sender);
        /// <summary>
        /// Returning null, or having no subscriber, counts as false.
        /// </summary>
        public event OnGeneradorExpresionesBeforeOpenHandler _OnGeneradorExpresionesBeforeOpen;
        private FormGeneradorExpresiones _oForm = null;
        /// <summary>
        /// Supplies the recipient type, code, name, group and column titles read by the after-load
        /// handler.
        /// </summary>
        public IConfiguracionComunicadosListados _Mante;

        #endregion

        #region | Constructores |

        public btGeneradorExpresionesComunicados()
        {
        }

        #endregion

        #region | Funciones Protegidas |

        protected override bool _OnBeforeOpenGenerador(FormGeneradorExpresiones toFormGeneradorExpresiones)
        {
            // A null result converts to false, so only an explicit true configures the form and is
            // passed back to the base.
            var lbToReturn = Convert.ToBoolean(_OnGeneradorExpresionesBeforeOpen?.Invoke(this));
            if (lbToReturn)
            {
                //Para forzar que no compruebe que registros son válidos o no
                _oForm = toFormGeneradorExpresiones;
                _oForm._TextInfo = "";
                _oForm._MultiSelect = true;
                // This handler stays attached until _DisposeForm removes it.
                _oForm._OnAfterLoad += toFormGeneradorExpresiones__OnAfterLoad;

            }
            return lbToReturn;
        }

        /// <summary>
        /// The base processes the selection first; only then is the form released.
        /// </summary>
        protected override void _Aceptar(List<ColumnDefinitionBase> toList)
        {
            base._Aceptar(toList);
            _DisposeForm();
        }

        /// <summary>
        /// The base handles the cancel first; only then is the form released.
        /// </summary>
        protected override void _Cancelar()
        {
            base._Cancelar();
            _DisposeForm();
        }
        #endregion

        #region | Funciones Privadas |

        /// <summary>
        /// Uses the form stored by _OnBeforeOpenGenerador. It detaches the handler before disposing
        /// and clears the reference, so the next open starts without it.
        /// </summary>
        private void _DisposeForm()
        {
            _oForm._OnAfterLoad -= toFormGeneradorExpresiones__OnAfterLoad;
            _oForm.Dispose();
            _oForm = null;
        }

        private void toFormGeneradorExpresiones__OnAfterLoad(FormGeneradorExpresiones toForm)
        {
            var dtFichero = new DataTable();
            //Grupo destinatario
            if (_Mante._TipoDestinatarios == TipoDestinatarios.FicheroExterno)
            {
                // A Comunicados object supplies its own column titles. Otherwise the group is
                // looked up in C_GRUDE by code: NOMBRE builds the title "code - name" and
                // IMP_CAMPS gives the comma-separated columns.
                if (_Mante is Negocio.Clases.Comunicados)
                {
                    _CargarOtros(toForm._TreeView, _Mante._Codigo, _Mante._Nombre, ((Negocio.Clases.Comunicados)_Mante)._Imp_TitulosColumnas);
                }
                else if (DB.SQLExec("SELECT CODIGO, NOMBRE, IMP_CAMPS FROM " + DB.SQLDatabase("GESTION", "C_GRUDE") + " WHERE CODIGO = " + DB.SQLString(_Mante._GrupoDest), ref dtFichero) && dtFichero != null && dtFichero.Rows.Count > 0)
                {
                    string text = _Mante._GrupoDest + " - " + Convert.ToString(dtFichero.Rows[0]["NOMBRE"]);
                    _CargarOtros(toForm._TreeView, _Mante._GrupoDest, text, Convert.ToString(dtFichero.Rows[0]["IMP_CAMPS"]));
                    FUNCTIONS._DisposeDatatable(dtFichero);
                }
            }
            else
            {
                //Si además utilizamos u/o cliente/proveedor se cargan los datos de extracompos
                if (EW_GLOBAL._Empresa._CamposAdicionales && (_Mante._TipoDestinatarios == TipoDestinatarios.Clientes || _Mante._TipoDestinatarios == TipoDestinatarios.Proveedores))
                {
                    _CargarCamposAdicionales(toForm._TreeView, _Mante._TipoDestinatarios);
                }
            }
            //Otros
            _CargarFunciones(toForm._TreeView);
        }

        /// <summary>
        /// Cargar campos adicionales cliente/proveedor
        /// </summary>
        /// <param name="toTreeView"></param>
        /// <param name="toTipoDestinatarios"></param>
        private void _CargarCamposAdicionales(ewTreeView toTreeView, TipoDestinatarios toTipoDestinatarios)
        {
            var dtAdicionales = new DataTable();
            // Reads the MCAMPOS rows flagged for clients or for suppliers; the parent node is
            // added only when at least one row comes back.
            if (DB.SQLExec("SELECT CODIGO, NOMBRE FROM " + DB.SQLDatabase("GESTION", "MCAMPOS") + " WHERE " + (toTipoDestinatarios == TipoDestinatarios.Clientes ? "CLIENTE" : "PROVEEDOR") + " = 1 ", ref dtAdicionales) && dtAdicionales.Rows.Count > 0)
            {
                var lbNode = _CreateNode("Campos adicionales de " + (toTipoDestinatarios == TipoDestinatarios.Clientes ? "clientes" : "proveedores"), "ADI", null, "MULTICA");
                ColumnDefinition toCol = lbNode.Tag as ColumnDefinition;
                foreach (DataRow dr in dtAdicionales.Rows)
                {
                    var lcRelacion = Convert.ToString(dr["NOMBRE"]).Trim();
                    // The field name becomes "^NAME^". For example, "Zona" gives "^ZONA^", which
                    // _CreateNode lowercases to "^zona^" with code "adi_^zona^" under the parent
                    // coded "adi".
                    var lbAdicional = _CreateNode(lcRelacion, "^" + lcRelacion.ToUpper() + "^", toCol, "ADI");
                    lbNode.Nodes.Add(lbAdicional);
                }
                toTreeView.Nodes.Add(lbNode);
            }
        }

        /// <summary>
        /// Cargar funciones
        /// </summary>
        /// <param name="toTreeView"></param>
        private void _CargarFunciones(ewTreeView toTreeView)
        {
            var lbNode = _CreateNode("Funciones", "FUNC", null, "FUNC");
            // Each function's name is its bracketed text in lower case, prefixed by the parent
            // code. For example, "[DATE()]" becomes node code "func_[date()]".
            lbNode.Nodes.Add(_CreateNode("Email/Dirección destino", "[DESTINO]", lbNode.Tag as ColumnDefinition, "FUNC"));
            lbNode.Nodes.Add(_CreateNode("Fecha", "[DATE()]", lbNode.Tag as ColumnDefinition, "FUNC"));
            lbNode.Nodes.Add(_CreateNode("Fecha y Hora", "[DATETIME()]", lbNode.Tag as ColumnDefinition, "FUNC"));
            lbNode.Nodes.Add(_CreateNode("Año", "[YEAR()]", lbNode.Tag as ColumnDefinition, "FUNC"));
            lbNode.Nodes.Add(_CreateNode("Año anterior", "[YEAR(DATE())-1]", lbNode.Tag as ColumnDefinition, "FUNC"));
            lbNode.Nodes.Add(_CreateNode("Año siguiente", "[YEAR(DATE())+1]", lbNode.Tag as ColumnDefinition, "FUNC"));
            lbNode.Nodes.Add(_CreateNode("Ejercicio", "[EJERCICIO()]", lbNode.Tag as ColumnDefinition, "FUNC"));
            toTreeView.Nodes.Add(lbNode);
        }

        /// <summary>
        /// Cargar campos adicionales del listado
        /// </summary>
        /// <param name="toTreeView"></param>
        /// <param name="tcCodigo"></param>
        /// <param name="tcNombre"></param>
        /// <param name="tcCampos"></param>
        private void _CargarOtros(ewTreeView toTreeView, string tcCodigo, string tcNombre, string tcCampos)
        {
            // Split returns at least one element, so an empty tcCampos gives a node with one child
            // whose title is empty.
            List<string> loCampos = new List<string>(tcCampos.Split(','));
            if (loCampos.Count > 0)
            {
                var lbNode = _CreateNode(tcNombre, tcCodigo, null, "C_GRUDEI");
                for (int li_Cont = 0; li_Cont < loCampos.Count; li_Cont++)
                {
                    // Children are named by zero-based position. For example, "A,B" gives names
                    // "0" and "1", with codes parent code plus "_0" and "_1".
                    lbNode.Nodes.Add(_CreateNode(loCampos[li_Cont], Convert.ToString(li_Cont), lbNode.Tag as ColumnDefinition, "C_GRUDEI"));
                }
                toTreeView.Nodes.Add(lbNode);
            }
        }

        /// <summary>
        /// Crea un treenode y su definicion de columna
        /// </summary>
        /// <param name="tcTitulo"></param>
        /// <param name="tcName"></param>
        /// <param name="toCol"></param>
        /// <param name="tcTabla"></param>
        /// <returns></returns>
        private TreeNode _CreateNode(string tcTitulo, string tcName = "", ColumnDefinition toCol = null, string tcTabla = "C_GRUDEI")
        {
            string lcCodigo;
            List<ColumnDefEntidad> loDefiniciones = new List<ColumnDefEntidad>();
            tcName = tcName.Trim().ToLower();

            //Personalizados
            if (toCol != null)
            {
                loDefiniciones.AddRange(toCol._ListPath);
                lcCodigo = toCol._Nombre + "_" + tcName;
            }
            else
            {
                lcCodigo = tcName;
            }
            var lcRelacion = tcTitulo.Trim();
            var loCol = new ColumnDefinition()
            {
                _IsLoad = true,
                _Nombre = lcCodigo,
                _Titulo = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(tcTitulo.Trim().ToLower()),
                _DefEntidad = new ColumnDefEntidad()
                {
                    _Codigo = lcCodigo,
                    _Campo = tcName,
                    _DB = "",
                    _Tabla = tcTabla,
                    _Relacion = lcRelacion,
                },
            };

            loDefiniciones.Add(loCol._DefEntidad);
            loCol._ListPath = loDefiniciones;
            // Tag carries the ColumnDefinition that callers read back with "as ColumnDefinition"
            // to attach children.
            return new TreeNode() { Text = loCol._Titulo, Name = loCol._Codigo, Tag = loCol };
        }

        #endregion

        #region | Codigo Auto Generado |

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: a single button, filling the control, labelled for generating
        /// expressions.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewbutton1 = new brinoria.objetos.ewbutton();
            this.SuspendLayout();
            // 
            // ewbutton1
            // 
            this.ewbutton1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbutton1._Tooltip = "";
            this.ewbutton1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewbutton1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbutton1.Location = new System.Drawing.Point(0, 0);
            this.ewbutton1.Margin = new System.Windows.Forms.Padding(0);
            this.ewbutton1.Name = "ewbutton1";
            this.ewbutton1.Size = new System.Drawing.Size(155, 32);
            this.ewbutton1.TabIndex = 0;
            this.ewbutton1.Text = "Generar expresión";
            this.ewbutton1.UseVisualStyleBackColor = true;
            // 
            // btGeneradorExpresiones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewbutton1);
            this.Name = "btGeneradorExpresiones";
            this.Size = new System.Drawing.Size(155, 32);
            this.ResumeLayout(false);

        }

        private ewbutton ewbutton1;

        #endregion
    }
}
