using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Dialoge;
using Cpl_Net;
using NetBase.VMs;

namespace QuavaNorSharp.VMs {
  /// <summary>
  /// The window can be used in the 2 following ways:
  ///   1.Block renaming without selecting a  block
  ///   2.Selecting a block to be renamed
  /// When activating command , you get a list with blocks to rename. The "named" blocks appear on the listbox,
  /// while the "unnamed" ones , on the textbox. By writing a new block name, you have the option to create a name
  /// for the block , or continue adding names to the list (case 1 of use),
  /// while by selecting a block from the list , the "new" block name is loaded at the textbox (case 2 of use).
  /// All names beginning with “*”, as well as “dimblk”  changes to the program and the “Δ” symbol, cannot be changed.
  /// Also the “KOTE…” and “COTE…” can not be changed.
  /// </summary>
  public class BlkRenameVM : CommandVM {
    #region Fields

    private bool _isNamesListboxEnable;
    private string[] _lst;
    public bool _lstChoiseChange;
    private int _lstIndex;
    private BlkTypeEnum _blkType;
    private string _source = "";
    private string _mode = "";
    private string[] _koteNames = new string[0];
    private string[] _planNames = new string[0];
    private object[] _dimArrow = new object[0];
    private List<ColoredItem> _namesLst2 = new List<ColoredItem>();
    private string[] _namesLst = new string[0];
    private string _actName = "";
    private int _actNameIndex = -1;
    private string _orig = "";
    private bool _isLstEnable = true;
    private string _newTxt = "";
    private bool _isNewEnable = true;
    private Visibility _isErrMsgVisible = Visibility.Hidden;
    private string _errorText = "";

    #endregion

    #region Constructors

    public BlkRenameVM() : base(null) {
      HelpTopic = "~_AUX_BNAMED";
      WindowTitle = Main.msgGet("ATH_AUX_057", "Block umbenennen") ;
    }

    #endregion

    #region Commands

    protected override void OnApply() { }

    protected override bool CanApply() => true;

    #endregion

    #region Non Interface Properties
    public string mode {
      get {
        if (!Main.cfgGet(new object[]{"*BLK_RENAME*", "MODE"}, ref _mode)) {
          _mode = "NAMED";
          Main.cfgSet(new object[]{"*BLK_RENAME*", "MODE"}, _mode);
        }
        return _mode;
      }
    }

    public string[] koteNames {
      get {
        _koteNames = new string[]{};
        Main.cfgGet(new object[]{"*BLK_RENAME*", "KOTE"}, ref _koteNames);
        return _koteNames;
      }
    }

    public string[] planNames {
      get {
        _planNames = new string[]{};
        Main.cfgGet(new object[]{"*BLK_RENAME*", "PLAN"}, ref _planNames);
        return _planNames;
      }
    }

    /// <summary>
    /// Each get refills _dimArrow from the key list and appends "_eye45", so "_eye45" is always
    /// treated as a dimension arrow.
    /// </summary>
    public object[] dimArrow {
      get {
        DimCssymDlg.cplAcadDimblkTxt().getKeyList(ref _dimArrow);
        _dimArrow = _dimArrow.Append("_eye45");
        return _dimArrow;
      }
    }

    /// <summary>
    /// Any name starting with "*" counts as unnamed; an empty orig gives false.
    /// </summary>
    public bool isUnnamed => orig.StartsWith("*");

    public class ColoredItem {
      public string name { get; set; }
      public SolidColorBrush brush { get; set; }

      public ColoredItem(string n, SolidColorBrush b) {
        name = n;
        brush = b;
      }
    }

    /// <summary>
    /// Rebuilt from the "NAMES" config entry on every get, so each binding read costs a full config
    /// read plus an editability check per entry.
    /// </summary>
    public List<ColoredItem> namesLst2 {
      get {
        //einlesen der lokalen Variablen
        var str = new string[]{};
        Main.cfgGet(new object[]{"*BLK_RENAME*", "NAMES"}, ref str);
        _namesLst2.Clear();
        //prüfen ob Eintrag grau gefärbt werden soll
        foreach (var t in str) {
          var act = t;
          // Grey marks a block that isEBlkEditable rejects: an XREF, a dimension arrow, a KOTE
          // name or a PLAN name.
          var farbe = isBlkEditable(act)
            ? new SolidColorBrush(Colors.Black)
            : new SolidColorBrush(Colors.Gray);
          _namesLst2.Add(new ColoredItem(act, farbe));
        }
        return _namesLst2;
      }
      set=> _namesLst2 = value;
    }

