namespace TM.Tacho.Card
{
    using System;

    /// <summary>
    /// Two-byte status words returned by a smart card, where 0x9000 means success. The values must
    /// match the card's codes exactly, because the enum is cast from the raw word.
    /// </summary>
    public enum ApduResponse : ushort
    {
  
        /// <summary>
        /// The command was executed successfully.
        ///</summary>
        NormalProcessing = 0x9000,

        /// <summary>
        /// The command was rejected, because its length is incorrect.
        ///</summary>
        WrongLength = 0x6700,

        /// <summary>
        /// The command is rejected because the security status is not satisfied.
        ///</summary>
        SecurityStatusNotSatisfied = 0x6982,

        /// <summary>
        /// The smart card command is rejected by rejected authentication 
        /// method blocked.
        ///</summary>
        AuthenticationMethodBlocked = 0x6983,

        /// <summary>
        /// The command cannot be processed due to conditions not satisfied.
        /// </summary>
        ConditionsNotSatisfied = 0x6985,

        /// <summary>
        /// The command is not allowed.
        /// </summary>
        CommandNotAllowed = 0x6986,

        /// <summary>
        /// The command is rejected because a “Secure Messaging” Data Object is expected.
        /// </summary>
        MissingSecureMessaging = 0x6987,

        /// <summary>
        /// The command is rejected due to the “Secure Messaging” Data Object being incorrect.
        /// </summary>
        IncorrectSecureMessaging = 0x6988,

        /// <summary>
        /// The referenced file cannot be found.
        /// </summary>
        FileNotFound = 0x6A82,

        /// <summary>
        /// The command is rejected due to wrong values in the P1 and P2 parameters.
        /// </summary>
        WrongP1P2Parameters = 0x6A86,

        /// <summary>
        /// References data not found.
        /// </summary>
        ReferencedDataNotFound = 0x6A88,

        /// <summary>
        /// The command is going to read or write outside the EF.
        /// </summary>
        WrongParameters_OutsideEF = 0x6B00,

        /// <summary>
        /// Invalid instruction code.
        /// </summary>
        InstructionCodeInvalid = 0x6D00,

        /// <summary>
        /// Invalid instruction class.
        /// </summary>
        ClassNotSupported = 0x6E00,

        /// <summary>
        /// A problem occurred, but no details were given.
        /// </summary>
        OtherErorr = 0x6F00,

        /// <summary>
        /// 	
        /// The execution of the smart card command ended with error. ProcessingGeneral
        /// </summary>
        ExecError_IntegrityError = 0x6400,

        /// <summary>
        /// 	Execution error, state of non-volatile memory has changed.
        /// </summary>
        ExecError_NonVolMemChanged=0x6500,

        /// <summary>
        /// 	
        /// The execution of the smart card command ended with error ProcessingGeneral pattern correct, EEPROM error.
        /// </summary>
        ExecError_MemFailure = 0x6581,

        /// <summary>
        /// 	Security related issue.
        /// </summary>
        SecurityError = 0x6688,

        /// <summary>
        /// 	Command incompatible? smart card in incorrect state? No precise diagnosis.
        /// </summary>
        ForbiddenCommand = 0x6900,

        /// <summary>
        /// Warning processing, state of non-volatile memory unchanged.
        /// </summary>
        WarningProcessing = 0x6281,
  
    }

}
