namespace Valnenix.digiSerial.My
{
    /// <summary>The VB "My" object the converted code reads the application's product name from.</summary>
    internal static class MyProject
    {
        internal static readonly global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase Application =
            new global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase();
    }
}
