namespace ESSMobile.Controls
{
    /// <summary>
    /// One choice of a RadioButton: the text shown and the value it stands for.
    /// </summary>
    public class RadioOption
    {
        public string Text { get; set; }

        public int Value { get; set; }
    }

    public class RadioButtonSelectedEventArgs
    {
        public RadioOption NewOption { get; set; }
    }
}
