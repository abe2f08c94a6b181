/*
 * Holds sync progress as a two-level count (major steps, each with minor steps) plus a description
 * for each level. It raises a separate event whenever one of these values changes. Each setter
 * compares against the stored value and fires its event only on a real change, synchronously on
 * the setting thread. Setting TotalMinorActions always resets the minor position to 0. So a new
 * minor total should be set before advancing CurrentMinorAction.
 */
using System;
using Zenvavia.Model;

namespace TM.Synchroniser {
    public class SynchroniserProgress {

        public event EventHandler CurrentMajorActionChanged;
        public event EventHandler CurrentMinorActionChanged;
        public event EventHandler TotalMajorActionsChanged;
        public event EventHandler TotalMinorActionsChanged;
        public event EventHandler MajorDecriptionChanged;
        public event EventHandler MinorDecriptionChanged;

        /// <summary>
        /// The totals and current positions are plain counters. No range check ties a current value
        /// to its total.
        /// </summary>
        int MajorActions = 0;
        int MinorActions = 0;
        int CurrentMajor = 0;
        int CurrentMinor = 0;

        string majorDesc = String.Empty;
        string minorDesc = String.Empty;

        public SynchroniserProgress() {

        }
        public int TotalMajorActions {
            get { return MajorActions; }
            set {
                if (MajorActions != value) {
                    MajorActions = value;
                    OnTotalMajorActionsChanged();
                }
            }
        }
        /// <summary>
        /// The reset below runs even when the total is unchanged. It raises
        /// CurrentMinorActionChanged whenever the minor position was not already 0; e.g. from 4 of
        /// 10, setting 10 again moves it to 0 of 10.
        /// </summary>
        public int TotalMinorActions {
            get { return MinorActions; }
            set {
                if (MinorActions != value) {
                    MinorActions = value;
                    OnTotalMinorActionsChanged();
                }
                CurrentMinorAction = 0;
            }
        }

        public int CurrentMajorAction {
            get { return CurrentMajor; }
            set {
                if (CurrentMajor != value) {
                    CurrentMajor = value;
                    OnCurrentMajorActionChanged();
                }
            }
        }
        public int CurrentMinorAction {
            get { return CurrentMinor; }
            set {
                if (CurrentMinor != value) {
                    CurrentMinor = value;
                    OnCurrentMinorActionChanged();
                }
            }
        }

        public string MajorDescription {
            get { return majorDesc; }
            set {
                // String comparison is by value, so assigning equal text raises no event.
                if (majorDesc != value) {
                    majorDesc = value;
                    OnMajorDecriptionChanged();
                }
            }
        }
        public string MinorDescription {
            get { return minorDesc; }
            set {
                if (minorDesc != value) {
                    minorDesc = value;
                    OnMinorDecriptionChanged();
                }
            }
        }

        /// <summary>
        /// Each raiser sends this object as the sender with empty EventArgs, so handlers read the
        /// new value from the properties.
        /// </summary>
        void OnCurrentMajorActionChanged() {
            if (CurrentMajorActionChanged != null) {
                CurrentMajorActionChanged(this, new EventArgs());
            }
        }
        void OnCurrentMinorActionChanged() {
            if (CurrentMinorActionChanged != null) {
                CurrentMinorActionChanged(this, new EventArgs());
            }
        }
        void OnTotalMajorActionsChanged() {
            if (TotalMajorActionsChanged != null) {
                TotalMajorActionsChanged(this, new EventArgs());
            }
        }
        void OnTotalMinorActionsChanged() {
            if (TotalMinorActionsChanged != null) {
                TotalMinorActionsChanged(this, new EventArgs());
            }
        }
        void OnMajorDecriptionChanged() {
            if (MajorDecriptionChanged != null) {
                MajorDecriptionChanged(this, new EventArgs());
            }
        }
        void OnMinorDecriptionChanged() {
            if (MinorDecriptionChanged != null) {
                MinorDecriptionChanged(this, new EventArgs());
            }
        }
    }
}
