/*
 * Observable collection that can add many items while raising a single Reset notification instead
 * of one event per item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace TELVANOR.TDLControl.Common.RangeObservableCollection
{
    public class RangeObservableCollection<T> : ObservableCollection<T>
    {
        #region Data members
        /// <summary>
        /// While true, every collection-changed event is dropped.
        /// </summary>
        bool _suppressNotification;
        #endregion 

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!_suppressNotification)
            {
                base.OnCollectionChanged(e);
            }
        }

        public void AddRange(IEnumerable<T> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            // Each Add below would raise its own event, so events are muted during the loop and
            // replaced by one Reset afterwards; an empty list still raises the Reset.
            _suppressNotification = true;

            foreach (T item in list)
            {
                Add(item);
            }

            _suppressNotification = false;
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
