/*
 * Wraps an enum value as a set of flags. GetFlags tests each power of two from 1 up to the largest
 * defined enum value, skips bits that have no named member, and returns those that HasFlag reports
 * as set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetBase.Model.General
{
    public struct Bitmask<T> where T : struct, Enum
    {
        public Bitmask(T value)
        {
            Value = value;
        }
        public T Value { get; private set; }
        public bool HasFlag(T value) => Value.HasFlag(value);
        public ISet<T> GetFlags()
        {
            HashSet<T> flags = new HashSet<T>();
            Type underlyingType = typeof(T);
            decimal maxFlag = Convert.ToDecimal(Enum.GetValues(underlyingType).Cast<T>().Max());
            // Example: with members A=1, B=2, C=4 and Value 5, the loop tests 1, 2 and 4 and
            // returns {A, C}; a zero member or a combined member such as 3 is never returned. The
            // bitFlag > 0 check ends the loop once the shift overflows.
            for (long bitFlag = 1; bitFlag > 0 && bitFlag <= maxFlag; bitFlag <<= 1)
            {
                if (!Enum.IsDefined(underlyingType, Enum.ToObject(underlyingType, bitFlag)))
                {
                    continue;
                }
                T Flag = (T)Enum.ToObject(underlyingType, bitFlag);
                if (HasFlag(Flag))
                {
                    flags.Add(Flag);
                }
            }
            return flags;
        }
        public static implicit operator Bitmask<T>(T value) => new Bitmask<T>(value);
    }
}
