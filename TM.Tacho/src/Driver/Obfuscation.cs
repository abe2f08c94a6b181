namespace TM.Tacho.Driver
{
    /// <summary>
    /// The hidden strings DriverHoursCalculator calls. It decodes nothing: it hands back the number as text.
    /// </summary>
    internal static class Obfuscation
    {
        public static string U_O(int id)
        {
            return id.ToString();
        }
    }
}
