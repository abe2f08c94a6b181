namespace TM.Tacho
{
    /// <summary>
    /// Basic smart card response codes.
    /// </summary>
    public enum ApduResponses : ushort
    {
        /// <summary>
        /// A smaller set of the same status words, under a different namespace.
        /// </summary>
        NormalProcessing = 0x9000,
        WrongLength = 0x6700,
        ForbiddenCommand = 0x6900,
    }
}
