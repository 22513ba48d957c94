/*
 * Holds a message text with a category and a message-box icon, and renders it as an HTML fragment.
 * ToHtml builds either a two-cell table pairing an inline base64 image with the text, or a plain
 * paragraph, and caches the result. GetIcono picks an embedded bitmap for the icon and
 * ToBase64String encodes it in the bitmap's own format. The setters never reset the cache, so text
 * and icon must be set before the first ToHtml call.
 */
namespace brinoria.listados.Clases
{
    using brinoria.enumerations;
    using brinoria.interficies;
    using brinoria.images.Properties;
    using System;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;

    public class InformacionListado : IInformacionListado
    {
        private string _cTexto;
        private MessageBoxIcon _oIcono;
        private TipoInformacionListado _oTipo;

        /// <summary>
        /// Chains to the two-argument constructor and then sets the icon; without this overload the
        /// icon stays MessageBoxIcon.None, so ToHtml gives the paragraph form.
        /// </summary>
        public InformacionListado(string tcTexto, TipoInformacionListado toTipo, MessageBoxIcon toIcon) : this(tcTexto, toTipo)
        {
            this._oIcono = toIcon;
        }

        public InformacionListado(string tcTexto, TipoInformacionListado toTipo)
        {
            this._cTexto = tcTexto;
            this._oTipo = toTipo;
        }

        /// <summary>
        /// Cache for ToHtml; stays null until a non-empty text is rendered.
        /// </summary>
        private string _cTextoHTML;

        public TipoInformacionListado _Tipo
        {
            get
            {
                return this._oTipo;
            }
            set
            {
                this._oTipo = value;
            }
        }

        public string _Texto
        {
            get
            {
                return this._cTexto;
            }
            set
            {
                this._cTexto = value;
            }
        }

        public MessageBoxIcon _Icono
        {
            get
            {
                return this._oIcono;
            }
            set
            {
                this._oIcono = value;
            }
        }

        public virtual string ToHtml()
        {
            // A null or empty cache is rebuilt; with empty text nothing is built and null is
            // returned, so each call tries again.
            if (string.IsNullOrEmpty(this._cTextoHTML))
            {
                // Example: Error with text "Falta dato" gives the table with an image cell and a
                // text cell, while None gives "<p>Falta dato</p>"; the text goes in unencoded.
                if(this._Icono != MessageBoxIcon.None && !string.IsNullOrEmpty(this._Texto))
                    this._cTextoHTML = string.Format("<table cellpadding=\"5\"><tr><td valign=\"top\">{0}</td><td valign=\"top\">{1}</td></tr></table>", GetIcono(this._Icono), this._Texto);
                else if (!string.IsNullOrEmpty(this._Texto))
                    this._cTextoHTML = string.Format("<p>{0}</p>", this._Texto);
            }

            return this._cTextoHTML;
        }

        private string GetIcono(MessageBoxIcon toIcono)
        {
            string tcImgbase64;

            // Enum aliases share values, so Hand and Stop fall into Error, Asterisk into
            // Information and Exclamation into Warning.
            switch (toIcono)
            {
                case MessageBoxIcon.Information:
                    tcImgbase64 = ToBase64String(Resources.message_information_64);
                    break;
                case MessageBoxIcon.Error:
                    tcImgbase64 = ToBase64String(Resources.message_error_64);
                    break;
                case MessageBoxIcon.Warning:
                    tcImgbase64 = ToBase64String(Resources.warning_16);
                    break;
                case MessageBoxIcon.Question:
                    tcImgbase64 = ToBase64String(Resources.message_question_64);
                    break;
                default:
                    tcImgbase64 = "";
                    break;
            }

            return string.Format("<img src=\"data:image/jpg;base64,{0}\" width=\"30px\" height=\"30px\" />", tcImgbase64);
        }

        private string ToBase64String(System.Drawing.Bitmap toBmp)
        {
            // RawFormat saves the bytes in the resource's own encoding rather than re-encoding
            // them.
            ImageFormat tmpImageFormat = toBmp.RawFormat;

            using (MemoryStream toMs = new MemoryStream())
            {
                toBmp.Save(toMs, tmpImageFormat);
                toMs.Position = 0;
                // ToArray copies the whole buffer whatever Position is.
                Byte[] lnImageByteArray = toMs.ToArray();

                toMs.Close();

                return Convert.ToBase64String(lnImageByteArray);
            }
        }
    }
}
