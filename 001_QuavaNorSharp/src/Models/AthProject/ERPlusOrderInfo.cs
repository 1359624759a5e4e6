/*
 * Holds a date paired with an order identifier, with no logic or validation of its own.
 */
using System;

namespace QuavaNorSharp.Models.AthProject
{
    public class ERPlusOrderInfo
    {
        public DateTime Date
        {
            get;
            set;
        }
        public string OrderID
        {
            get;
            set;
        }
    }
}
