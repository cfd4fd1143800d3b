using System.Collections.Generic;
using System.Collections;

namespace LoadModelTool
{
    /// <summary>
    /// One memory map per band name; createNewMemoryMap throws on a duplicate name and getMemoryMap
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

        public void createNewMemoryMap(string bandname)
        {
            this.m_memoryMap.Add(bandname, new CMemoryMap());
        }

        public CMemoryMap getMemoryMap(string bandname)
        {
            return this.m_memoryMap[bandname];
        }
    }
}
