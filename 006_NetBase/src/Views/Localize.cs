/*
 * XAML markup extension that returns the result of Main.msgGet for its Key and Default.
 */
using Cpl_Net;
using System;
using System.Windows.Markup;

namespace NetBase.Views
{
	public class Localize : MarkupExtension
	{
		public Localize() { }

		public string Key { get; set; }
		public string Default { get; set; }
		
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return Main.msgGet(Key, Default);
		}
	}
}
