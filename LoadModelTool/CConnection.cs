using System;

namespace LoadModelTool {

    /// <summary>
    /// One connection
    /// </summary>
    [Serializable]
    public class CConnection : IHashable {
        #region member variables
        private CBand m_band;
        private CCable m_cable;
        private ushort m_unChannel;
        #endregion

        #region constructors
        /// <summary>
        /// Stores the band and cable references as given. The snapshot later dereferences the band,
        /// so it must not be null; the cable may be.
        /// </summary>
        public CConnection(CBand band, CCable cable, ushort unChannel) {
            m_band = band;
            m_cable = cable;
            m_unChannel = unChannel;
        }

        /// <summary>
        /// Hashes the whole serialized graph, so it covers the referenced band and cable too.
        /// </summary>
        public string getHashString() {
            System.IO.MemoryStream mem = new System.IO.MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            bf.Serialize(mem, this);
            mem.Position = 0;
            return CModel.calculateMD5String(mem);          
        }
        #endregion

        #region class functions
        public virtual CBand band {
            get { return m_band; }
        }

        public virtual CCable cable {
            get { return m_cable; }
        }

        public virtual ushort channel {
            get { return m_unChannel; }
        }

        /**
         * Write a snap shot of the connection to the stream, so that it easy 
         * to detect changes to the connection at runtime. 
         * The snap shot is created each time an EditPanel is updated.
         * This method need to implement all variables in this class
         * that surely will cause a change in the model, if changed.
         */
        public void getSnapshotForDetectionOfChanges(System.IO.Stream stream) {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // The band snapshot already includes the band's own cable. The connection's cable, if
            // any, is written after it, so both take part in change detection.
            m_band.getSnapshotForDetectionOfChanges(stream);
            if (m_cable != null) {
                m_cable.getSnapshotForDetectionOfChanges(stream);
            }
            bf.Serialize(stream, m_unChannel);
        }

        #endregion
    }
}
