using Cpl_Net;

namespace NetBase.VMs.General
{
	/// <summary>
	/// Opens the help at a topic.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public class HelpAction
	{
		private readonly string _Topic;

		public HelpAction(string topic)
		{
			_Topic = topic;
		}

		public void Execute()
		{
			Dlg.help(_Topic);
		}
	}
}