    public string[] namesLst {
      get {
        _namesLst = new string[]{};
        Main.cfgGet(new object[]{"*BLK_RENAME*", "NAMES"}, ref _namesLst);
        return _namesLst;
      }
    }

    public bool isBlkEditable(string actBlk) {
      if (Main.blkIsXref(actBlk)) return false;
      if (dimArrow.Contains(actBlk)) return false;
      if (koteNames.Contains(actBlk)) return false;
      if (planNames.Contains(actBlk)) return false;
      return true;
    }

    public string actName {
      get {
        // Only in NAMED mode is the stored "ACT" entry checked against the list: a stale or
        // unknown name falls back to orig if orig is listed, otherwise to "", and the result is
        // written back.
        if (blkType == BlkTypeEnum.Named) {
          Main.cfgGet(new object[]{"*BLK_RENAME*", "ACT"}, ref _actName);
          var found = _actName.Length > 0 && namesLst.Contains(_actName);
          if (!found) {
            if (namesLst.Contains(orig))
              _actName = orig;
            else
              _actName = "";
          }

          Main.cfgSet(new object[]{"*BLK_RENAME*", "ACT"}, _actName);
        }

        return _actName;
      }
      set {
        _actName = value;
        Main.cfgSet(new object[]{"*BLK_RENAME*", "ACT"}, _actName);
        // In NAMED mode a name picked in the list also becomes the proposed new name; the list
        // following the typed text (cmdTextChanged) leaves the typed name.
        if (mode == "NAMED" && _source != "Textbox")
          Main.cfgSet(new object[]{"*BLK_RENAME*", "NEW"}, _actName);
      }
    }

    public int actNameIndex {
      get {
        _actNameIndex = namesLst.IndexOf(actName);
        return _actNameIndex;
      }
      set {
        _actNameIndex = value;
        if (_actNameIndex != -1)
          actName = namesLst[_actNameIndex];
        else
          actName = "";
      }
    }

    /// <summary>
    /// _source guards against re-entry: a selection change triggered by cmdTextChanged would
    /// otherwise push the list name back into the textbox.
    /// </summary>
    public void cmdLbSelectionChanged(object sender, RoutedEventArgs e) {
      if (_source == "Textbox") return;
      _source = "Listbox";
      var lb = sender as ListBox;
      // SelectedIndex is -1 when the selection is cleared; then the name becomes "".
      var ind = lb.SelectedIndex;
      actName = ind != -1 ? namesLst[ind] : "";
      actNameIndex = lb.SelectedIndex;
      NotifyPropertyChanged("errorText");
      NotifyPropertyChanged("isErrMsgVisible");

      if (blkType == BlkTypeEnum.Named)
        newTxt = actName;
      _source = "";
    }

    public void cmdLbPreviewMouseDoubleClick(object sender, RoutedEventArgs e) {
      _source = "Listbox";
      cmdLbSelectionChanged(sender, e);
    }

    public bool isNamesListboxEnable {
      get {
        // Disabled when there are no names or when the first option (index 0, UNNAMED) is chosen.
        _isNamesListboxEnable = namesLst.Length != 0 && lstIndex != 0;
        return _isNamesListboxEnable;
      }
    }

    public string orig {
      get {
        Main.cfgGet(new object[]{"*BLK_RENAME*", "ORIG"}, ref _orig);
        return _orig;
      }
      set => _orig = value;
    }

