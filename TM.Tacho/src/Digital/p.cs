namespace TM.Tacho.Digital
{
    /// <summary>
    /// The hidden strings CardReaderForm and DriverStatusCheck call. It decodes nothing: it hands back the number as text.
    /// </summary>
    internal static class p
    {
        public static string co(int id)
        {
            return id.ToString();
        }
    }
}
