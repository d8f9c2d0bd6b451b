/*
 * Progress dialog for a run over several devices. Worker code reports through setProcessing, the
 * failure methods and finish, and these only change fields under lockObj. A 100 ms timer on the
 * form's thread copies those fields into the label, the list box and the Close button. start must
 * be called at the beginning of each run: it clears the previous run's failures and starts the
 * timer. The form refuses to close until finish has been called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CymeLio
{
    public partial class WaitingForm : Form
    {
        private readonly object lockObj = new object();
        /// <summary>
        /// Only grows within a run. The timer adds to the list box just the entries past its
        /// current count, so this list and listBoxFailed must always be cleared together.
        /// </summary>
        private readonly List<string> failures = new List<string>();
        private string processing = "";
        private bool finished;

        public WaitingForm()
        {
            InitializeComponent();
        }

        public void start()
        {
            lock (lockObj)
            {
                failures.Clear();
                // Touches the control directly, so start has to be called on the form's thread,
                // unlike the reporting methods.
                listBoxFailed.Items.Clear();
                processing = "";
                finished = false;
            }
            timerRefresh.Start();
        }

        public void setProcessing(string ssid)
        {
            lock (lockObj)
            {
                processing = string.Format(Lauguage.getResource().GetString("WaitingForm_Processing"), ssid);
            }
        }

        public void setShutterFailed(string ssid)
        {
            AddFailure(string.Format(Lauguage.getResource().GetString("WaitingForm_ShutterFailed"), ssid));
        }

        public void setApertureFailed(string ssid)
        {
            AddFailure(string.Format(Lauguage.getResource().GetString("WaitingForm_ApertureFailed"), ssid));
        }

        public void finish()
        {
            lock (lockObj)
            {
                processing = Lauguage.getResource().GetString("WaitingForm_Finished");
                finished = true;
            }
        }

        private void AddFailure(string text)
        {
            lock (lockObj)
            {
                failures.Add(text);
            }
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            lock (lockObj)
            {
                labelProcessing.Text = processing;
                // Example: with 1 item shown and 3 failures stored, i runs over 1 and 2, and only
                // the two new entries are added.
                for (int i = listBoxFailed.Items.Count; i < failures.Count; i++)
                {
                    listBoxFailed.Items.Add(failures[i]);
                }
                buttonClose.Enabled = finished;
            }
        }

        private void WaitingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            lock (lockObj)
            {
                // Blocks every close, including the one from Close's DialogResult, until finish
                // has set finished.
                e.Cancel = !finished;
            }
        }
    }
}
