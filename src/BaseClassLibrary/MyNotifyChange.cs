/*
 * Raises PropertyChanged, marking the object modified on each notification, and orders instances
 * by a property named at runtime. CompareTo passes this instance as the left operand, so the sort
 * column and order come from the receiving object. The event, flags and sort settings are not
 * serialized, and Dispose clears listeners and the sort column; in both cases Compare then returns
 * 0.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace BaseClassLibrary
{
    [Serializable]
    public abstract class MyNotifyChange : INotifyPropertyChanged, IComparable, IDisposable
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Set by every notification and cleared by ClassRoot.Commit.
        /// </summary>
        [NonSerialized] protected bool modified = false;
        [NonSerialized] private bool _disposed = false;
        #region Constructors
        protected MyNotifyChange()
		{
		}
        #endregion
        protected void OnPropertyChanged([CallerMemberName] string name = "")
        {
            modified = true;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Lets a parent subscribe to a child's PropertyChanged, so an edit to the child marks the
        /// parent modified and re-raises the same property name.
        /// </summary>
        public void ChildChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }
        #region Sorting
        public enum SortOrder {Ascending, Descending}

        [NonSerialized] private string sortcolumn = "";
        [NonSerialized] private SortOrder sortingOrder = SortOrder.Ascending;
        [Browsable(false)]
        public string SortColumn {get => sortcolumn; set => sortcolumn = value;}

        [Browsable(false)]
        public SortOrder SortingOrder {get => sortingOrder; set => sortingOrder = value;}

        /// <summary>
        /// Looks up the property named by SortColumn on this instance's type, trying declared
        /// members first to avoid ambiguity with hidden base members; unknown names, and a sort
        /// column cleared by Dispose or deserialization, compare as equal.
        /// </summary>
        public int Compare(object x, object y)
        {
            try
            {
                if (sortcolumn == null) return 0;
                // The declared-only lookup comes first; the wider lookups below can throw
                // AmbiguousMatchException when a property is hidden, which the catch turns into 0.
                PropertyInfo pInfo = GetType().GetProperty(sortcolumn, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (pInfo == null) pInfo = GetType().GetProperty(sortcolumn, BindingFlags.Instance | BindingFlags.Public);
                if (pInfo == null) pInfo = GetType().GetProperty(sortcolumn);
                if (pInfo == null) return 0;

                IComparable c1 = null;
                IComparable c2 = null;

                // Values that are not IComparable, including null, stay null.
                if (pInfo.GetValue(x, null) is IComparable) c1 = (IComparable) pInfo.GetValue(x, null);
                if (pInfo.GetValue(y, null) is IComparable) c2 = (IComparable) pInfo.GetValue(y, null);

                if (sortingOrder == SortOrder.Ascending)
                {
                    // This is a reference check, so only both-null or the same object stop here;
                    // nulls sort before any value when ascending.
                    if (c1 == c2) return 0;
                    if (c1 == null) return -1;
                    if (c2 == null) return 1;
                    return c1.CompareTo(c2);
                }

                // Descending swaps the operands and puts nulls last; values 1 and 2 give
                // 2.CompareTo(1) = 1, placing 2 first.
                if (c1 == c2) return 0;
                if (c1 == null) return 1;
                if (c2 == null) return -1;
                return c2.CompareTo(c1);

            }
            catch (AmbiguousMatchException)
            {
                return 0;
            }
        }

        public int CompareTo(object obj)
        {
            return Compare(this, obj);
        }

        #endregion
        #region Class Destructor
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
		}

        protected virtual void Dispose(bool disposing)
		{
			// Repeated Dispose calls do nothing after the first.
			if(!_disposed)
			{
 				if (disposing)
				{
                    if (PropertyChanged != null)
                    {
                        Delegate[] arry = PropertyChanged.GetInvocationList();
                        for (int i = 0; i < arry.Length; i++) arry[i] = null;
                    }
                }
                sortcolumn = null;
                PropertyChanged = null;
				_disposed = true;         
			}
		}
        #endregion
    }
}
