using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace LoadModelTool
{
  /// <summary>
  /// CConnector keeps one entry per amplifier channel; connect replaces an existing entry for the
  /// same channel instead of adding a second one.
  /// </summary>
  [SuppressMessage("Microsoft.Usage", "CA2235:MarkAllNonSerializableFields")]
  [Serializable]
  public class CConnector : IHashable
  {
    private IList<CConnection> m_lConncetion;

    public CConnector()
    {
      m_lConncetion = new List<CConnection>();
    }

    /// <summary>
    /// The hash covers the whole serialized object graph, including bands and cables held by the
    /// connections, so any change in them changes the hash.
    /// </summary>
    public string getHashString()
    {
      MemoryStream stream = new MemoryStream();
      BinaryFormatter serializationObject = new BinaryFormatter();
      serializationObject.Serialize(stream, this);
      stream.Position = 0;
      return CModel.calculateMD5String(stream);
    }

    /// <summary>
    /// Verbindet ein Band mit einem Amp-ausgang und einem Kabel in einem speziellen Kanal
    /// </summary>
    /// <param name="unChannel">nr des Kanals im Amp</param>
    /// <param name="cable">NUllpointer möglich aber selten</param>
    /// <param name="band">aktuelles Band</param>
    public virtual void connect(ushort unChannel, CCable cable, CBand band)
    {
      // A channel number is used at most once in the list, so overwriting the first match is
      // enough.
      bool bOverwriten = false;
      // Alten Eintrag mit unChannel überschreiben
      for (int i = 0; i < m_lConncetion.Count; i++)
      {
        if (unChannel == m_lConncetion[i].channel) // Gibt es einen alten Eintrag in der Liste?
        {
          m_lConncetion[i] = new CConnection(band, cable, unChannel); // Eintrag überschreiben.
          bOverwriten = true;
          break;
        }
      }
      // Falls noch kein Eintrag vorhanden ist, die neue Bandverbindung an das Ende der Liste anhängen.
      if (!bOverwriten)
      {
        // Entries keep insertion order; new channels go to the end, so list position does not
        // follow channel number.
        m_lConncetion.Add(new CConnection(band, cable, unChannel));
      }
    }

    /// <summary>
    /// Gibt Band im Channel zurück.
    /// </summary>
    /// <exception cref="CModelException">Falls kein Band angeschlossen ist.</exception>
    public virtual CBand getBand(ushort unChannel)
    {
      for (int i = 0; i < m_lConncetion.Count; i++)
      {
        if (unChannel == m_lConncetion[i].channel)
        {
          return m_lConncetion[i].band;
        }
      }
      // Callers should check isChannelConnected first when a missing channel is not an error.
      throw new CModelException(eMODEL_EXCEPTION.E_FAILED_TO_FIND_A_CONNECTION_IN_CONNECTOR,
          "CConnector.getBand : No connection at channel " + unChannel.ToString() + ".");
    }

    /// <summary>
    /// Ist in Channel ein Band angeschlossen?
    /// </summary>
    public virtual bool isChannelConnected(ushort unChannel)
    {
      bool boolIsConnected = false;
      // Only the first four entries are searched here, so a channel added as fifth or later entry
      // reads as not connected even though getBand finds it.
      for (int i = 0; (i < m_lConncetion.Count) && (i < 4); i++)
      {
        if (unChannel == m_lConncetion[i].channel)
        {
          boolIsConnected = true;
          break;
        }
      }
      return boolIsConnected;
    }

    /// <summary>
    /// Gibt Channel vom verbundenem Band.
    /// </summary>
    /// <exception cref="CModelException">Falls Band nicht verbunden ist.</exception>
    public virtual IList<ushort> getChannels(
        CBand band)
    {
      IList<ushort> channels = new List<ushort>();
      // Comparison is by reference, so an equal but different CBand instance is not matched. One
      // band may sit on several channels, and all of them are returned.
      for (int i = 0; (i < m_lConncetion.Count) && (i < 4); i++)
      {
        if ((object)band == (object)m_lConncetion[i].band)
        {
          channels.Add(m_lConncetion[i].channel);
        }
      }
      if (channels.Count > 0)
      {
        return channels;
      }
      // An empty result is never returned; an unconnected band throws instead.
      throw new CModelException(eMODEL_EXCEPTION.E_FAILED_TO_FIND_A_CONNECTION_IN_CONNECTOR,
          "CConnector.getChannel : CBand with the name \"" + band.name + "\" is not connected.");
    }

    /// <summary>
    /// Gibt Verbundenes Kabel zurück.
    /// </summary>
    /// <exception cref="CModelException">Falls kein Kabel verbunden ist.</exception>
    public virtual CCable getCable(ushort unChannel)
    {
      // As in isChannelConnected, only the first four entries are searched.
      for (int i = 0; (i < m_lConncetion.Count) && (i < 4); i++)
      {
        if (unChannel == m_lConncetion[i].channel)
        {
          // The cable may be null when the band was connected without one.
          return m_lConncetion[i].cable;
        }
      }
      throw new CModelException(eMODEL_EXCEPTION.E_FAILED_TO_FIND_A_CONNECTION_IN_CONNECTOR,
          "CConnector.getCable : No connection at channel " + unChannel.ToString() + ".");
    }

    /// <summary>
    /// Löscht die Bandverbindung
    /// </summary>
    public virtual void clearConnections()
    {
      m_lConncetion.Clear();
    }

    /// <summary>
    /// Gibt eine Kopie der relevanten Felder des connectors in den Stream aus.
    /// </summary>
    public void getSnapshotForDetectionOfChanges(Stream stream)
    {
      // Snapshot order follows list order, so the same connections added in a different order give
      // a different change hash.
      foreach (CConnection connection in m_lConncetion)
      {
        connection.getSnapshotForDetectionOfChanges(stream);
      }
    }
  }
}
