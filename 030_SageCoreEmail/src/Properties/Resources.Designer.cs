namespace Sage.Core.Email.Properties
{
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta, como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.

    /// <summary> Uma classe de recurso fortemente tipada para pesquisar as cadeias de caracteres localizadas etc. </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary> Retorna a instância de ResourceManager armazenada em cache utilizada por esta classe. </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sage.Core.Email.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary> Substitui a propriedade CurrentCulture do thread atual para todas as pesquisas de recurso que utilizam essa classe de recurso fortemente tipada. </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap _211838_redo_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("211838_redo_icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap _211838_undo_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("211838_undo_icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap _3671688_cut_edit_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("3671688_cut_edit_icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap _8541767_copy_clone_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("8541767_copy_clone_icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap _8542072_paste_copy_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("8542072_paste_copy_icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap _8679039_align_center_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("8679039_align_center_icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap _8679050_align_left_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("8679050_align_left_icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap _8679080_bold_text_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("8679080_bold_text_icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap _8679084_list_check_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("8679084_list_check_icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap _8679089_italic_text_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("8679089_italic_text_icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap _8679093_underline_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("8679093_underline_icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap _8679094_align_right_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("8679094_align_right_icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ConsultarLista
        {
            get
            {
                object obj = ResourceManager.GetObject("ConsultarLista", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap paste_clipboard
        {
            get
            {
                object obj = ResourceManager.GetObject("paste-clipboard", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
