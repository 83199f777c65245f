using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Counts nested BeginUpdate/EndUpdate pairs; UpdateEnd is raised when the outermost pair
    /// ends, with the owner as its sender.
    /// </summary>
    internal class Updater
    {
        private readonly object fOwner;
        private int fCounter;

        public Updater()
        {
        }

        public Updater(object AOwner)
        {
            fOwner = AOwner;
        }

        public event EventHandler UpdateEnd;

        public bool IsBusy
        {
            get { return fCounter > 0; }
        }

        public void BeginUpdate()
        {
            fCounter++;
        }

        public void EndUpdate()
        {
            if (fCounter == 0)
                return;
            fCounter--;
            if (fCounter == 0 && UpdateEnd != null)
                UpdateEnd(fOwner ?? this, EventArgs.Empty);
        }
    }
}
