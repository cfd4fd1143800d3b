using System.Collections.Generic;
using System.Collections;

namespace LoadModelTool
{
    /// <summary>
    /// One memory map per channel; createNewMemoryMap throws on a duplicate channel and getMemoryMap
    /// throws for an unknown one.
    /// </summary>
    public class CMemoryBuffer
    {

        private IDictionary<string, CMemoryMap> m_memoryMap;

        public CMemoryBuffer()
        {
            this.m_memoryMap = new Dictionary<string, CMemoryMap>();
        }

        public void clear()
        {
            this.m_memoryMap.Clear();
        }

        public void createNewMemoryMap(string strChannel)
        {
            this.m_memoryMap.Add(strChannel, new CMemoryMap());
        }

        public CMemoryMap getMemoryMap(string strChannel)
        {
            return this.m_memoryMap[strChannel];
        }
    }
}
