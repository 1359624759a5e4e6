/*
 * A project node that adds to its base node a list of orders, each an id with a timestamp, and a
 * label shown after its name. UpdateFrom refreshes it from a source data item: it rebuilds the
 * order list from the PB/ERP_ORDERS entry, keeps a copy of the source for the label, and loads
 * children from the _KeyEL and SUB lists together. AddERPlusOrder updates both the in-memory list
 * and the project's data file.
 */
using Cpl_Net;
using System.Collections.Generic;

namespace QuavaNorSharp.Models.AthProject
{
    public class Project : Node
    {
        public Project(Cpl_Net.Ename build, bool isRoot)
            : base(build)
        {
            _IsRoot = isRoot;
        }


        public override string Label
        {
            get
            {
                var labelStr = "";
                // The label text is appended only when label data exists and holds a LABEL entry;
                // otherwise just Name is returned.
                if (_LabelData != null && _LabelData.get(DBItem._KeyLABEL, ref labelStr)) return Name + " " + Main.bezGet(labelStr, TreeItem._CountryCodeDefault);
                return Name;
            }
        }

        public const string NameOfERPlusOrders = "ERPlusOrders";

        private IList<ERPlusOrderInfo> _ERPlusOrders = new List<ERPlusOrderInfo>();
        public IList<ERPlusOrderInfo> ERPlusOrders { get { return _ERPlusOrders; } }

        private static readonly DataKey _KeySUB = new DataKey("SUB");

        public void Add(TreeItem treeItem)
        {
            // A TreeItem that is neither a Node nor an Item is ignored.
            Node node = treeItem as Node;
            if (node != null) { base.Add(node); }

            Item item = treeItem as Item;
            if (item != null) { base.Add(item); }
        }

        public void AddERPlusOrder(string orderId)
        {
            // One timestamp is shared by the list entry and the file entry.
            var dt = System.DateTime.Now;
            _ERPlusOrders.Add(new ERPlusOrderInfo { Date = dt, OrderID = orderId });
            NotifyPropertyChanged(NameOfERPlusOrders);

            // The file entry uses the order id as key and the date as value.
            var df = DtaFilePointer.open(DtaType.PRJ, DtaFilePointer.kReadWrite, Id, _KeyPB_ERP_ORDERS);
            df.set(orderId, dt);
            DtaFilePointer.close(ref df);
        }

        private static readonly DataKey _KeyPB_ERP_ORDERS = new DataKey("PB", "ERP_ORDERS");

        private void ReadERPlusData(DataItem xrOrig)
        {
            // Clearing first keeps repeated updates from duplicating entries; with no
            // PB/ERP_ORDERS entry the list stays empty and no change is raised.
            _ERPlusOrders.Clear();
            var econ = xrOrig.get(_KeyPB_ERP_ORDERS);
            if (econ == null) return;

            var keys = new object[] { };
            if (econ.getKeyList(ref keys))
            {
                foreach (var key in keys)
                {
                    // This value is only a starting point for get; keys whose date cannot be read
                    // are skipped.
                    var dt = System.DateTime.Now;
                    if (econ.get(key, ref dt))
                    {
                        _ERPlusOrders.Add(new ERPlusOrderInfo { Date = dt, OrderID = key.ToString() });
                    }
                }
                
                NotifyPropertyChanged(NameOfERPlusOrders);
            }
        }

        public override bool UpdateFrom(DataItem xrOrig, DataItem genOrig, DataItem xrRef, DataItem genRef)
        {
            if (xrOrig == null) return false;
            // If the base update fails, orders, label and children are left unchanged.
            if (!base.UpdateFrom(xrOrig, genOrig, xrRef, genRef)) return false;
            ReadERPlusData(xrOrig);
            
            _LabelData = new DataItem(xrOrig);
            Ename[] rrEl = new Ename[] { };
            Ename[] rrSub = new Ename[] { };

            if (xrOrig != null) { xrOrig.get(_KeyEL, ref rrEl); xrOrig.get(_KeySUB, ref rrSub); }
            // EL entries come first, then SUB entries, and ReadItems gets them in that order.
            Ename[] all = new Ename[rrEl.Length + rrSub.Length];
            System.Array.Copy(rrEl, all, rrEl.Length);
            System.Array.Copy(rrSub, 0, all, rrEl.Length, rrSub.Length);
            ReadItems(all);

            return true;
        }
    }
}
