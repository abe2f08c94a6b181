/*
 * Enumerations naming the button sets, icons and results used by message boxes.
 */
namespace VelvoVex.Controls.MessageBox
{
	public enum Buttons{AbortRetryIgnore, OK, OKCancel, RetryCancel, YesNo, YesNoCancel}
	public enum Icons{Asterisk, Error, Exclamation, Hand, Information, None, Question, Stop, Warning}
	public enum rrDialogResult{Abort, Retry, Ignore, OK, Cancel, Yes, No}
}
