/*
 * Export takes a Node and returns true; the private ExportItem and ExportNode take a multiplier
 * plus string-keyed counter and label dictionaries.
 */
using System.Collections.Generic;

namespace QuavaNorSharp.Models.AthProject
{
	public class ERPExporter
	{
		public bool Export(Node Node)
		{
			return true;
		}

		private void ExportItem(Item Item, uint Multiplier, IDictionary<string, uint> Counter, IDictionary<string, string> Labels)
		{
		}

		private void ExportNode(Node Node, uint Multiplier, IDictionary<string, uint> Counter, IDictionary<string, string> Labels)
		{
		}
	}
}
