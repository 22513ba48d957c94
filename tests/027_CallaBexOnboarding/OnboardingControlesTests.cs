using System.Linq;
using System.Windows.Forms;
using CallaBex.Onboarding.Interfaces;
using CallaBex.Onboarding.UserControls;
using Xunit;

namespace Tests.CallaBexOnboarding
{
    /// <summary>
    /// The NPS poll's controls as the poll builds them: its contact boxes and a question label.
    /// </summary>
    public class OnboardingControlesTests
    {
        private sealed class Pregunta : INPSQuestion
        {
            public int _Id { get; set; }
            public string _Pregunta { get; set; }
            public int _NumEstrellas { get; set; }
            public string _MasInfo { get; set; }
            public int _IdNoticia { get; set; }
            public string _Imagen { get; set; }
        }

        // Each contact box sits under its own label, so what the user types under "e-mail" is
        // what the poll sends as the e-mail (UserNPSPoll.PopulatePoll).
        [Fact]
        public void CadaCasillaDeContacto_QuedaBajoSuEtiqueta()
        {
            using (var loEncuesta = new UserNPSPoll())
            {
                var loPanel = (TableLayoutPanel)loEncuesta.Controls.Find("tableLayoutPanelContacto", true).Single();
                foreach (var lcDato in new[] { "PersonaContacto", "EmailContacto", "TelefonoContacto" })
                {
                    Control loEtiqueta = loPanel.Controls["label" + lcDato];
                    Control loCasilla = loPanel.Controls["textBox" + lcDato];
                    Assert.Equal(loPanel.GetColumn(loEtiqueta), loPanel.GetColumn(loCasilla));
                    Assert.Equal(1, loPanel.GetRow(loCasilla));
                }
            }
        }

        // A question with no extra info and no news item is as wide as its text.
        [Fact]
        public void PreguntaSinMasInfo_TieneElAnchoDeSuTexto()
        {
            using (var loLabel = new LabelRate())
            {
                loLabel._Question = new Pregunta { _Id = 1, _Pregunta = "¿Con qué probabilidad recomendarías el programa a un colega?", _NumEstrellas = 10 };

                Assert.Equal(loLabel._GetPreferredSize.Width, loLabel.Width);
            }
        }
    }
}
