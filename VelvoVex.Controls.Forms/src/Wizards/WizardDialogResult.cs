/*
 * Enumerates the four results a wizard dialog can report.
 */
namespace VelvoVex.Controls.Forms.Wizards
{
	public enum WizardDialogResult
	{
		Back,
		Cancel,
		Finish,
		Next
	}
}
