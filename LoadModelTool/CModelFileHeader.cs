using System;

namespace LoadModelTool
{
    /// <summary>
    /// Written in front of the compressed model in a speaker model file; holds the version of the
    /// file format the model was saved with.
    /// </summary>
    [Serializable]
    public class CModelFileHeader
    {
        private uint m_unVersion;

        public CModelFileHeader(uint unVersion)
        {
            m_unVersion = unVersion;
        }

        public virtual uint version
        {
            get { return m_unVersion; }
        }
    }
}
