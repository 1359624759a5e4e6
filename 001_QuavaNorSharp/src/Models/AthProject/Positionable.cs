/*
 * Holds the position number, item number, count and weight of a positioned object, filled from
 * generic data items. The item number and weight always come from the original data. The position
 * number and count come from the reference data when it is present, otherwise from the original.
 * Unlike the tree items, the setters raise no change notifications. The copy constructor copies
 * all four values.
 */
using Ath_Net;
using System;
using Cpl_Net;
using QuavaNorSharp.Models.AthProject.Interfaces;

namespace QuavaNorSharp.Models.AthProject
{
    public class Positionable : IPositionable
    {
        public const string NameOfItemNumber = "ItemNumber";
        public const string NameOfCount = "Count";
        public const string NameOfWeight = "Weight";
        public const string NameOfPosNumber = "PosNumber";

        private static readonly DataKey _KeyCPOS = new DataKey(
            "CPOS");
        private static readonly DataKey _KeyNBR = new DataKey(
            "NBR");
        private static readonly DataKey _KeyORDER = new DataKey(
            "ORDER");
        private static readonly DataKey _KeyWEIGHT = new DataKey(
            "WEIGHT");

        private string _PosNumber = "";
        private string _ItemNumber = "";
        /// <summary>
        /// Count defaults to 1 and weight to -1.0 until UpdateFrom reads stored values.
        /// </summary>
        private uint _Count = 1;
        private double _Weigth = -1.0;

        public Positionable()
        {
        }

        public Positionable(Positionable Other)
        {
            _PosNumber = Other.PosNumber;
            _ItemNumber = Other.ItemNumber;
            _Count = Other.Count;
            _Weigth = Other.Weight;
        }

        /// <see>QuavaNorSharp.Models.AthProject.Interfaces.IPositionable.PosNumber</see>
        public string PosNumber
        {
            get
            {
                return _PosNumber;
            }
            set
            {
                _PosNumber = value;
            }
        }

        /// <see>QuavaNorSharp.Models.AthProject.Interfaces.IPositionable.ItemNumber</see>
        public string ItemNumber
        {
            get
            {
                return _ItemNumber;
            }
            set
            {
                _ItemNumber = value;
            }
        }

        /// <see>QuavaNorSharp.Models.AthProject.Interfaces.IPositionable.Count</see>
        public uint Count
        {
            get
            {
                return _Count;
            }
            set
            {
                _Count = value;
            }
        }

        /// <see>QuavaNorSharp.Models.AthProject.Interfaces.IPositionable.Weight</see>
        public double Weight
        {
            get
            {
                return _Weigth;
            }
            set
            {
                _Weigth = value;
            }
        }

        /// <summary>
        /// Nothing is changed when genOrig is null. Every path returns true.
        /// </summary>
        public bool UpdateFrom(DataItem xrOrig, DataItem genOrig,
            DataItem xrRef, DataItem genRef)
        {
            if (genOrig != null)
            {
                string val = "";
                // A missing ORDER entry gives an empty item number rather than a leftover value.
                if (!genOrig.get(_KeyORDER, ref val))
                {
                    val = "";
                }
                ItemNumber = val;
                // The read result is not checked, so the weight is whatever the call leaves in the
                // -1.0 starting value.
                double val_d = -1.0;
                genOrig.get(_KeyWEIGHT, ref val_d);
                Weight = val_d;
                Int32 val_i = 1;
                // A present reference overrides the position number and count, so a reference can
                // carry its own position and quantity.
                if (genRef == null)
                {
                    if (!genOrig.get(_KeyCPOS, ref val))
                    {
                        val = "";
                    }
                    PosNumber = val;
                    val_i = 1;
                    genOrig.get(_KeyNBR, ref val_i);
                    // Convert.ToUInt32 throws an OverflowException for a negative NBR value.
                    Count = Convert.ToUInt32(val_i);
                }
                else
                {
                    if (!genRef.get(_KeyCPOS, ref val))
                    {
                        val = "";
                    }
                    PosNumber = val;
                    val_i = 1;
                    genRef.get(_KeyNBR, ref val_i);
                    Count = Convert.ToUInt32(val_i);
                }
            }
            return true;
        }
    }
}