    public string[] lst {
      get {
        _lst = new string[]{Main.msgGet("ATH_CS_AUX_008", "Ja"), Main.msgGet("ATH_CS_AUX_009", "Nein")};
        return _lst;
      }
    }
    public int lstIndex {
      get {
        //MODE hat Vorrang, sonst kommt ein anfänglicher Fehler mit isErrMsgVisible
        if (_lstChoiseChange)
          _lstIndex = mode == "UNNAMED" ? 0 : 1;
        else
          _lstIndex = isUnnamed ? 0 : 1;
        return _lstIndex;
      }
      set {
        _lstIndex = value;
        _lstChoiseChange = true;
        if (_lstIndex == 1) {
          Main.cfgSet(new object[]{"*BLK_RENAME*", "MODE"}, "NAMED");
          NotifyPropertyChanged("newTxt");
        } else if (_lstIndex == 0) {
          Main.cfgSet(new object[]{"*BLK_RENAME*", "MODE"}, "UNNAMED");
          newTxt = "";
          isErrMsgVisible = Visibility.Hidden;
        }

        NotifyPropertyChanged("isNamesListboxEnable");
        NotifyPropertyChanged("isNewEnable");
        NotifyPropertyChanged("isOkEnable");
      }
    }

    public bool isLstEnable {
      get {
        _isLstEnable = !isUnnamed;
        return _isLstEnable;
      }
      set {
        _isLstEnable = value;
        NotifyPropertyChanged("isLstEnable");
      }
    }

    public string newTxt {
      get {
        // Only in NAMED mode (index 1) is the config value reread; in UNNAMED mode the field is
        // returned as is.
        if (lstIndex == 1) //to prevent overwriting the config, after accidental change of the RB.
          Main.cfgGet(new object[]{"*BLK_RENAME*", "NEW"}, ref _newTxt);
        return _newTxt;
      }
      set {
        _newTxt = value;
        Main.cfgSet(new object[]{"*BLK_RENAME*", "NEW"}, _newTxt);
        NotifyPropertyChanged("newTxt");
      }
    }

    public bool isNewEnable {
      get {
        _isNewEnable = isUnnamed || lstIndex == 1;
        return _isNewEnable;
      }
    }

    public Visibility isErrMsgVisible {
      get {
        return _isErrMsgVisible;
      }
      set {
        _isErrMsgVisible = value;
        NotifyPropertyChanged("isErrMsgVisible");
      }
    }

    public string errorText {
      get {
        //clear msg after file input without selecting from list or write
        if (actName == "") {
          isErrMsgVisible = Visibility.Hidden;
          _errorText = "";
        }
        else if (Main.blkIsXref(actName)) {
          isErrMsgVisible = Visibility.Visible;
          _errorText = Main.msgGet("ATH_CS_AUX_001", "Block ist XREF");
        }
        else if (planNames.Contains(actName)) {
          isErrMsgVisible = Visibility.Visible;
          _errorText = Main.msgGet("ATH_CS_AUX_002", "Plankopf/Planrahmen");
        }
        else if (dimArrow.Contains(actName)) {
          isErrMsgVisible = Visibility.Visible;
          _errorText = Main.msgGet("ATH_CS_AUX_004", "Bemaßungsblock");
        }
        else if (koteNames.Contains(actName)) {
          isErrMsgVisible = Visibility.Visible;
          _errorText = Main.msgGet("ATH_CS_AUX_003", "Höhenkote");
        }
        else {
          isErrMsgVisible = Visibility.Hidden;
          _errorText = "";
        }

        return _errorText;
      }
    }

    #endregion

    #region Interface Properties

    public enum BlkTypeEnum {
      Named,
      Unnamed,
    }

    public BlkTypeEnum blkType {
      get {
        if (mode == "NAMED")
          _blkType = BlkTypeEnum.Named;
        else if (mode == "UNNAMED")
          _blkType = BlkTypeEnum.Unnamed;
        return _blkType;
      }
      set {
        _blkType = value;
        if (value == BlkTypeEnum.Named) {
          Main.cfgSet(new object[]{"*BLK_RENAME*", "MODE"}, "NAMED");
          NotifyPropertyChanged("newTxt");
        } else if (value == BlkTypeEnum.Unnamed) {
          Main.cfgSet(new object[]{"*BLK_RENAME*", "MODE"}, "UNNAMED");
          newTxt = "";
          isErrMsgVisible = Visibility.Hidden;
        }

        NotifyPropertyChanged("isNewEnable");
        NotifyPropertyChanged("blkType");
        NotifyPropertyChanged("isOkEnable");
      }
    }

    public bool isUnnamedEnable {
      get {
        if (isUnnamed) return false;
        return true;
      }
    }

