/*
 * Extends DataView with filter and sort helpers that combine new conditions with the existing
 * ones, and with flags and events that report when a filter or sort is turned on, changed or
 * cleared. AddFilter, AddSort, ClearFilter and ClearSort set the flags and raise the events
 * themselves, holding AlteringView true while they work. OnListChanged catches changes to
 * RowFilter or Sort made directly and raises the matching events by comparing the current strings
 * with the flags and LastSort.
 */
using System;
using System.Data;

using static VelvoVex.ClientSettings;

namespace VelvoVex.Controls.DataGridCtrl
{
    public class rrDataView : DataView
    {
        public rrDataView() : base() { }
        public rrDataView(DataTable table) : base(table) { }
        public rrDataView(DataTable table, string RowFilter, string Sort, DataViewRowState RowState) : base(table, RowFilter, Sort, RowState) { }

        public bool FilterOn { get { return filteron; } }
        public bool SortOn { get { return sorton; } }

        /// <summary>
        /// True while this class's own helpers change RowFilter or Sort, so the ListChanged raised
        /// by that change is not reported a second time by OnListChanged.
        /// </summary>
        bool AlteringView = false;
        bool filteron = false;
        bool sorton = false;
        /// <summary>
        /// Sort string last seen, used to tell a change from one sort to another apart from a sort
        /// being added or cleared.
        /// </summary>
        string LastSort = string.Empty;

        public event System.EventHandler FilterAdded;
        public event System.EventHandler FilterCleared;
        public event System.EventHandler SortAdded;
        public event System.EventHandler SortCleared;

        protected void OnFilterAdded()
        {
            Log.LogEvent("dvResults", "OnFilterAdded");
            if (FilterAdded != null)
            {
                FilterAdded(this, new EventArgs());
            }
        }

        protected void OnFilterCleared()
        {
            Log.LogEvent("dvResults", "OnFilterCleared");
            if (FilterCleared != null)
            {
                FilterCleared(this, new EventArgs());
            }
        }

        protected void OnSortAdded()
        {
            Log.LogEvent("dvResults", "OnSortAdded");
            if (SortAdded != null)
            {
                SortAdded(this, new EventArgs());
            }
        }

        protected void OnSortCleared()
        {
            Log.LogEvent("dvResults", "OnSortCleared");
            if (SortCleared != null)
            {
                SortCleared(this, new EventArgs());
            }
        }

        protected override void OnListChanged(System.ComponentModel.ListChangedEventArgs e)
        {
            if (!AlteringView)
            {
                // Hacky, but works
                // this tests was the grid items the have changed by the state of the dataview.
                if (FilterOn && RowFilter == string.Empty)
                {
                    filteron = false;
                    OnFilterCleared();
                }
                else if (!FilterOn && RowFilter != string.Empty)
                {
                    filteron = true;
                    OnFilterAdded();
                }
                if (SortOn && Sort == string.Empty)
                {
                    sorton = false;
                    LastSort = Sort;
                    OnSortCleared();
                }
                else if (!SortOn && Sort != string.Empty)
                {
                    sorton = true;
                    LastSort = Sort;
                    OnSortAdded();
                }
                else if (LastSort != Sort)
                {
                    // The sort changed from one non-empty order to another, and this is still
                    // reported as a sort added.
                    LastSort = Sort;
                    OnSortAdded();
                }
            }

            base.OnListChanged(e);
        }

        public void AddFilter(string filter)
        {
            AlteringView = true;

            string newFilter = string.Empty;
            // Each new condition is ANDed onto the existing one: with RowFilter (a = '1') and
            // filter city = 'Paris', the result is ((a = '1')) AND (city = 'Paris').
            if (this.RowFilter != string.Empty)
                newFilter = "(" + this.RowFilter + ") AND ";

            newFilter += "(" + filter + ")";
            Log.LogEvent("New DataView.Filter = " + newFilter);

            filteron = true;
            this.RowFilter = newFilter;
            this.OnFilterAdded();

            AlteringView = false;
        } // public void AddFilter(string filter)

        public void AddSort(string sort, bool Ascending)
        {
            AddSort(sort, Ascending, true);
        }

        public void AddSort(string sort, bool Ascending, bool MultiColumnSort)
        {
            AlteringView = true;

            string newSort = sort;
            // In multi-column mode the new column is appended as the last key and any earlier
            // mention of it is removed, so sorting on a column again moves it to the end instead
            // of repeating it.
            if (MultiColumnSort && this.Sort != string.Empty)
                newSort = this.Sort + ", " + sort;

            if (MultiColumnSort)
            {
                // This wonderful expression needs to toggle through each method the we may have generated the order by.
                newSort = RemoveSortColumn(newSort, sort);
            }

            // DESC is appended to the whole string, so it applies only to the last key, which is
            // the column just added.
            if (!Ascending)
            {
                newSort += " DESC";
            }

            Log.LogEvent("New DataView.Sort = " + newSort);

            sorton = true;
            LastSort = Sort;
            this.Sort = newSort;
            this.OnSortAdded();
            AlteringView = false;
        } // public void AddSort(string sort, bool Ascending, bool MultiColumnSort)

        /// <summary>
        /// Drops every part except the last that names sort, whether bare or bracketed, ascending
        /// or with DESC; the last part is always kept. For city DESC, name, city and sort city, the
        /// result is name, city.
        /// </summary>
        private static string RemoveSortColumn(string sortList, string sort)
        {
            string[] parts = sortList.Split(',');
            string result = string.Empty;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                string part = parts[i].Trim();
                if (part == sort || part == sort + " DESC" || part == "[" + sort + "]" || part == "[" + sort + "] DESC")
                    continue;
                result += part + ", ";
            }
            return result + parts[parts.Length - 1].Trim();
        }

        public void ClearFilter()
        {
            AlteringView = true;
            filteron = false;
            this.RowFilter = string.Empty;
            this.OnFilterCleared();
            Log.LogEvent("Cleared DataView.Filter");
            AlteringView = false;
        } // public void ClearFilter

        public void ClearSort()
        {
            AlteringView = true;
            sorton = false;
            LastSort = string.Empty;
            this.Sort = string.Empty;
            this.OnSortCleared();
            Log.LogEvent("Cleared DataView.Sort");
            AlteringView = false;
        }
    } // public class rrDataView: DataView
} // namespace VelvoVex.Controls.DataGridCtrl
