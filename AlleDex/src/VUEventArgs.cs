using System;

namespace AlleDex
{
    /// <summary>
    /// Class VUEventArgs
    /// </summary>
    /// <seealso cref="System.EventArgs" />
    public class VUEventArgs : EventArgs
    {
        #region Enums

        /// <summary>
        /// Enum StateFlag
        /// </summary>
        public enum StateFlag { Error, Information, Progress, Debug };
        #endregion

        #region Members

        /// <summary>
        /// The state flag
        /// </summary>
        StateFlag _updateFlag;

        /// <summary>
        /// The object
        /// </summary>
        private object _object;
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="VUEventArgs" /> class.
        /// </summary>
        /// <param name="StateFlag">The state flag.</param>
        /// <param name="o">The o.</param>
        public VUEventArgs(StateFlag StateFlag, Object o)
        {
            // The payload's type depends on which constructor ran: a string for messages, a boxed
            // int for progress steps, or any object.
            _updateFlag = StateFlag;
            _object = o;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VUEventArgs" /> class.
        /// </summary>
        /// <param name="StateFlag">The state flag.</param>
        /// <param name="str">The string.</param>
        public VUEventArgs(StateFlag StateFlag, string str)
        {
            // Kept as object so one Value property can carry text or a step count; read UpdateFlag
            // before casting Value.
            _updateFlag = StateFlag;
            _object = str;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VUEventArgs" /> class.
        /// </summary>
        /// <param name="StateFlag">The state flag.</param>
        /// <param name="nStep">The n step.</param>
        public VUEventArgs(StateFlag StateFlag, int nStep)
        {
            // The step count is boxed here. VUReader only raises Progress with a step of 1.
            _updateFlag = StateFlag;
            _object = nStep;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the update flag.
        /// </summary>
        /// <value>The update flag.</value>
        public StateFlag UpdateFlag
        {
            get { return _updateFlag; }
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>The value.</value>
        public object Value
        {
            // Callers cast this according to UpdateFlag: string for Error, Information and Debug,
            // int for Progress.
            get { return _object; }
        }
        #endregion
    }
}
