namespace TM.Tacho.Digital
{
    /// <summary>The card type codes AssociateDriver checks a member's cards for ("d": a digital smart card).</summary>
    internal static class GenCommon
    {
        public const string txSmartCard = "d";
    }

    /// <summary>The column names AssociateDriver filters members by.</summary>
    internal static class DataDic
    {
        public const string xcLkMemberCode = "lk_mem_code";

        public static string GetDictionaryItem(string item)
        {
            return item;
        }
    }
}
