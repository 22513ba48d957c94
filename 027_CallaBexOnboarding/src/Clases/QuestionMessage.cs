/*
 * Carries a numbered question's texts, caption, checkbox state and dialog result.
 */
using CallaBex.Onboarding.Interfaces;
using System.Windows.Forms;

namespace CallaBex.Onboarding.Clases
{
    public class QuestionMessage : IQuestionMessage
    {
        public int _Id { get; set; }
        public string _TextQuestion { get; set; } 
        public string _TextCheck { get; set;}
        public string _Caption { get; set; }
        public DialogResult _Result { get; set; }
        public bool _Checked { get; set; }

        /// <summary>
        /// Only the id is set here; the texts stay null until assigned.
        /// </summary>
        public QuestionMessage(int id)
        {
            _Id = id;
        }
    }
}
