// Stand-in for the kernel's AttributeMgr: the attribute settings of one object type (and subtype),
// kept in the configuration tree under *<type>*/<subtype> (AttributeMgr("ELEM") is the *ELEM* that
// the same dialogs also read and write through cfgGet/cfgSet); a leader subtype's (type LDR) in the
// entry its row of ldrSubtypes names as SOURCE. att_get reads and att_set writes through to the
// configuration; init sets the entry up (empty: the stand-in knows no defaults) where it is absent;
// gen_* move the whole set between the configuration, objects and DataItems.
using System;

namespace Cpl_Net
{
    public class AttributeMgr : IDisposable
    {
        private readonly object[] _path;
        private DataItem _att = new DataItem();

        public AttributeMgr(string objType, string subType = null)
        {
            ObjType = objType; SubType = subType;
            _path = subType == null ? new object[] { "*" + objType + "*" } : new object[] { "*" + objType + "*", subType };
            string source = null;
            if (objType == "LDR" && subType != null && Main.ldrSubtypes().get(new object[] { subType, "SOURCE" }, ref source))
                _path = new object[] { source };
            Load();
        }

        public string ObjType { get; }
        public string SubType { get; }

        private void Load() => _att = Main.cfgGet(_path) ?? new DataItem();

        /// <summary>Reads the type's settings from the configuration, where it holds none setting them up there.</summary>
        public void init()
        {
            Load();
            if (Main.cfgGet(_path) == null) Main.cfgSet(_path, _att);
        }

        public DataItem att_get(string name) => Live().get(name) is DataItem d ? new DataItem(d) : null;

        public bool att_get<T>(string name, ref T value) => Live().get(name, ref value);

        /// <summary>Sets the setting (null removes it); true once the configuration is written.</summary>
        public bool att_set(string name, object value)
        {
            Live().set(name, value);
            return att_save();
        }

        public bool att_remove(string name) => att_set(name, null);

        /// <summary>Drops every setting of the type.</summary>
        public void att_reset()
        {
            _att = new DataItem();
            Main.cfgSet(_path, null);
        }

        public bool att_save() => Main.cfgSet(_path, _att.isEmpty() ? null : _att);

        /// <summary>The type's settings as a DataItem; null where the configuration holds none.</summary>
        public DataItem gen_from_cfg(bool withDefaults = false, bool all = false)
        {
            var d = Main.cfgGet(_path);
            return d == null && withDefaults ? new DataItem() : d;
        }

        public void gen_to_cfg(DataItem gen, bool replace)
        {
            if (replace || gen == null) _att = gen == null ? new DataItem() : new DataItem(gen);
            else _att.mergeFrom(gen, MergeMode.Overwrite);
            att_save();
        }

        /// <summary>The settings stored on an object (its ATT entry): held from now on instead of the configuration's.</summary>
        public void gen_from_obj(DtaFilePointer fp)
        {
            var d = fp?.get("ATT");
            if (d != null) { _att = d; _fromObj = true; }
        }

        private bool _fromObj;

        /// <summary>The settings as the configuration holds them now (others may have written them since), or the object's once loaded.</summary>
        private DataItem Live()
        {
            if (!_fromObj) Load();
            return _att;
        }

        public void gen_to_obj(DataItem gen, DtaFilePointer fp) => fp?.set("ATT", gen);

        /// <summary>The type's settings with the object's own values over them.</summary>
        public DataItem gen(DtaFilePointer fp)
        {
            var r = new DataItem(_att);
            var own = fp?.get();
            if (own != null) r.mergeFrom(own, MergeMode.Overwrite);
            return r;
        }

        /// <summary>The settings stored on the entity; null where it holds none.</summary>
        public DataItem gen_from_exr(Ename e)
        {
            using (var fp = DtaFilePointer.open(DtaType.ENAME, DtaFilePointer.kRead, e))
                return fp?.get("ATT");
        }

        /// <summary>Takes the given settings as the type's preset.</summary>
        public void preset(DataItem gen) => gen_to_cfg(gen, true);

        /// <summary>The edit flags of attribute `name` (FLAGS/MIN/MAX/UNIT entries); false where it has none.</summary>
        public bool get_edit_flags(string name, ref int flags, ref int type, ref int prec, ref lUnit unit, ref lUnit unitDsp, ref double min, ref double max)
        {
            var a = _att.get(new object[] { "*EDIT*", name });
            if (a == null) return false;
            a.get("FLAGS", ref flags); a.get("TYPE", ref type); a.get("PREC", ref prec);
            a.get("UNIT", ref unit); a.get("UNITDSP", ref unitDsp); a.get("MIN", ref min); a.get("MAX", ref max);
            return true;
        }

        public void Dispose() { }
    }
}
