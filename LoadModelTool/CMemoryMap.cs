/*
 * Holds an ordered list of memory data blocks; getMemoryData returns the live list, so callers add
 * and read blocks on it directly.
 */
using System.Collections.Generic;

namespace LoadModelTool
{
    public class CMemoryMap
    {

        private IList<CMemoryData> m_memoryData;

        public CMemoryMap()
        {
            this.m_memoryData = new List<CMemoryData>();
        }

        public virtual IList<CMemoryData> getMemoryData
        {
            get { return this.m_memoryData; }
        }

    }
}
