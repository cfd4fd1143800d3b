using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LoadModelTool
{
    /// <summary>
    /// GroupCollection represents a dictionary, which includes all element collections. The dictionary consists of a tag(key) and a list of elements which belongs to this group.
    /// Additionally there is a main tag. The main tag is the tag of the main group, which includs all elements of the group collection.
    /// </summary>
    /// <typeparam name="TgroupTag">Tag of the group</typeparam>
    /// <typeparam name="Tmember">Member of the group</typeparam>
    [Serializable]
    public class CGroupCollection<TgroupTag, Tmember>
    {
        /// <summary>
        /// List of all groups.
        /// </summary>
        protected IDictionary<TgroupTag, ListWithNotification<Tmember>> m_groupCollection;

        /// <summary>
        /// Tag of the main group collection.
        /// </summary>
        private TgroupTag m_mainGroupTag;

        /// <summary>
        /// Constructor, which registers the main group.
        /// </summary>
        public CGroupCollection(TgroupTag mainGroupTag)
        {
            // The main group gets only the removal handler. Adding to it directly does not trigger
            // list_ItemAdded, so the main group never feeds back into itself.
            m_mainGroupTag = mainGroupTag;
            m_groupCollection = new Dictionary<TgroupTag, ListWithNotification<Tmember>>();
            ListWithNotification<Tmember> oList = new ListWithNotification<Tmember>();
            // Removing an item from the main group also removes it from every other group. This
            // keeps the rule that each member of a group is also in the main group.
            oList.ItemRemoved += new EventHandler<ListModifiedEventArgs<Tmember>>(mainGroupList_ItemRemoved);
            m_groupCollection[mainGroupTag] = oList;
        }

        /// <summary>
        /// This method is called by the "main group" list, when an element is removed from this list. In this case the element is also removed from all other groups.
        /// </summary>
        /// <param name="sender">Caller of the event</param>
        /// <param name="e">Removal event</param>
        void mainGroupList_ItemRemoved(object sender, ListModifiedEventArgs<Tmember> e)
        {
            // This loop also visits the main group whose event started it. That Remove call is
            // expected to find nothing left, so it does not recurse.
            foreach (KeyValuePair<TgroupTag, ListWithNotification<Tmember>> oEntry in this.m_groupCollection)
            {
                oEntry.Value.Remove(e.item);
            }
        }

        /// <summary>
        /// Property returns to all registered group tags
        /// </summary>
        public ICollection<TgroupTag> groups { get { return this.m_groupCollection.Keys; } }

        /// <summary>
        /// Method ckecks, whether a certain group tag is registered
        /// </summary>
        /// <param name="groupTag">Tag of which it is checked, whether it is registered</param>
        /// <returns>Returns true if the group is registered, otherwise leaves false</returns>
        public bool containsGroup(TgroupTag groupTag)
        {
            return this.m_groupCollection.ContainsKey(groupTag);
        }

        /// <summary>
        /// Access to a certain group.
        /// </summary>
        /// <param name="groupTag">Tag of the requested group</param>
        /// <returns>Returns the list of all element, which belong to this group.</returns>
        public IList<Tmember> this[TgroupTag groupTag]
        {
            get
            {
                // The returned list is live. Adding to a secondary group through it updates the
                // main group by way of list_ItemAdded. An unknown tag throws KeyNotFoundException.
                return this.m_groupCollection[groupTag];
            }
        }

        /// <summary>
        /// Method adds a new group, which is identified by a tag.
        /// </summary>
        /// <param name="groupTag">Tag of new group</param>
        public void add(TgroupTag groupTag)
        {
            // Adding a tag that already exists is a no-op, so the existing members and handlers
            // stay in place.
            if (!m_groupCollection.ContainsKey(groupTag))
            {
                ListWithNotification<Tmember> oList = new ListWithNotification<Tmember>();
                // Only secondary groups forward additions. The main group is kept a superset of
                // every secondary group.
                oList.ItemAdded += new EventHandler<ListModifiedEventArgs<Tmember>>(list_ItemAdded);
                m_groupCollection[groupTag] = oList;
            }
        }

        /// <summary>
        /// Method is called, when a new element has been added to a group. This method synchronizes the "main group" list.
        /// </summary>
        /// <param name="sender">Caller of the event</param>
        /// <param name="e">The modification event</param>
        private void list_ItemAdded(object sender, ListModifiedEventArgs<Tmember> e)
        {
            // The Contains check stops an item that belongs to several groups from appearing twice
            // in the main group.
            if (!m_groupCollection[m_mainGroupTag].Contains(e.item))
            {
                this.m_groupCollection[m_mainGroupTag].Add(e.item);
            }
        }

        /// <summary>
        /// Method removes a registered group.
        /// </summary>
        /// <param name="groupTag">Tag of the group to be removed</param>
        public void remove(TgroupTag groupTag)
        {
            // The main group carries the removal cascade, so it must always exist.
            if (groupTag.Equals(m_mainGroupTag))
                throw new InvalidOperationException("Main group cannot be removed.");
            // The handler is detached before the group is dropped, so any list still held by a
            // caller no longer pushes items into the main group. The group's members stay in the
            // main group. An unknown tag throws KeyNotFoundException.
            this.m_groupCollection[groupTag].ItemAdded -= new EventHandler<ListModifiedEventArgs<Tmember>>(list_ItemAdded);
            this.m_groupCollection.Remove(groupTag);
        }

    }

    /// <summary>
    /// List that raises ItemAdded and ItemRemoved for every change made through IList. An item is
    /// removed before ItemRemoved is raised, and Clear raises ItemRemoved once per item. The
    /// handlers are serialized with the list, so the groups of a CGroupCollection stay linked
    /// after a load.
    /// </summary>
    [Serializable]
    public class ListWithNotification<T> : Collection<T>
    {
        public event EventHandler<ListModifiedEventArgs<T>> ItemAdded;

        public event EventHandler<ListModifiedEventArgs<T>> ItemRemoved;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            onItemAdded(item);
        }

        protected override void SetItem(int index, T item)
        {
            T oldItem = this[index];
            base.SetItem(index, item);
            onItemRemoved(oldItem);
            onItemAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            onItemRemoved(item);
        }

        protected override void ClearItems()
        {
            List<T> items = new List<T>(this);
            base.ClearItems();
            foreach (T item in items)
            {
                onItemRemoved(item);
            }
        }

        private void onItemAdded(T item)
        {
            if (ItemAdded != null)
            {
                ItemAdded(this, new ListModifiedEventArgs<T>(item));
            }
        }

        private void onItemRemoved(T item)
        {
            if (ItemRemoved != null)
            {
                ItemRemoved(this, new ListModifiedEventArgs<T>(item));
            }
        }
    }

    /// <summary>
    /// ListModifiedEventArgs holds the object which was added or removed drom a list.
    /// </summary>
    public class ListModifiedEventArgs<T> : EventArgs
    {
        private T m_item;

        public ListModifiedEventArgs(T item)
        {
            m_item = item;
        }

        public T item
        {
            get { return m_item; }
            set { m_item = value; }
        }
    }
}
