using System;

namespace MitaZaCF.Web
{
	public sealed partial class PageHandler
	{
		private sealed partial class LoadEventBinding
		{
			/// <summary>
			/// Calls the target page's Page_Load with the sender and arguments of its Load event.
			/// </summary>
			public void InvokePageLoad(object sender, EventArgs e)
			{
				LoadMethod.Invoke(Target, new object[] { sender, e });
			}
		}
	}
}
