internal interface IFormCommand
{
	/// <summary>
	/// Takes no arguments and returns nothing, so implementations carry their own state.
	/// </summary>
	void Execute();
}
