using System;
using System.Collections.Generic;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    public partial class ElemDlg : CplForm
    {
        #region  Common Functions
        ///-----------------------------------------
        /// Function: cpl_elem_fields( stack )
        ///-----------------------------------------
        public static string[] cpl_elem_fields( string[] stack )
        {
            // Every node of the tree keeps its own field key under the empty child key, which is
            // why the lookups below append "" to the stack.
            DataItem tree = Main.cfgGet( new object[] { "*ELEM*", "TREE" } );

            // A VIEW of 0 or 1 selects which suffix counts as current below; the partner suffix is
            // 1 - view.
            int? view = null;
            Main.cfgGet( new object[] { "*ELEM*", "VIEW" }, ref view );

            // An empty stack starts at the first top-level tree key, so a call with no stack walks
            // only the first root node and its descendants.
            if ( stack.Length == 0 )
            {
                object[] view_keys = new object[] { };
                if ( tree != null ) tree.getKeyList( ref view_keys );

                if ( view_keys.Length > 0 )
                    stack = new string[] { (string)view_keys[ 0 ] };
            }

            string curr_tree_key = "";

            if ( tree != null )
                tree.get( CplArray.Append( stack, "" ), ref curr_tree_key );

            // The node's own field key goes first, so the result lists each parent before its
            // descendants.
            string[] fields = new string[] { curr_tree_key };

            // When the node's field key is the key cpl.lst_key builds from the stack plus the
            // current view digit, the other view's key is listed too; e.g. with stack key K and
            // view 0, a stored K0 also adds K1, so the fields of both views are kept.
            if ( curr_tree_key == cpl.lst_key( stack, "\\" ) + view )
                fields = CplArray.Append( fields, cpl.lst_key( stack, "\\" ) + ( 1 - view ) );

            DataKey elem_key = new DataKey();
            if ( stack != null && stack.Length != 0 )
                elem_key.set( stack );

            DataItem keys = null;
            if ( tree != null )
                keys = tree.get( elem_key );

            if ( keys != null )
            {
                object[] key_names = null;
                if ( keys != null ) keys.getKeyList( ref key_names );
                // The empty key holds the node's own field key rather than a child, so it is
                // dropped before recursing.
                key_names = CplArray.Remove( key_names, "" );

                foreach ( string key in key_names )
                {
                    // Recursion goes depth-first through the child nodes in getKeyList order, and
                    // each child's list is appended after the fields gathered so far.
                    string[] new_fields = cpl_elem_fields( CplArray.Append( stack, key ) );
                    fields = CplArray.Append( fields, new_fields );
                }
            }

            return fields;
        }

        /// <summary>
        /// Returns the VARIANT node of an elevation object, following one level of REF indirection:
        /// if the object has VARIANT/REF, the variants of the referenced object are read instead.
        /// Missing data yields a new empty DataItem, so callers never receive null.
        /// </summary>
        public static DataItem cpl_elem_variants( string obj )
        {
            if ( obj == null || obj.Length == 0 ) obj = "";

            DataItem data = null;

            string ref_obj = "";
            if ( Cpl_Net.Main.cfgGet( new object[] { "*ATH_ELEM*", "ELEVATION", obj, "VARIANT", "REF" }, ref ref_obj ) )
            {
                data = Cpl_Net.Main.cfgGet( new object[] { "*ATH_ELEM*", "ELEVATION", ref_obj, "VARIANT" } );
            }
            else
            {
                data = Cpl_Net.Main.cfgGet( new object[] { "*ATH_ELEM*", "ELEVATION", obj, "VARIANT" } );
            }

            if ( data == null ) return new DataItem();

            return data;
        }

        public static void cpl_elem_field_purge()
        {
            // The fields still in use are every field key reachable from the first root node,
            // partner-view keys included.
            string[] fields = cpl_elem_fields( new string[] { } );

            DataItem elems = Cpl_Net.Main.cfgGet( new object[] { "*ELEM*", "FIELD" } );
            object[] names = new object[] { };
            if ( elems != null )
                elems.getKeyList( ref names );

            // Names come from a key list taken before the loop, so writing into FIELD during the
            // loop does not disturb the iteration.
            foreach ( string name in names )
            {
                if ( !CplArray.Contains<string>( fields, name ) )
                {
                    // A FIELD entry that the tree no longer references gets null written in its
                    // place.
                    Cpl_Net.Main.cfgSet( new object[] { "*ELEM*", "FIELD", name }, null );
                }
            }
        }

        /// <summary>
        /// Finds the axes of field cfield that are parallel to the given axis and share its START
        /// and END values. It returns their names ordered by DIVIDE position.
        /// </summary>
        public static string[] cpl_elem_axis_parallel( DataItem obj, string cfield, string axis )
        {
            if ( obj == null ) return new string[] { };
            double? angle = null;
            obj.get( new object[] { "FIELD", cfield, "AXIS", axis, "ANGLE" }, ref angle );
            // START and END default to VL when absent, so two axes that both lack them compare
            // equal.
            string start = "VL";
            obj.get( new object[] { "FIELD", cfield, "AXIS", axis, "START" }, ref start );
            string end = "VL";
            obj.get( new object[] { "FIELD", cfield, "AXIS", axis, "END" }, ref end );

            DataItem axisdata = null;
            DataKey akey = new DataKey();
            akey.set( new object[] { "FIELD", cfield, "AXIS" } );
            axisdata = null;
            if ( obj != null ) axisdata = obj.get( akey );
            object[] axis_keys = new object[] { };
            if ( axisdata != null ) axisdata.getKeyList( ref axis_keys );
            axis_keys = CplArray.Remove( axis_keys, "" );

            string[] parallels = null;

            DataItem divides = new DataItem();

            foreach ( string key in axis_keys )
            {
                double? key_angle = null;
                obj.get( new object[] { "FIELD", cfield, "AXIS", key, "ANGLE" }, ref key_angle );
                string key_start = "VL";
                obj.get( new object[] { "FIELD", cfield, "AXIS", key, "START" }, ref key_start );
                string key_end = "VL";
                obj.get( new object[] { "FIELD", cfield, "AXIS", key, "END" }, ref key_end );
                // DIVIDE may be stored as a code or a number. It is read first with a string
                // target and then with a double target, and if both reads fail it stays null.
                object divide = "";
                if ( !obj.get( new object[] { "FIELD", cfield, "AXIS", key, "DIVIDE" }, ref divide ) )
                {
                    divide = 0.0;
                    if ( !obj.get( new object[] { "FIELD", cfield, "AXIS", key, "DIVIDE" }, ref divide ) )
                    {
                        divide = null;
                    }
                }
                if ( divide != null )
                {
                    // The codes map to positions: CC gives 0.5, CL 0.0 and CR 1.0, and any other
                    // non-double value falls back to 0.5.
                    if ( divide.GetType() == typeof( string ) && (string)divide == "CC" )
                        divide = 0.5;
                    else if ( divide.GetType() == typeof( string ) && (string)divide == "CL" )
                        divide = 0.0;
                    else if ( divide.GetType() == typeof( string ) && (string)divide == "CR" )
                        divide = 1.0;
                    else if ( divide.GetType() != typeof( double ) )
                        divide = 0.5;
                }

                bool is_check = false;
                int is_check_int = 1;
                // An axis counts unless its ISDIV flag is present and zero; the reference axis
                // itself always counts.
                if ( key == axis || !obj.get( new object[] { "FIELD", cfield, "AXIS", key, "ISDIV" }, ref is_check_int ) || is_check_int != 0 )
                    is_check = true;

                //parallelism
                is_check_int = 0;
                if ( angle != null && key_angle != null )
                {
                    double rnd = 0;
                    // _RNDA is the angle tolerance: an axis whose angle differs from the reference
                    // by at most this amount is parallel, and with the default of 0 only an exact
                    // match qualifies. An axis is skipped when either angle is unset.
                    Main.cfgGet( "_RNDA", ref rnd );

                    if ( Math.Abs( (double)key_angle - (double)angle ) <= rnd )
                        is_check_int = 1;
                    // The reference axis passes its own tests, so it is part of the result
                    // whenever its angle is set and its divide is readable.
                    if ( is_check && is_check_int == 1 && start == key_start && end == key_end )
                    {
                        parallels = CplArray.InsertAt<string>( parallels, 0, key );
                        divides.set( key, divide );
                    }
                }
            }

            // The SortedList keys axes by name, which gives a fixed key order for breaking ties
            // between equal divide values.
            SortedList<string, double> sl = new SortedList<string, double>();
            axis_keys = new object[] { };
            if ( divides != null ) divides.getKeyList( ref axis_keys );

            if ( axis_keys.Length > 0 )
            {
                for ( int i = 0 ; i < axis_keys.Length ; i++ )
                {
                    double? d_div = null;
                    // Axes whose divide stayed null are not added here, so they do not appear in
                    // the result.
                    divides.get( axis_keys[ i ], ref d_div );
                    if ( d_div != null )
                        sl.Add( (string)axis_keys[ i ], (double)d_div );

                }
            }

            IList<string> axs = sl.Keys;
            string[] sli_keys = new string[ axs.Count ];
            axs.CopyTo( sli_keys, 0 );

            IList<double> afs = sl.Values;
            double[] sli_vals = new double[ afs.Count ];
            afs.CopyTo( sli_vals, 0 );

            // Sorting the values and then taking, for each one, the first remaining key with that
            // value gives ascending divide order, with equal values in key order; e.g. A=0.5,
            // B=0.0, C=0.5 yields B, A, C.
            Array.Sort( sli_vals );

            parallels = new string[] { };
            for ( int i = 0 ; i < sli_vals.Length ; i++ )
            {
                int key_n = sl.IndexOfValue( sli_vals[ i ] );
                parallels = CplArray.Append<string>( parallels, sl.Keys[ key_n ] );
                // Removing the matched entry lets the next IndexOfValue call for a repeated value
                // find the following key.
                sl.RemoveAt( key_n );
            }

            return parallels;
        }

        /// <summary>
        /// Tells whether the five B values (key "B") or the five FB values (any other key) in data
        /// are all equal, comparing each with its predecessor. Null data gives false. For example,
        /// B values 10, 10, 12 stop at B2 with false.
        /// </summary>
        public static bool cpl_elem_fb_equal( string key, DataItem data )
        {
            if ( data == null ) return false;

            if ( key == "B" )
            {
                string[] fb_keys = new string[] { "B0", "B1", "B2", "B3", "B4" };
                double? before = null;
                double? after = null;

                for ( int i = 0 ; i < fb_keys.Length ; i++ )
                {
                    if ( i == 0 )
                        data.get( fb_keys[ i ], ref before );
                    else
                    {
                        // before moves forward only after a read has produced a value.
                        if ( after != null ) before = after;
                        data.get( fb_keys[ i ], ref after );

                        if ( before != after )
                            return false;
                    }
                }
            }
            else
            {
                string[] fb_keys = new string[] { "FB0", "FB1", "FB2", "FB3", "FB4" };
                double? before = null;
                double? after = null;

                for ( int i = 0 ; i < fb_keys.Length ; i++ )
                {
                    if ( i == 0 )
                        data.get( fb_keys[ i ], ref before );
                    else
                    {
                        if ( after != null ) before = after;
                        data.get( fb_keys[ i ], ref after );

                        if ( before != after )
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Tells whether the cut values stored under TL, TR, BL and BR in data are all the same.
        /// When data has a CUT node, the value read under CUT is compared as well.
        /// </summary>
        public static bool cpl_elem_cut_equal( DataItem data )
        {
            DataKey key = new DataKey();
            key.set( "CUT" );
            DataItem is_cut = null;
            if ( data != null ) is_cut = data.get( key );
            if ( is_cut != null )
            {
                string[] cut_keys = new string[] { "CUT", "TL", "TR", "BL", "BR" };
                string before = "";
                string after = "";
                for ( int i = 0 ; i < cut_keys.Length ; i++ )
                {
                    if ( i == 0 )
                    {
                        if ( data != null )
                            data.get( cut_keys[ i ], ref before );
                    }
                    else
                    {
                        // before moves forward only when the previous read gave a non-empty
                        // string; e.g. values G, G, H fail at the third key.
                        if ( after.Length > 0 ) before = after;
                        if ( data != null )
                            data.get( cut_keys[ i ], ref after );

                        if ( before != after )
                            return false;
                    }
                }
            }
            else
            {
                string[] cut_keys = new string[] { "TL", "TR", "BL", "BR" };
                string before = "";
                string after = "";
                for ( int i = 0 ; i < cut_keys.Length ; i++ )
                {
                    if ( i == 0 )
                    {
                        if ( data != null )
                            data.get( cut_keys[ i ], ref before );
                    }
                    else
                    {
                        if ( after.Length > 0 ) before = after;
                        if ( data != null )
                            data.get( cut_keys[ i ], ref after );

                        if ( before != after )
                            return false;
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Builds the settings for a field. For a non-compound object this is the field's own FIELD
        /// node, which may be null. For a compound object the values of each child field are
        /// gathered into one flat DataItem, so a key set in several children ends up with the last
        /// child's value in key-list order.
        /// </summary>
        public static DataItem cpl_elem_field_data( string field )
        {
            string look = "ELEVATION";

            string obj = "";
            Cpl_Net.Main.cfgGet( new object[] { "*ELEM*", "FIELD", field, "OBJ" }, ref obj );

            int? compound = null;
            // COMPOUND is read from the object's own attributes, which sit under the empty key of
            // its definition.
            Cpl_Net.Main.cfgGet( new object[] { "*ATH_ELEM*", look, obj, "", "COMPOUND" }, ref compound );

            DataItem data = new DataItem();
            if ( compound == 1 )
            {
                DataItem sub = Cpl_Net.Main.cfgGet( new object[] { "*ELEM*", "FIELD", field, "SUB" } );
                object[] sub_names = new object[] { };
                if ( sub != null ) sub.getKeyList( ref sub_names );

                foreach ( string name in sub_names )
                {
                    // A child field is named by joining the parent field key and the SUB name with
                    // a backslash.
                    string sub_field = field + "\\" + name;
                    string sub_obj = "";
                    Cpl_Net.Main.cfgGet( new object[] { "*ELEM*", "FIELD", sub_field, "OBJ" }, ref sub_obj );

                    string[] not_edit = new string[] { };
                    // Keys on the child object's NOT_EDIT list are not gathered from that child.
                    Cpl_Net.Main.cfgGet( new object[] { "*ATH_ELEM*", look, sub_obj, "", "NOT_EDIT" }, ref not_edit );

                    //FB and B
                    string[] num_keys = new string[] { "VT", "DEPTH", "B0", "B1", "B2", "B3", "B4", "FB0", "FB1", "FB2", "FB3", "FB4" };
                    foreach ( string num_key in num_keys )
                    {
                        if ( CplArray.Contains<string>( not_edit, num_key ) ) continue;

                        double val = 0;
                        // A key is set only when the child actually has it, so a missing value
                        // does not overwrite one gathered from an earlier child.
                        if ( Cpl_Net.Main.cfgGet( new object[] { "*ELEM*", "FIELD", sub_field, num_key }, ref val ) )
                            data.set( num_key, val );
                    }

                    //Cut
                    if ( !CplArray.Contains<string>( not_edit, "CUT" ) )
                    {
                        // sub is reused here; the loop already holds its own key list, so
                        // reassigning it does not change the iteration.
                        sub = null;
                        sub = Cpl_Net.Main.cfgGet( new object[] { "*ELEM*", "FIELD", sub_field, "CUT" } );
                        if ( sub != null )
                            data.set( "CUT", sub );
                    }

                    //Symbol or Frame Draw Mode
                    if ( !CplArray.Contains<string>( not_edit, "IS_SYMBOL" ) )
                    {
                        // compound is reused as an int? holder for the symbol and frame flags; the
                        // COMPOUND test has already been made.
                        compound = null;
                        if ( Cpl_Net.Main.cfgGet( new object[] { "*ELEM*", "FIELD", sub_field, "IS_SYMBOL" }, ref compound ) )
                            data.set( "IS_SYMBOL", compound );
                    }

                    if ( !CplArray.Contains<string>( not_edit, "SYMBOL" ) )
                    {
                        string sym = "";
                        if ( Cpl_Net.Main.cfgGet( new object[] { "*ELEM*", "FIELD", sub_field, "SYMBOL" }, ref sym ) )
                            data.set( "SYMBOL", sym );
                    }

                    if ( !CplArray.Contains<string>( not_edit, "IS_FRAME" ) )
                    {
                        compound = null;
                        if ( Cpl_Net.Main.cfgGet( new object[] { "*ELEM*", "FIELD", sub_field, "IS_FRAME" }, ref compound ) )
                            data.set( "IS_FRAME", compound );
                    }
                }
            }
            else
            {
                data = Cpl_Net.Main.cfgGet( new object[] { "*ELEM*", "FIELD", field } );
            }

            return data;
        }
        #endregion
        #region  Common Functions : Cogenial

        /// <summary>
        /// When Main.acadUnitGet reports inch or feet, certain listed values are replaced by fixed
        /// inch amounts. Each amount is converted from inch to the current unit and then from that
        /// unit to millimetres. For example, 80 becomes 3.0 inches before both conversions, and 15,
        /// 13 and 10 all become 0.5. Any other value, or any other unit, is returned unchanged.
        /// </summary>
        public static double cpl_elem_init_value( double val )
        {
            lUnit u = Main.acadUnitGet();

            if ( u == lUnit.inch || u == lUnit.feet )
            {
                if (val == 80)
                {
                    val = 3.0;
                    Main.acad_unit_cv( ref val, lUnit.inch, u );
                    Main.acad_unit_cv( ref val, u, lUnit.mm );
                }
                else if ( val == 70 )
                {
                    val = 2.5;
                    Main.acad_unit_cv( ref val, lUnit.inch, u );
                    Main.acad_unit_cv( ref val, u, lUnit.mm );
                }
                else if ( val == 60 )
                {
                    val = 2.25;
                    Main.acad_unit_cv( ref val, lUnit.inch, u );
                    Main.acad_unit_cv( ref val, u, lUnit.mm );
                }
                else if ( val == 50 )
                {
                    val = 2.0;
                    Main.acad_unit_cv( ref val, lUnit.inch, u );
                    Main.acad_unit_cv( ref val, u, lUnit.mm );
                }
                else if ( val == 40 )
                {
                    val = 1.5;
                    Main.acad_unit_cv( ref val, lUnit.inch, u );
                    Main.acad_unit_cv( ref val, u, lUnit.mm );
                }
                else if ( val == 30 )
                {
                    val = 1.25;
                    Main.acad_unit_cv( ref val, lUnit.inch, u );
                    Main.acad_unit_cv( ref val, u, lUnit.mm );
                }
                else if ( val == 26 )
                {
                    val = 1.0;
                    Main.acad_unit_cv( ref val, lUnit.inch, u );
                    Main.acad_unit_cv( ref val, u, lUnit.mm );
                }
                else if ( val == 20 )
                {
                    val = 0.75;
                    Main.acad_unit_cv( ref val, lUnit.inch, u );
                    Main.acad_unit_cv( ref val, u, lUnit.mm );
                }
                else if ( val == 15 )
                {
                    val = 0.5;
                    Main.acad_unit_cv( ref val, lUnit.inch, u );
                    Main.acad_unit_cv( ref val, u, lUnit.mm );
                }
                else if ( val == 13 )
                {
                    val = 0.5;
                    Main.acad_unit_cv( ref val, lUnit.inch, u );
                    Main.acad_unit_cv( ref val, u, lUnit.mm );
                }
                else if ( val == 10 )
                {
                    val = 0.5;
                    Main.acad_unit_cv( ref val, lUnit.inch, u );
                    Main.acad_unit_cv( ref val, u, lUnit.mm );
                }
                else if ( val == 5 )
                {
                    val = 0.25;
                    Main.acad_unit_cv( ref val, lUnit.inch, u );
                    Main.acad_unit_cv( ref val, u, lUnit.mm );
                }
                else if ( val == -5 )
                {
                    val = -0.25;
                    Main.acad_unit_cv( ref val, lUnit.inch, u );
                    Main.acad_unit_cv( ref val, u, lUnit.mm );
                }
            }

            return val;
        }

        /// <summary>
        /// Returns the CONGENIAL list of an object from the first definition group under
        /// *ATH_ELEM*. Either a list or a single string is accepted, and when neither is stored the
        /// result is empty.
        /// </summary>
        public static string[] ath_elem_cogenial_lst( string field )
        {
            DataItem look = Main.cfgGet( "*ATH_ELEM*" );
            object[] names = new object[] { };
            if ( look != null ) look.getKeyList( ref names );
            string look_at = "";
            if ( names.Length > 0 )
                look_at = (string)names[ 0 ];

            string[] cogenials = new string[] { };
            // The list form is tried first; a single string is wrapped into a one-element array.
            if ( !Main.cfgGet( new object[] { "*ATH_ELEM*", look_at, field, "", "CONGENIAL" }, ref cogenials ) )
            {
                string cogenial = "";
                if ( Main.cfgGet( new object[] { "*ATH_ELEM*", look_at, field, "", "CONGENIAL" }, ref cogenial ) )
                    cogenials = new string[] { cogenial };
            }

            return cogenials;
        }

        public static void ath_elem_param_congenial()
        {
            string look_at = "ELEVATION";

            DataItem elem = Main.cfgGet( "*ELEM*" );
            if ( elem == null ) elem = new DataItem();

            DataKey tree_key = new DataKey();
            tree_key.set( "TREE" );
            DataItem tree = null;
            if ( elem != null ) tree = elem.get( tree_key );
            if ( tree == null ) tree = new DataItem();
            string[] stack = new string[] {};
            elem.get( "STACK", ref stack );
            string curr_tree_key = "";
            if ( stack.Length == 0 )
                tree.get( "", ref curr_tree_key );
            else
                tree.get( CplArray.Append( stack, "" ), ref curr_tree_key );

            DataItem curr_elem_field = Main.cfgGet( new object[] { "*ELEM*", "FIELD", curr_tree_key } );

            string[] div_keys = new string[] { };
            Main.cfgGet( new object[] { "*ELEM*", "CONGENIAL" }, ref div_keys );

            DataItem temp_div = new DataItem();
            object[] curr_elem_field_keys = new object[] { };
            if ( curr_elem_field != null ) curr_elem_field.getKeyList( ref curr_elem_field_keys );
            curr_elem_field_keys = CplArray.Remove( curr_elem_field_keys, "" );
            foreach ( string key in curr_elem_field_keys )
            {
                double? kv = null;
                // Only keys that read successfully as double are collected for merging.
                if ( curr_elem_field.get( key, ref kv ) )
                    temp_div.set( key, kv );
            }

            foreach ( string div_key in div_keys )
            {
                DataItem div_data = Main.cfgGet( new object[] { "*ELEM*", "FIELD0", div_key } );

                curr_elem_field_keys = new object[] { };
                if ( div_data != null ) div_data.getKeyList( ref curr_elem_field_keys );

                // An object with no FIELD0 entry is initialised from FIELD/0 of its ELEVATION
                // definition, with OBJ set to its own name.
                if ( curr_elem_field_keys.Length == 0 )
                {
                    Main.cfgSet( new object[] { "*ELEM*", "FIELD0", div_key, "OBJ" }, div_key );
                    div_data = new DataItem();
                    div_data = Main.cfgGet( new object[] { "*ATH_ELEM*", look_at, div_key, "FIELD", "0" } );
                    curr_elem_field_keys = new object[] { };
                    if ( div_data != null ) div_data.getKeyList( ref curr_elem_field_keys );
                    curr_elem_field_keys = CplArray.Remove( curr_elem_field_keys, "" );

                    foreach ( string key in curr_elem_field_keys )
                    {
                        double? key_val = null;
                        Main.cfgGet( new object[] { "*ATH_ELEM*", look_at, div_key, "FIELD", "0", key }, ref key_val );

                        // ANGLE defaults go through Main.gRad and other numbers through
                        // cpl_elem_init_value, the same conversion cpl_elem_init_field_value
                        // applies.
                        if ( key == "ANGLE" && key_val != null )
                            key_val = Main.gRad( (double)key_val );
                        else if ( key_val != null )
                            key_val = ElemDlg.cpl_elem_init_value( (double)key_val );

                        Main.cfgSet( new object[] { "*ELEM*", "FIELD0", div_key, key }, key_val );
                    }

                    string cut = "";
                    // Missing cut keys are filled with the CUT/CUT value, or with G when that is
                    // unset, so all five cut keys end up with a value.
                    if ( !Main.cfgGet( new object[] { "*ELEM*", "FIELD0", div_key, "CUT", "CUT" }, ref cut ) )
                        cut = "G";

                    foreach ( string cut_key in new string[] { "CUT", "TL", "TR", "BL", "BR" } )
                    {
                        string val = "";
                        if ( !Main.cfgGet( new object[] { "*ELEM*", "FIELD0", div_key, "CUT", cut_key }, ref val ) )
                            Main.cfgSet( new object[] { "*ELEM*", "FIELD0", div_key, "CUT", cut_key }, cut );
                    }
                }
            }

            // This loop runs after the initialisation loop, so each congenial object's FIELD0
            // entry has been written before it is read and merged.
            foreach ( string cogenial in div_keys )
            {
                DataItem c_data = Main.cfgGet( new object[] { "*ELEM*", "FIELD0", cogenial } );
                c_data.mergeFrom( temp_div, MergeMode.Append );
                Main.cfgSet( new object[] { "*ELEM*", "FIELD0", cogenial }, c_data );

                //val
                DataItem store = Main.cfgGet( new object[] { "*ELEM*", "FIELD" } );
                curr_elem_field_keys = new object[] { };
                if ( store != null ) store.getKeyList( ref curr_elem_field_keys );
                curr_elem_field_keys = CplArray.Remove( curr_elem_field_keys, "" );
                foreach ( string store_key in curr_elem_field_keys )
                {
                    string store_obj = "";
                    if ( Main.cfgGet( new object[] { "*ELEM*", "FIELD", store_key, "OBJ" }, ref store_obj ) )
                        if ( store_obj == cogenial )
                        {
                            DataItem new_store = Main.cfgGet( new object[] { "*ELEM*", "FIELD", store_key } );
                            new_store.mergeFrom( temp_div, MergeMode.Append );
                            Main.cfgSet( new object[] { "*ELEM*", "FIELD", store_key }, new_store );
                        }
                }
            }
        }
        #endregion
        #region  Common Functions : Field Set & Get

        /// <summary>
        /// Reads a default for the key path from the ELEVATION definitions. The result depends on
        /// the last key of the path, and the return value tells whether a definition was found.
        /// </summary>
        public static bool cpl_elem_init_field_value( string[] key, ref object val )
        {
            lUnit u = Main.acadUnitGet();

            string look_at = "ELEVATION";

            string obj_key = "";
            if ( key.Length != 0 )
                obj_key = key[ key.Length - 1 ];

            // val is reset by the last key before the read: to an empty string for TYPE and
            // SYMBOL, or to 0.0 for VT, B0-B4, FB0-FB4 and LENGTH. For any other key the caller's
            // value stays.
            if ( obj_key == "TYPE" || obj_key == "SYMBOL" )
                val = "";

            else if ( obj_key == "VT" || obj_key == "FB0" || obj_key == "FB1" || obj_key == "FB2" || obj_key == "FB3" || obj_key == "FB4" ||
                obj_key == "B0" || obj_key == "B1" || obj_key == "B2" || obj_key == "B3" || obj_key == "B4" || obj_key == "LENGTH" )
                val = 0.0;

            object[] d = new object[] { "*ATH_ELEM*", look_at };
            object[] c = new object[ key.Length ];
            key.CopyTo( c, 0 );

            // On a successful read, an ANGLE double goes through Main.gRad and any other double
            // through cpl_elem_init_value before true is returned.
            if ( Main.cfgGet( CplArray.Append<object>( d, c ), ref val ) )
            {
                if ( obj_key == "ANGLE" && val.GetType() == typeof( double ) )
                    val = Main.gRad( (double)val );

                else if ( val.GetType() == typeof( double ) )
                    val = ElemDlg.cpl_elem_init_value( (double)val );

                return true;
            }

            return false;
        }

        public static bool cpl_elem_init_field_value( string[] key, ref DataItem val )
        {
            string look_at = "ELEVATION";

            object[] d = new object[] { "*ATH_ELEM*", look_at };
            object[] c = new object[ key.Length ];
            key.CopyTo( c, 0 );

            d = CplArray.Append<object>( d, c );

            if ( Main.cfgGet( d ) != null )
            {
                val = Main.cfgGet( d );
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when the field at the stack's tree node uses an object whose definition has
        /// COMPOUND equal to 1; a missing COMPOUND counts as not compound.
        /// </summary>
        public static bool cpl_elem_field_compoundp( string[] stack )
        {
            string look_at = "ELEVATION";

            string field = "";
            object[] c = new object[] { "*ELEM*", "TREE" };
            foreach ( object stk in stack ) c = CplArray.Append( c, stk );
            c = CplArray.Append( c, "" );
            // The trailing empty key reads the node's own field key.
            Main.cfgGet( c, ref field );

            string obj = "";
            Main.cfgGet( new object[] { "*ELEM*", "FIELD", field, "OBJ" }, ref obj );

            int? compound = null;
            Main.cfgGet( new object[] { "*ATH_ELEM*", look_at, obj, "", "COMPOUND" }, ref compound );

            if ( compound != 1 )
                return false;

            return true;
        }

        /// <summary>
        /// Rewrites the view suffix of the node field keys from the stack's node downwards,
        /// recursing through the child nodes. An empty stack starts at the first top-level key.
        /// </summary>
        public static void cpl_elem_tree_set( string[] stack, int view )
        {
            object[] names = new object[] { };
            DataItem tree = Main.cfgGet( new object[] { "*ELEM*", "TREE" } );
            if ( tree == null )
                tree = new DataItem();

            if ( stack.Length == 0 )
            {
                names = new object[] { };
                if ( tree != null ) tree.getKeyList( ref names );
                if ( names.Length > 0 )
                    stack = CplArray.Append( stack, (string)names[ 0 ] );
            }

            string tree_key = "";
            tree.get( CplArray.Append( stack, "" ), ref tree_key );

            // A node value is rewritten to the cpl.lst_key stack key plus view unless it is empty
            // or equals that key without a suffix; e.g. with view 1, a node K holding K0 gets K1.
            if ( tree_key != "" && tree_key != cpl.lst_key( stack, "\\" ) )
                Main.cfgSet( CplArray.Append<object>( CplArray.Append<object>( new object[] { "*ELEM*", "TREE" }, stack ), "" ), cpl.lst_key( stack, "\\" ) + view );

            DataKey stack_key = new DataKey();
            stack_key.set( stack );
            DataItem stack_val = null;
            if ( tree != null ) stack_val = tree.get( stack_key );

            names = new object[] { };
            if ( stack_val != null ) stack_val.getKeyList( ref names );
            names = CplArray.Remove( names, "" );

            foreach ( string name in names )
            {
                // Child keys come from the tree read at the start, so the recursion visits the
                // nodes that existed then.
                cpl_elem_tree_set( CplArray.Append( stack, name ), view );
            }
        }

        /// <summary>
        /// Writes val at the key path for the field at the stack's node, in both the field's FIELD
        /// entry and its object's FIELD0 entry, and returns val unchanged.
        /// </summary>
        public static object cpl_elem_field_set( string[] stack, string[] key, object val )
        {
            string curr_tree_key = "";
            object[] d = new object[] { "*ELEM*", "TREE" };
            foreach ( object stk in stack ) d = CplArray.Append( d, stk );
            d = CplArray.Append( d, "" );
            Main.cfgGet( d, ref curr_tree_key );

            string look = "ELEVATION";

            string obj = "";
            Main.cfgGet( new object[] { "*ELEM*", "FIELD", curr_tree_key, "OBJ" }, ref obj );

            int? compound = null;
            Main.cfgGet( new object[] { "*ATH_ELEM*", look, obj, "", "COMPOUND" }, ref compound );

            // For a compound field, each child node's field receives the value instead. A child is
            // written only when its object's NOT_EDIT list does not contain the last key. An empty
            // key path writes nothing.
            if ( compound == 1 )
            {
                DataItem curr_tree = Main.cfgGet( CplArray.Append<object>( new object[] { "*ELEM*", "TREE" }, stack ) );
                object[] space_keys = new object[] { };
                if ( curr_tree != null ) curr_tree.getKeyList( ref space_keys );

                space_keys = CplArray.Remove( space_keys, "" );

                foreach ( string space_key in space_keys )
                {
                    string field_key = "";
                    // Each child node's own field key is read through the empty key under that
                    // child.
                    Main.cfgGet( CplArray.Append<object>( CplArray.Append<object>( new object[] { "*ELEM*", "TREE" }, stack ), new object[] { space_key, "" } ), ref field_key );

                    string tgt_obj = "";
                    Main.cfgGet( new object[] { "*ELEM*", "FIELD", field_key, "OBJ" }, ref tgt_obj );

                    string[] not_edit = new string[] { };
                    Main.cfgGet( new object[] { "*ATH_ELEM*", look, tgt_obj, "", "NOT_EDIT" }, ref not_edit );

                    string curr_key = "";
                    if ( key.Length != 0 )
                    {
                        curr_key = key[ key.Length - 1 ];
                        if ( CplArray.Contains( not_edit, curr_key ) == false )
                        {
                            Main.cfgSet( CplArray.Append<object>( new object[] { "*ELEM*", "FIELD", field_key }, key ), val );
                            Main.cfgSet( CplArray.Append<object>( new object[] { "*ELEM*", "FIELD0", tgt_obj }, key ), val );
                        }
                    }
                }
            }
            else
            {
                // A non-compound field is written directly, and its object's FIELD0 entry is
                // written with the same value.
                Main.cfgSet( CplArray.Append<object>( new object[] { "*ELEM*", "FIELD", curr_tree_key }, key ), val );
                Main.cfgSet( CplArray.Append<object>( new object[] { "*ELEM*", "FIELD0", obj }, key ), val );
            }

            return val;
        }
        #endregion
    }
}
