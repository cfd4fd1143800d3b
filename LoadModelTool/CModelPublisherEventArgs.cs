/*
 * Event arguments that wrap one item of any type; the item can be replaced after construction
 * through its setter.
 */
using System;

namespace LoadModelTool
{
    public class CModelPublisherEventArgs<T> : EventArgs
    {
        public CModelPublisherEventArgs(T item)
        {
            m_item = item;
        }

        public T item
        {
            get
            {
                return m_item;
            }
            set
            {
                m_item = value;
            }
        }

        private T m_item;
    }
}
