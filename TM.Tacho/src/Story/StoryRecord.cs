using System.Windows.Forms;

using TM.Tacho;
using TM.Tacho.Driver;

namespace TM.Tacho.Story
{
	/// <summary>
	/// Stored or compared by ordinal, so new kinds belong at the end to keep existing values.
	/// </summary>
	public enum StoryRecordTypes 
	{
		Activity,
		PlaceDaily,
		Special,
		Speed,
		Infringe,
		ManualInfringe,
		ChartIngringe,
		Event,
		Fault,
		Warning
	};

	/// <summary>
	/// A record moves forward through these states in order: Client, then Submitted, then
	/// Processed.
	/// </summary>
	public enum StoryState 
	{ 
		/// <summary>
		/// StoryRecord has not been submitted to processor
		/// </summary>
		Client, 
		/// <summary>
		/// StoryRecord has been submitted to proccessor
		/// </summary>
		Submitted, 
		/// <summary>
		/// StoryRecord has been processed; it may have produced some infringements
		/// </summary>
		Processed 
	};
}
