/*
 * Distinguishes two kinds of input: text and numbers.
 */
namespace VelvoVex.Controls.Forms
{
	public enum InputType
	{
		Text,
		Number
	}
}
