/*
 * Exposes four localized text lines and a tracing flag kept in the COMMAND_TRACING configuration
 * value as 1 or 0. Whether the flag may be changed follows a feature authorization check, and
 * Cancel ends the action with code 0.
 */
using System;
using Ath_Net;
using Cpl_Net;
using NetBase.VMs;

namespace QuavaNorSharp.VMs {
  public class OptTracingVM : CommandVM {
    private bool _isTracing;
    private bool _isTracingEnable;

    #region Constructors

    public OptTracingVM() : base(null) {
      HelpTopic = "~_OPT_TRACING";
      WindowTitle = Main.msgGet("ATH_CS_INIT_011", "Datenerfassung und -verwendung");
    }
    #endregion

    #region Commands
    protected override void OnApply() { }

    protected override bool CanApply() => true;

    #endregion

    #region Interface Properties

    /// <summary>
    /// str1 and str3 get a trailing CRLF appended, which puts a line break after them when the
    /// strings are shown in sequence.
    /// </summary>
    public string str1 => Main.msgGet("ATH_CS_INIT_012", "NORSADEX GmbH") + "\r\n";

    public string str2 => Main.msgGet("ATH_CS_INIT_013", "Wir möchten verstehen, wie unsere Kunden unsere Programme und Funktionen nutzen. Dafür werden Daten erfasst, anonym übermittelt und analysiert.");

    public string str3 => Main.msgGet("ATH_CS_INIT_014", "Die Datenerfassung und - verwendung dient ausschließlich der Verbesserung unserer Produkte.") + "\r\n";

    public string str4 => Main.msgGet("ATH_CS_INIT_015", "Sie können die Datenerfassung jederzeit beenden, indem Sie das Kontrollkästchen unten deaktivieren.");

    /// <summary>
    /// Any stored value other than 1 reads as false; the setter writes only 1 or 0.
    /// </summary>
    public bool isTracing {
      get {
        var i = 0;
        Main.cfgGet("COMMAND_TRACING", ref i);
        _isTracing = i == 1;
        return _isTracing;
      }
      set {
        _isTracing = value;
        if (_isTracing)
          Main.cfgSet("COMMAND_TRACING", 1);
        else
          Main.cfgSet("COMMAND_TRACING", 0);
      }
    }

    /// <summary>
    /// Enabled only when dlAuthorized returns false for this feature; it is queried again on every
    /// read rather than cached.
    /// </summary>
    public bool isTracingEnable {
      get {
        _isTracingEnable = !LspFcn.dlAuthorized(AthenaFeatures.P_CacheDoesNot_SEND_DATA, false);
        return _isTracingEnable;
      }
    }

    #endregion

    #region Interface Methods

    public void cmdCancelBtnClick(object sender, EventArgs e) => CompleteAction?.Invoke(0);
    #endregion
  }
}
