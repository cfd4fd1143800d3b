/*
 * Holds a serializable pair of unsigned start and end values, set once and then only read. It can
 * give an MD5 string of its binary-serialized form, or write just its two bounds into a caller's
 * stream for change detection.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

namespace LoadModelTool
{
    [Serializable]
    public class CBinRange : IHashable
    {
        public CBinRange(uint unStart, uint unEnd)
		{
			m_unStart = unStart;
			m_unEnd = unEnd;
		}

        public string getHashString()
        {
            var memStream = new MemoryStream();
            BinaryFormatter binForm = new BinaryFormatter();
            binForm.Serialize(memStream, this);
            memStream.Position = 0;
            return CModel.calculateMD5String(memStream);
        }

        public virtual uint start
		{
			get
			{
				return this.m_unStart;
			}
		}

        public virtual uint end
        {
            get
            {
                return this.m_unEnd;
            }
        }

		/// <summary>
		/// Writes start before end, each as its own serialized object. It does not rewind the
		/// stream, unlike getHashString.
		/// </summary>
		public void getSnapshotForDetectionOfChanges( Stream stream )
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize( stream, m_unStart );			//Konstitutencheck
			bf.Serialize( stream, m_unEnd );			//Konstitutencheck
		}
		
		private uint m_unStart;
		private uint m_unEnd;
	}
}
