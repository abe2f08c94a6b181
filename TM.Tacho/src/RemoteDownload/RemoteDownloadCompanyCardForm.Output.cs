using System;

namespace TM.Tacho.RemoteDownload
{
	public partial class RemoteDownloadCompanyCardForm
	{
		/// <summary>Writes an error to the form's log box (run on the UI thread).</summary>
		private sealed partial class ExceptionOutput
		{
			public void Write()
			{
				Owner.txtOut.AppendText(Error.Message + Environment.NewLine);
			}
		}

		/// <summary>Writes a line to the form's log box (run on the UI thread).</summary>
		private sealed partial class TextOutput
		{
			public void Write()
			{
				Owner.txtOut.AppendText(Text + Environment.NewLine);
			}
		}

		/// <summary>Shows the reader status beside "Reader Status:" (run on the UI thread).</summary>
		private sealed partial class StatusOutput
		{
			public void Apply()
			{
				Owner.label3.Text = Status.ToString();
			}
		}
	}
}
