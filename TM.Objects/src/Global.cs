namespace TM.Objects
{
    /// <summary>Texts the screens share (the sign-in kiosk's version line).</summary>
    public static class Global
    {
        public const string SignInApplicationVersion = "Version %1";
    }
}
