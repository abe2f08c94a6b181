namespace TM.Objects.Tacho.EmployMap
{
	/// <summary>
	/// Where a day of an employment map stands against the server; stored as a number in
	/// tg_card_employ_map.server_state. The server's answers (Employed, NotEmployed and beyond)
	/// rank above NotOnServer and win over local days. A day not on the server is the initial,
	/// potential employment the user may still change.
	/// </summary>
	public enum MapServerStates
	{
		Undefined = 0,
		NotOnServer = 1,
		Initial = NotOnServer,
		Potential = NotOnServer,
		Employed = 2,
		NotEmployed = 3,
		EmployedOnServerOnly = 4
	}
}
