/*
 * Adapts AutoCAD's ProgressMeter to the IProgressBar interface. Start creates the meter if there
 * is none, sets its limit and shows the message. Progress advances it, and Stop ends it and drops
 * it, so later Progress calls do nothing until Start runs again. Each call pumps Windows messages
 * so the meter can repaint during long work.
 */
using QuavaNorSharp.Interfaces;
using Autodesk.AutoCAD.Runtime;

namespace RalvoNor.GUI
{
    internal class ACADProgressBar : IProgressBar
    {
        private ProgressMeter _progressMeter = null;

        public ACADProgressBar() : base()
        {
        }

        public void Start(string displayMessage, int steps)
        {
            if (_progressMeter == null)
                _progressMeter = new ProgressMeter();

            _progressMeter.SetLimit(steps);
            _progressMeter.Start(displayMessage);

            System.Windows.Forms.Application.DoEvents();
        }

        public void Stop()
        {
            if (_progressMeter == null)
                return;

            _progressMeter.Stop();
            // Clearing the field makes the next Start build a fresh meter and makes Progress a
            // no-op until then.
            _progressMeter = null;
        }

        public void Progress(uint steps)
        {
            if (_progressMeter == null)
                return;

            // Each unit is one MeterProgress call, so Progress(3) advances three ticks and
            // Progress(0) only pumps messages.
            for (uint i = 0; i < steps; i++)
                _progressMeter.MeterProgress();

            System.Windows.Forms.Application.DoEvents();
        }

        public void Progress()
        {
            if (_progressMeter == null)
                return;

            _progressMeter.MeterProgress();

            System.Windows.Forms.Application.DoEvents();
        }        
    }
}