    /// <summary>
    /// Needs namesLst in ascending ordinal order. A name that starts with csuche also counts as a
    /// match, so any matching index may come back, not necessarily the first; -1 when none matches
    /// or the list is empty.
    /// </summary>
    public int binarySearch(string csuche) {
      var ret = -1;
      var l = 0;
      var r = namesLst.Length - 1;
      while (l <= r) {
        // Written as l + (r - l) / 2 so that l + r cannot overflow.
        var m = l + (r - l) / 2;
        var res = string.Compare(namesLst[m], csuche, StringComparison.Ordinal);
        //prüft auch ob csuche nur ein Teil des Strings ist
        if (namesLst[m].StartsWith(csuche))
          res = 0;

        if (res == 0)
          return m;
        if (res < 0)
          l = m + 1;
        else
          r = m - 1;
      }

      return ret;
    }

    private string _txt = "";

    public void cmdTextChanged(object sender, RoutedEventArgs e) {
      var tb = sender as TextBox;
      _txt = tb.Text;
      //text change by sellecting a name from the list
      if (_source == "Listbox") {
        NotifyPropertyChanged("isOkEnable");
        return;
      }
      _source = "Textbox";
      var ind = -1;
      if (_txt != "") {
        // order or -> bugfix Leer als Zeichen möglich !!!
        if (newTxt != _txt.Trim()) {
          var str = new[]{"/", "\\", "|", "*", "?", ":", ",", "<", ">", "\",  '", "@"};
          for (var j = 0; j < str.Length; j++)
            _txt = _txt.Replace(str[j], " ");
        }

        newTxt = _txt;
        // binarySearch is run on the cleaned text, so a typed reserved character matches its space
        // replacement.
        ind = binarySearch(_txt);
        //if there is a match , more matches might seat inside the array. Lookup for the smallest index.
        for (var j = ind - 1; j >= 0; j--) {
          var res = string.Compare(namesLst[j], _txt, StringComparison.Ordinal);
          //(keeping the purpose of Compare) true if j element contains _txt as start point.
          if (namesLst[j].StartsWith(_txt))
            res = 0;
          //selecting the smaller index, when both are true
          if (res == 0) {
            ind = j;
            continue;
          }
          //(keeping the purpose of Compare) low index included and is bigger
          if (res >= 0) break;
          //low index does not contain
          break;
        }
      }

      //when typing non valid names the selection should remain the previous nameList index
      //if deleting the text the selection should be cleared
      if (actName != "" && ind == -1)
        actNameIndex = namesLst.IndexOf(actName);
      else
        actNameIndex = ind;
      NotifyPropertyChanged("actNameIndex");
      _source = "";
      NotifyPropertyChanged("isOkEnable");
    }

    public void cmdLostFocus(object sender, RoutedEventArgs e) {
      var s = "";
      Main.cfgGet(new object[]{"*BLK_RENAME*", "NEW"}, ref s);
    }

    public bool isOkEnable {
      get {
        var ret = false;
        // In UNNAMED mode any non-empty actName allows OK; otherwise the text must be non-blank,
        // must not be an existing name, and must not end with a space.
        if (actName != "" && blkType == BlkTypeEnum.Unnamed) {
          ret = true;
        }
        else if (_txt == "" || _txt.Trim() == "" || namesLst.Contains(_txt.Trim()))
          ret = false;
        else if (_txt.EndsWith(" "))
          ret = false;
        else
          ret = true;
        // A valid entry also hides any visible error message as a side effect of this getter.
        if (ret)
          isErrMsgVisible = Visibility.Hidden;
        return ret;
      }
    }

    public void cmdOkBtnClick(object sender, EventArgs e) {
      //festgestellt dass  Leere möglich  !!
      var s = "";
      Main.cfgGet(new object[]{"*BLK_RENAME*", "NEW"}, ref s);
      // The stored name is trimmed before confirming, because leading or trailing spaces may still
      // reach the config.
      s = s.Trim();
      Main.cfgSet(new object[]{"*BLK_RENAME*", "NEW"}, s);
      CompleteAction?.Invoke(1);
    }

    public void cmdCancelBtnClick(object sender, EventArgs e) => CompleteAction?.Invoke(0);

    public void cmdHelpBtnClick(object sender, EventArgs e) => Dlg.help(HelpTopic);

    #endregion
  }
}
