/*
 * Checks a string against an input mask position by position. ValidateInputMask walks the mask,
 * sending 'A' positions to IsLetter and '0' positions to IsNumeric, accepting any character at '*'
 * and requiring an exact match for every other mask character. Each failure goes through
 * DoesNotMatchInputMask, which fills the out message and returns false, so a caller gets either
 * true with an empty message or false with a translated explanation. Checks and rejected
 * characters are written to the client log.
 */
using System;

namespace VelvoVex.Controls
{
    /// <summary>
    /// Class to perform validation functions.
    /// </summary>
    public class clsValidation
    {

        #region Constructor
        /// <summary>
        /// Constructor for the validation class.
        /// </summary>
        public clsValidation()
        {
        }

        #endregion

        /// <summary>
        /// Function to determine if a string value matches an input mask
        /// </summary>
        /// <param name="Value">Value to check</param>
        /// <param name="InputMask">Input mask to check the value against</param>
        /// <returns>True if value matches input mask</returns>
        public bool ValidateInputMask(string Value, string InputMask, out string Message)
        {
            // Cleared first so every true result comes back with an empty message.
            Message = string.Empty;

            // An empty mask or an empty value passes without any checking, so a blank input is
            // never rejected here.
            if (InputMask == string.Empty)
            { return true; }

            if (Value == string.Empty)
            { return true; }

            ClientSettings.Log.LogEvent("Validate against Input mask", Value + " & " + InputMask);

            // Lengths must match exactly because each mask character lines up with the value
            // character at the same index. With mask "AA-000", the value "ab-12" fails here.
            if (Value.Length != InputMask.Length)
            {
                return DoesNotMatchInputMask(InputMask, out Message);
            }

            int intLoop = 0;

            // intLoop keeps the value index in step with the mask character. For "AA-000" and
            // "ab-123", the positions check a, b, the literal '-', then 1, 2 and 3, and the result
            // is true.
            foreach (char maskChar in InputMask)
            {
                switch (maskChar.ToString())
                {
                    case "A":
                        if (!IsLetter(Value[intLoop]))
                        {
                            return DoesNotMatchInputMask(InputMask, out Message);
                        }
                        break;
                    case "0":
                        if (!IsNumeric(Value[intLoop]))
                        {
                            return DoesNotMatchInputMask(InputMask, out Message);
                        }
                        break;
                    case "*":
                        // Wild card so any character is valid
                        break;
                    // Any other mask character is a literal that must appear unchanged, compared
                    // case-sensitively. The value "ab 123" fails at index 2 against '-'.
                    default:
                        if (Value[intLoop] != maskChar)
                        {
                            return DoesNotMatchInputMask(InputMask, out Message);
                        }
                        break;
                }

                intLoop++;
            }

            return true;
        }

        /// <summary>
        /// Always returns false, so each failure point can set the message and return its result in
        /// one statement.
        /// </summary>
        private bool DoesNotMatchInputMask(string InputMask, out string Message)
        {
            // The mask is passed to the text lookup so the message can show the required pattern.
            Message = Language.GetText("dof_invalid_input_mask", "The value entered does not match the required input mask. Input mask is: %", InputMask);
            return false;
        }


        private bool IsNumeric(char ch)
        {
            if ((ch >= '0') & (ch <= '9'))
            {
                return true;
            }

            ClientSettings.Log.LogEvent("Character '" + ch + "' is not numeric!");
            return false;
        }


        /// <summary>
        /// Upper-cases the character and accepts only A to Z, so both cases of the English letters
        /// pass. Digits, punctuation and accented letters are logged and rejected.
        /// </summary>
        private bool IsLetter(char ch)
        {
            switch (ch.ToString().ToUpper())
            {
                case "A":
                    return true;
                case "B":
                    return true;
                case "C":
                    return true;
                case "D":
                    return true;
                case "E":
                    return true;
                case "F":
                    return true;
                case "G":
                    return true;
                case "H":
                    return true;
                case "I":
                    return true;
                case "J":
                    return true;
                case "K":
                    return true;
                case "L":
                    return true;
                case "M":
                    return true;
                case "N":
                    return true;
                case "O":
                    return true;
                case "P":
                    return true;
                case "Q":
                    return true;
                case "R":
                    return true;
                case "S":
                    return true;
                case "T":
                    return true;
                case "U":
                    return true;
                case "V":
                    return true;
                case "W":
                    return true;
                case "X":
                    return true;
                case "Y":
                    return true;
                case "Z":
                    return true;
                default:
                    ClientSettings.Log.LogEvent("Character '" + ch + "' is not a letter!");
                    return false;
            }
        }
    }
}
