namespace AlleDex
{
    /// <summary>
    /// All Negative Responses
    /// </summary>
    public enum VUNegativeResponses : byte
    {
        /// <summary>
        /// The general reject
        /// </summary>
        GeneralReject = 0x10,
        /// <summary>
        /// The service not supported
        /// </summary>
        ServiceNotSupported = 0x11,
        /// <summary>
        /// The subfunction not supported
        /// </summary>
        SubfunctionNotSupported = 0x12,
        /// <summary>
        /// The incorrect message length
        /// </summary>
        IncorrectMessageLength = 0x13,
        /// <summary>
        /// The conditions not correct or request sequence error
        /// </summary>
        ConditionsNotCorrectOrRequestSequenceError = 0x22,
        /// <summary>
        /// The request out of range
        /// </summary>
        RequestOutOfRange = 0x31,
        /// <summary>
        /// The upload not accepted
        /// </summary>
        UploadNotAccepted = 0x50,
        /// <summary>
        /// The response pending
        /// </summary>
        ResponsePending = 0x78,
        /// <summary>
        /// The data not available
        /// </summary>
        DataNotAvailable = 0xFA,
        /// <summary>
        /// The checksum failure
        /// </summary>
        ChecksumFailure = 0xFF

    };
}
