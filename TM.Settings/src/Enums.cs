using System;

namespace TM.Settings
{
	/// <summary>
	/// The program's mode. frmMode answers SignInMode/AdminMode and StartUp switches on
	/// SignIn/Admin, so each pair is one value.
	/// </summary>
	public enum AppMode
	{
		None,
		Exit,
		SignIn,
		Admin,
		Local,
		OneWorld,
		SignInMode = SignIn,
		AdminMode = Admin
	}

	/// <summary>The company's subscription state, from tmSettings.CheckCompanyOnStop.</summary>
	public enum OnStopStates
	{
		None,
		Non_Member,
		OnMembershipStop
	}

	/// <summary>
	/// A worker's employment type: wtd_worker.employee_type holds its name (any case, e.g.
	/// "agency"); None when the member is no worker.
	/// </summary>
	public enum EmploymentTypes
	{
		None,
		Normal,
		Casual,
		Agency,
		Contract,
		Both,
		TM_EMPLOYMENTTYPE_NONE = None,
		AGNCY = Agency
	}

	public delegate void ExceptionEventHandler(EventArgs e, Exception x, string location);
}
