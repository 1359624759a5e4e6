using System;
using Cpl_Net;
using QuavaNorSharp.Models.AthProject.Interfaces;

namespace QuavaNorSharp.Models.AthProject
{
	/// <summary>
	/// Edits of one position's values in its records: length and width in the object's generic
	/// data (LEN, WIDTH), the count in the position's own record (NBR), so a reference keeps its
	/// own count. Each edit reads the item again from the records.
	/// </summary>
	public class ModelItemOperationsImpl : IDBItemOperations
	{
		private static readonly DataKey _KeyLEN = new DataKey("LEN");
		private static readonly DataKey _KeyWIDTH = new DataKey("WIDTH");
		private static readonly DataKey _KeyNBR = new DataKey("NBR");

		private static bool Write(DtaType type, Ename e, DataKey key, object value)
		{
			if (Ename.isNullOrEmpty(e))
			{
				return false;
			}
			var pointer = DtaFilePointer.open(type, DtaFilePointer.kReadWrite, e);
			if (pointer == null)
			{
				return false;
			}
			bool done = pointer.set(key, value);
			DtaFilePointer.close(ref pointer);
			return done;
		}

		public virtual bool EditLen(Ename e, double value)
		{
			return value > 0 && Write(DtaType.Gen, e, _KeyLEN, value);
		}

		public virtual bool EditWidth(Ename e, double value)
		{
			return value > 0 && Write(DtaType.Gen, e, _KeyWIDTH, value);
		}

		public virtual bool EditCount(IPositionable pos, uint value)
		{
			var item = pos as DBItem;
			if (item == null || value == 0)
			{
				return false;
			}
			if (!Write(DtaType.Gen, item.Id, _KeyNBR, Convert.ToInt32(value)))
			{
				return false;
			}
			item.Update(false);
			return true;
		}
	}
}
