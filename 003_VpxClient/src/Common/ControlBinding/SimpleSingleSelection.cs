namespace VpxClient.Common.ControlBinding
{
        using System;
        using System.Collections;


        /// <summary>
        /// A single selection over a list of items of one type.
        /// </summary>
        internal class SimpleSingleSelection : IDataFieldImpl, ISingleSelection
        {
                
                /// <summary>
                /// The type is only checked by the assertions in Add; items are stored whatever
                /// their type.
                /// </summary>
                public SimpleSingleSelection(Type type)
                {
                        mType = type;
                }

                #region IEnumerable Interface

                /// <summary>
                /// Returns an IEnumerator object for the collection.
                /// </summary>
                /// <returns>An IEnumerator object for the collection.</returns>
                public IEnumerator GetEnumerator()
                {
                        return mItems.GetEnumerator();
                }

                #endregion

                /// <summary>
                /// Adds the specified item to the selection.
                /// </summary>
                /// <param name="item">The item to add.</param>
                public void Add(object item)
                {
                        VpxDebug.Assert(mType.IsInstanceOfType(item));
                        VpxDebug.Assert(
                                item.GetType().Equals(mType)
                                || item.GetType().IsSubclassOf(mType));

                        // Duplicates by Equals are ignored, and CollectionChanged fires only when
                        // an item is really added.
                        if (!mItems.Contains(item))
                        {
                                mItems.Add(item);
                                FireCollectionChanged();
                        }
                        // The first item added becomes the selection, with CollectionChanged
                        // raised before SelectionChanged.
                        if (null == mSelectedItem)
                        {
                                SelectedItem = item;
                        }
                }

        /// <summary>
        /// Removes all the items from the selection.
        /// </summary>
        public void Clear()
        {
                // Clear raises neither event and leaves Modified unchanged.
                mItems.Clear();
                mSelectedItem = null;
        }

        /// <summary>
        /// The selected item
        /// </summary>
        public object SelectedItem
        {
                get { return mSelectedItem; }
                set
                {
                        VpxDebug.Assert(mItems.Contains(value));
                        // This is a reference comparison, so an equal but distinct instance counts
                        // as a new selection.
                        if (value != mSelectedItem)                     
                        {
                                mSelectedItem = value;
                                base.Modified = true;
                                FireSelectionChanged();
                        }
                }
        }

                /// <summary>
                /// The index of the selected item.
                /// </summary>
                public int SelectedIndex
                {
                        get
                        {
                                if (null != mSelectedItem)
                                {
                                        // IndexOf uses Equals and returns the first match.
                                        return mItems.IndexOf(mSelectedItem);
                                }
                                return -1;
                        }
                        set
                        {
                                // Only 0..Count-1 works. -1 cannot clear the selection, because
                                // the ArrayList indexer throws ArgumentOutOfRangeException for it.
                                VpxDebug.Assert(value < mItems.Count);

                                int oldIndex = -1;
                                if (null != mSelectedItem)
                                {
                                        oldIndex = mItems.IndexOf(mSelectedItem);
                                }
                                // Selecting the index that is already selected, for example 2 when
                                // 2 is selected, raises nothing and leaves Modified alone.
                                if (value != oldIndex)
                                {
                                        mSelectedItem = mItems[value];
                                        base.Modified = true;
                                        FireSelectionChanged();
                                }
                        }
                }

                /// <summary>
                /// Determines whether there is a selected item.
                /// </summary>
                /// <returns>
                /// True if there is a selected item, false 
                /// if there is not.
                /// </returns>
                public bool HasValidSelection()
                {
                        
                        bool valid = null != mSelectedItem;

                        return valid;
                }




                #region ISingleSelection Implementation

                /// <summary>
                /// Occurs when the SelectedItem has changed.
                /// </summary>
                public event EventHandler SelectionChanged;

                #endregion
                
                #region Events
                #region Event CollectionChanged

                /// <summary>
                /// Occurs when the Selection Items changed.
                /// </summary>
                public event EventHandler CollectionChanged;

                #endregion
                #endregion

                #region Private Methods
                /// <summary>
                /// Raises our SelectionChanged Event
                /// </summary>
                private void FireSelectionChanged()
                {
                        // Raise the SelectionChanged event
                        EventHandler handler = SelectionChanged;
                        // The handler is copied to a local so an unsubscribe between the check and
                        // the call cannot leave it null.
                        if (null != handler)
                                handler(this, EventArgs.Empty);
                }

                /// <summary>
                /// Raises our CollectionChanged event
                /// </summary>
                private void FireCollectionChanged()
                {
                        // Raise the CollectionChanged event
                        EventHandler handler = CollectionChanged;
                        if (null != handler)
                                handler(this, EventArgs.Empty);
                }
                #endregion Private Methods
                
                #region Private Fields
                private ArrayList mItems = new ArrayList();
                private Type mType = typeof(object);
                private object mSelectedItem = null;
                #endregion Private Fields

                
        }
}
