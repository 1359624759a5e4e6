using System;

namespace NetBase.VMs
{
	/// <summary>
	/// The number format a value is shown in.
	/// Written for this part: the first commit names it (the weight converter) but holds it nowhere.
	/// </summary>
	public partial class DocumentSettingsVM
	{
		/// <summary>
		/// The drawing's decimal format; a value other than zero that it would show as zero gets as
		/// many decimals as its first digit needs.
		/// </summary>
		public static string GetNumberFormat(double value)
		{
			var format = Instance.DecimalStringFormat;
			var abs = Math.Abs(value);
			if (abs == 0 || double.IsNaN(abs) || double.IsInfinity(abs) || abs >= Math.Pow(10, -Instance.Precision))
				return format;
			int decimals = (int)Math.Ceiling(-Math.Log10(abs));
			return "0." + new string('0', decimals);
		}
	}
}
