using System;

namespace TM.SignIn.Worker
{
    /// <summary>
    /// Callback that passes the EmployeeSignIn record. TgActivities members carry explicit codes 0
    /// to 5, so reordering or renumbering them changes the code each activity maps to.
    /// </summary>
    public delegate void EmployeeSignInHandler(object sender, EventArgs e, EmployeeSignIn empSignIn);

    /// <summary>
    /// Activities that YOU CAN NOT CHANGE as an activity in the Driver Activity File
    /// </summary>
    public enum TgActivities
    {
        /// <summary>
        /// Activity 0: Driver Begins Duty Period
        /// </summary>
        BeginDuty = 0x0,

        /// <summary>
        /// Activity 1: Driver Ends Duty Period
        /// </summary>
        EndDuty = 0x1,

        /// <summary>
        /// Activity 2: Breaks/Rest
        /// </summary>
        Rest = 0x2,

        /// <summary>
        /// Activity 3: Driving
        /// </summary>
        Drive = 0x3,

        /// <summary>
        /// Activity 4: Driver Works
        /// </summary>
        Work = 0x4,

        /// <summary>
        /// Activity 5: Driver is available for driving before shift.
        /// </summary>
        Availability = 0x5
    }
}
