/*
 * Wraps StringWriter so that its Encoding property reports an encoding chosen by the caller
 * instead of the UTF-16 encoding a plain StringWriter reports. Text is still kept in a
 * StringBuilder as .NET strings, so only the reported value changes.
 */
using System;
using System.Text;
using System.IO;

namespace LoadModelTool {
    //Overriding StringWriter to fix malfunction encoding
    public class CStringWriterEx : StringWriter  {
        private Encoding m_encoding;

        public CStringWriterEx(Encoding encoding) : base() {
            this.m_encoding = encoding;
        }

        public CStringWriterEx(StringBuilder sb, Encoding encoding) : base(sb) {
            this.m_encoding = encoding;
        }

        public CStringWriterEx(IFormatProvider iFormatProvider, Encoding encoding) : base(iFormatProvider) {
            this.m_encoding = encoding;
        }

        public CStringWriterEx(StringBuilder sb, IFormatProvider iFormatProvider, Encoding encoding) : base(sb, iFormatProvider) {
            this.m_encoding = encoding;
        }

        /// <summary>
        /// Returns whatever the constructor stored, including null.
        /// </summary>
        public override Encoding Encoding {
            get {
                return m_encoding;
            }
        }
    }
}
