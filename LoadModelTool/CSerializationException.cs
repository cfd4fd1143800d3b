using System;

namespace LoadModelTool
{
    /// <summary>
    /// Thrown when a model file can't be read; the error code tells a corrupt file from an
    /// unsupported version.
    /// </summary>
    public class CSerializationException : Exception
    {
        private eSERIALIZATION_ERROR m_eError;

        public CSerializationException(eSERIALIZATION_ERROR eError, string strMessage)
            : base(strMessage)
        {
            m_eError = eError;
        }

        public virtual eSERIALIZATION_ERROR errorCode
        {
            get { return m_eError; }
        }
    }
}
