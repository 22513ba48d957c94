/*
 * Holds a UserControl's key buttons together with one target editor, which is either an ewtextbox
 * or a RichTextBox kept in a single dynamic field. Both public properties read and write that same
 * field, so whichever was assigned last decides what either getter returns. Assigning a non-null
 * editor copies _cTexto into it, keeps its selection visible and gives it focus. Text put into
 * _cTexto after the assignment is not copied by these setters.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.botones.UserControls
{
    public partial class btLetrasTactiles : UserControl
    {
        #region "Variables"
        private enumShiftControlAlt ShiftControlAlt;
        private enumSpecialChars SpecialChars;
        /// <summary>
        /// Declared dynamic so that Text, Rtf, HideSelection and Focus are bound at run time
        /// against whichever editor type is stored. A member the stored object lacks fails only
        /// when that line runs.
        /// </summary>
        private dynamic _potxtBox;
        private bool _bMultiline;
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewbutton btIntro;
        private brinoria.objetos.ewbutton btPunt;
        private brinoria.objetos.ewbutton bt0;
        private brinoria.objetos.ewbutton bt3;
        private brinoria.objetos.ewbutton bt2;
        private brinoria.objetos.ewbutton bt1;
        private brinoria.objetos.ewbutton btBack;
        private brinoria.objetos.ewbutton bt6;
        private brinoria.objetos.ewbutton bt5;
        private brinoria.objetos.ewbutton bt4;
        private brinoria.objetos.ewbutton btMes;
        private brinoria.objetos.ewbutton bt9;
        private brinoria.objetos.ewbutton bt8;
        private brinoria.objetos.ewbutton bt7;
        private brinoria.objetos.ewbutton btMenos;
        private brinoria.objetos.ewbutton btComa;
        private brinoria.objetos.ewbutton btQ;
        private brinoria.objetos.ewbutton btW;
        private brinoria.objetos.ewbutton btE;
        private brinoria.objetos.ewbutton btR;
        private brinoria.objetos.ewbutton btT;
        private brinoria.objetos.ewbutton btY;
        private brinoria.objetos.ewbutton btU;
        private brinoria.objetos.ewbutton btI;
        private brinoria.objetos.ewbutton btO;
        private brinoria.objetos.ewbutton btP;
        private brinoria.objetos.ewbutton btAccentObert;
        private brinoria.objetos.ewbutton btAccentTancat;
        private brinoria.objetos.ewbutton btApostrof;
        private brinoria.objetos.ewbutton btAdmiObrir;
        private brinoria.objetos.ewbutton btº;
        private brinoria.objetos.ewbutton btTab;
        private brinoria.objetos.ewbutton btA;
        private brinoria.objetos.ewbutton btS;
        private brinoria.objetos.ewbutton btD;
        private brinoria.objetos.ewbutton btF;
        private brinoria.objetos.ewbutton btG;
        private brinoria.objetos.ewbutton btH;
        private brinoria.objetos.ewbutton btJ;
        private brinoria.objetos.ewbutton btK;
        private brinoria.objetos.ewbutton btL;
        private brinoria.objetos.ewbutton btÑ;
        private brinoria.objetos.ewbutton btÇ;
        private brinoria.objetos.ewbutton btBloqMajus;
        private brinoria.objetos.ewbutton btM;
        private brinoria.objetos.ewbutton btN;
        private brinoria.objetos.ewbutton btB;
        private brinoria.objetos.ewbutton btV;
        private brinoria.objetos.ewbutton btC;
        private brinoria.objetos.ewbutton btX;
        private brinoria.objetos.ewbutton btZ;
        private brinoria.objetos.ewbutton btMenorQ;
        private brinoria.objetos.ewbutton btShiftLeft;
        private brinoria.objetos.ewbutton btShiftRight;
        private brinoria.objetos.ewbutton btSpace;
        private brinoria.objetos.ewbutton btAltGr;
        #endregion

        public brinoria.objetos.ewtextbox _otxtBox
        {
            get
            {
                // The cast throws InvalidCastException when the stored object is not an ewtextbox,
                // for example a plain RichTextBox set through _oRichTextBox. A null field returns
                // null.
                return (brinoria.objetos.ewtextbox)this._potxtBox;
            }
            set
            {
                this._potxtBox = value;
                // A null assignment only clears the target; nothing is loaded or focused.
                if (this._potxtBox != null)
                {
                    this._potxtBox.Text = this._cTexto;
                    // With HideSelection false, the selection stays highlighted while focus is on
                    // another control, such as a pressed key button.
                    this._potxtBox.HideSelection = false;
                    this._potxtBox.Focus();
                }
            }
        }
        public RichTextBox _oRichTextBox
        {
            get
            {
                // The cast throws InvalidCastException when the stored object is not a
                // RichTextBox.
                return ((RichTextBox)this._potxtBox);
            }
            set
            {
                this._potxtBox = value;
                if (this._potxtBox != null)
                {
                    // Any text containing the literal \rtf, such as a string starting with {\rtf1,
                    // is loaded as RTF markup; other text is set as plain text. Contains throws
                    // NullReferenceException if _cTexto is null.
                    if (this._cTexto.Contains("\\rtf"))
                        this._potxtBox.Rtf = this._cTexto;
                    else
                        this._potxtBox.Text = this._cTexto;
                    this._potxtBox.HideSelection = false;
                    this._potxtBox.Focus();
                }
            }
        }
    }
}
