/*
 * View model for a dialog that shows four message texts and a tracing checkbox backed by the
 * COMMAND_TRACING configuration value, which is read and written through Main on every access.
 * Apply does nothing and is always allowed, and cancel reports completion with 0.
 */
using System;
using Cpl_Net;
using NetBase.VMs;

namespace QuavaNorSharp.VMs
{
public class DimEdgeVM : CommandVM
{

    private bool _isTracing;

    // Methodendefinition: Konstruktor
    public DimEdgeVM()
        : base(null)
    {
        HelpTopic = "~_DIM_EDGE";
        WindowTitle = Main.msgGet("ATH_CS_INIT_011", "Datenerfassung und -verwendung");
    }

    protected override void OnApply()
    {
    }

    protected override bool CanApply()
    {
        return true;
    }


    
    /// <summary>
    /// Each text is fetched through Main.msgGet on every read, and str1 and str3 append a line
    /// break.
    /// </summary>
    public string str1 { get { return Main.msgGet("ATH_CS_INIT_012", "NORSADEX GmbH") + "\r\n"; } }
    public string str2 { get { return Main.msgGet("ATH_CS_INIT_013", "Wir möchten verstehen, wie unsere Kunden unsere Programme und Funktionen nutzen. Dafür werden Daten erfasst, anonym übermittelt und analysiert."); } }
    public string str3 { get { return Main.msgGet("ATH_CS_INIT_014", "Die Datenerfassung und - verwendung dient ausschließlich der Verbesserung unserer Produkte.") + "\r\n";} }
    public string str4 {
        get
        {
            return Main.msgGet("ATH_CS_INIT_015", "Sie können die Datenerfassung jederzeit beenden, indem Sie das Kontrollkästchen unten deaktivieren.");
        }
    }
    
    

    /// <summary>
    /// Only a stored 1 counts as on, and any other value reads as off. The field is overwritten on
    /// each read, so the configuration value decides the result.
    /// </summary>
    public bool isTracing {
        get {
            int tmp = 0;
            Main.cfgGet("COMMAND_TRACING", ref tmp);
            _isTracing = tmp == 1 ? true : false;
            return _isTracing; }
        set{ 
            _isTracing = value;
            if (_isTracing == true)
                Main.cfgSet("COMMAND_TRACING", 1);
            else
                Main.cfgSet("COMMAND_TRACING", 0);
        }
    
    }

    private bool _isTracingEnable;
    public bool isTracingEnable
    {
        get
        {
            _isTracingEnable = false;
            // Enabled exactly when dlAuthorized returns false for the tracking feature.
            if (!Ath_Net.LspFcn.dlAuthorized(Ath_Net.AthenaFeatures.ATH_COMMAND_TRACKING_ADDIN_2, false))
                _isTracingEnable = true;
            return _isTracingEnable;
        }            
        
    }  
    
    
    
    public void cmdCancelBtnClick(Object sender, EventArgs e)
    {
        // Without a listener on CompleteAction the click does nothing.
        if (CompleteAction != null)
            CompleteAction(0);
    }

}
}
