namespace brinoria.botones.UserControls
{
    partial class btLetrasTactiles
    {
        private enum enumSpecialChars
        {
            None = 0,
            AccentTancat = 1,
            AccentObert = 2,
            Dieresi = 4,
            Circunflex = 8
        }
        private enum enumShiftControlAlt
        {
            None = 0,
            Shift = 1,
            Control = 2,
            Alt = 4,
            BloqShift = 8,
            AltGr = 16
        }
    }
}
