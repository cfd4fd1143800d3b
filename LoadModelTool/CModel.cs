using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace LoadModelTool
{
  /// <summary>
  /// Model of one loudspeaker: bands, cables, channel connections and the feature count classes.
  /// </summary>
  [SuppressMessage("Microsoft.Usage", "CA2235:MarkAllNonSerializableFields")]
  [Serializable]
  public class CModel : IHashable
  {
    public string getHashString()
    {
      MemoryStream stream = new MemoryStream();
      BinaryFormatter serializationObject = new BinaryFormatter();
      serializationObject.Serialize(stream, this);
      stream.Position = 0;
      return calculateMD5String(stream);
    }

    /// <summary>
    /// Hashes only the fields chosen for change detection, unlike getHashString which hashes the
    /// whole object.
    /// </summary>
    public string getSnapshotForDetectionOfChangesHash()
    {
      MemoryStream stream = new MemoryStream();
      getSnapshotForDetectionOfChanges(stream);
      stream.Position = 0;
      return calculateMD5String(stream);
    }

    /// <summary>
    /// Gibt eine Kopie der relevanten Felder des Models in den Stream aus.
    /// </summary>
    public void getSnapshotForDetectionOfChanges(Stream stream)
    {
      BinaryFormatter binaryFormatter = new BinaryFormatter();
      if (null != m_strManufacture)
      {
        binaryFormatter.Serialize(stream, m_strManufacture);
      }
      if (null != m_strModel)
      {
        binaryFormatter.Serialize(stream, m_strModel);
      }
      if (null != m_strHosttext)
      {
        binaryFormatter.Serialize(stream, m_strHosttext);
      }

      // loop all bands.
      foreach (CBand band in m_lBand)
      {
        band.getSnapshotForDetectionOfChanges(stream);
      }

      // loop all cables
      foreach (CCable cable in m_lCable)
      {
        cable.getSnapshotForDetectionOfChanges(stream);
      }

      // Bands, cables and connector are written in this fixed order; changing it changes every
      // stored change hash.
      m_connector.getSnapshotForDetectionOfChanges(stream);
    }

    #region Methods

    //******************* Constructor
    public CModel()
    {
      m_lBand = new List<CBand>();
      m_lCable = new List<CCable>();
      m_connector = new CConnector();
      // Twenty count classes: the first three start at 0.1, 0.1 and 0.8, the rest at 0.
      m_arCount_feat = new double[20];
      int i = 0;
      m_arCount_feat[i++] = 0.1;
      m_arCount_feat[i++] = 0.1;
      m_arCount_feat[i++] = 0.8;
      for (; i < m_arCount_feat.Length; i++)
      {
        m_arCount_feat[i] = 0.0;
      }
    }
    // *****************

    /// <summary>
    /// Herstellername
    /// </summary>
    public virtual string manufacture
    {
      get
      {
        return m_strManufacture;
      }
      set
      {
        m_strManufacture = value;
      }
    }

    /// <summary>
    /// Typenbezeichnung des Lautsprechers im Model
    /// </summary>
    public virtual string speakerModel
    {
      get
      {
        return m_strModel;
      }
      set
      {
        m_strModel = value;
      }
    }

    /// <summary>
    /// Der Hosttext des Models.
    /// </summary>
    public virtual string hostText
    {
      get
      {
        return m_strHosttext;
      }
      set
      {
        m_strHosttext = value;
      }
    }

    /// <summary>
    /// Liefert die Bänder des Lautsprechermodels.
    /// </summary>
    /// <returns>IEnumerator<CBand>, über den die Bänder des Lautsprechers iteriert werden können.</returns>
    public virtual IEnumerator<CBand> getBandEnumerator()
    {
      return m_lBand.GetEnumerator();
    }

    /// <summary>
    /// Fügt ein neues Band an das Speaker-Modell an.
    /// </summary>
    public virtual void addBand(CBand band)
    {
      m_lBand.Add(band);
    }

    public virtual IList<CBand> bands
    {
      get { return m_lBand; }
      set
      {
        m_lBand = value;
        // Only replacing the whole list notifies listeners; addBand does not.
        CLogicFacade.instance.modelPublisher.notifyNewModel();
      }
    }

    /// <summary>
    /// Liefert die Anzahl der Bänder im Model.
    /// </summary>
    /// <returns>int, Anzahl der Bänder im POB</returns>
    public virtual int countBand
    {
      get
      {
        return m_lBand.Count;
      }
    }

    public virtual CConnector connector
    {
      get
      {
        return m_connector;
      }
    }

    public virtual IList<CCable> cables
    {
      get
      {
        return m_lCable;
      }
    }

    public double[] count_feat
    {
      get
      {
        return m_arCount_feat;
      }
    }

    /// <summary>
    /// Fügt eine Messung hinzu. 
    /// Sucht den Index des jeweiligen Bandes aus der Band-Liste und
    /// setzt anschließend das soeben abgetastete Messsignal in 
    /// das korrespondeierende Messsignal-Array ein
    /// </summary>
    public virtual IList<CImpedanceMeasure> addImpedanceSample(
        IDictionary<ushort, CImpedanceMeasurementData> iMeasurements, eGROUP eGroup, int nAmbientTemperature, string strUser,
        string strSerialNumber, string strComment, uint unAmplifierSerialNumber, string strDICOVersion, string strAppVersion, bool bNotify)
    {
      // Validates all channels first, so either no measurement is added or the lengths of all
      // measured bands fit.
      checkImpedanceSample(iMeasurements);
      // Converted before any band is changed, so a temperature below zero adds nothing.
      uint unAmbientTemperature = Convert.ToUInt32(nAmbientTemperature);
      IList<CImpedanceMeasure> newMeasurements = new List<CImpedanceMeasure>();
      CBand currentBand;
      bool bAnyNewMeasurement = false;
      // Alle angeschlossenen Kanäle durchsuchen
      for (ushort unChannel = 0;
          unChannel < CLogicFacade.instance.currentAmplifier.channelCount; unChannel++)
      {
        // Uses the model held by CLogicFacade, not necessarily this instance.
        if (CLogicFacade.instance.model.connector.isChannelConnected(unChannel))
        {
          currentBand = CLogicFacade.instance.model.connector.getBand(unChannel);
          if (currentBand.doMeasure)
          {
            bAnyNewMeasurement = true;
            CImpedanceMeasure csNewImpedanceMeasure = new CImpedanceMeasure();
            csNewImpedanceMeasure.numberOfSpeakersInParallel = currentBand.numberOfSpeakersInParallel;
            // Group size must be set before samples so the normalized samples are built with it.
            csNewImpedanceMeasure.samples = iMeasurements[unChannel].impedanceSample;
            csNewImpedanceMeasure.rdc0 = iMeasurements[unChannel].rdc0;
            csNewImpedanceMeasure.ambientTemperature = unAmbientTemperature;
            csNewImpedanceMeasure.date = DateTime.Now;
            csNewImpedanceMeasure.user = strUser;
            csNewImpedanceMeasure.serialNumber = strSerialNumber;
            csNewImpedanceMeasure.comment = strComment;
            csNewImpedanceMeasure.amplifierSerialNumber = unAmplifierSerialNumber;
            csNewImpedanceMeasure.DICOVersion = strDICOVersion;
            csNewImpedanceMeasure.applicationVersion = strAppVersion;
            newMeasurements.Add(csNewImpedanceMeasure);

            object measurementContainer;
            // Temperature tracking measurements go into the selected temperature measurement and
            // are left out of the model; all other groups go into the band and are used.
            if (eGroup == eGROUP.E_TEMPERATURE_TRACKING)
            {
              csNewImpedanceMeasure.useInModel = false;
              measurementContainer = currentBand.selectedTemperatureMeasurement;
            }
            else
            {
              csNewImpedanceMeasure.useInModel = true;
              measurementContainer = currentBand;
            }

            currentBand.getImpedanceMeasurements(measurementContainer).Add(
                csNewImpedanceMeasure);
            // Mean is recomputed after each added measurement so it includes the new one.
            currentBand.calculateMeanMeasurement();
          }
        }
      }
      if (bAnyNewMeasurement && bNotify)
      {
        CLogicFacade.instance.modelPublisher.notifyImpedanceMeasurementAdded();
      }
      return newMeasurements;
    }

    /// <summary>
    /// Calculates MD5 checksum, converts it into a hex string and returns it.
    /// </summary>
    /// <param name="inputStream">the input stream being used to compute thze MD5 checksum</param>
    /// <returns>string, hex string of MD5 checksum</returns>
    public static string calculateMD5String(Stream inputStream)
    {
      //compute checksum
      MD5 md5 = MD5.Create();
      byte[] arHash = md5.ComputeHash(inputStream);
      // convert into hex string
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < arHash.Length; i++)
      {
        // Two lowercase hex digits per byte give a 32 character string for the 16 byte MD5.
        sb.Append(arHash[i].ToString("x2"));
      }

      return (sb.ToString());
    }

    /// <summary>
    /// Add temperature measurement to the selected temperature measurement for each band. 
    /// Called in a loop in each group with impedance measurements.
    /// </summary>
    public virtual void addTemperatureMeasurement(IList<CPair<CBand, CBandTemperatureSample>> lMeasurementlist)
    {
      for (int iLoop = 0; iLoop < lMeasurementlist.Count; iLoop++)
      {
        CBand currentBand = lMeasurementlist[iLoop].first;
        // Entries for bands that are not measured are ignored.
        if (currentBand.doMeasure)
        {
          currentBand.selectedTemperatureMeasurement.sample.Add(
              lMeasurementlist[iLoop].second);
        }
      }
    }

    [Obsolete]
    public virtual CTemperatureMeasure temperatureMeasure
    {
      get
      {
        return m_temperatureMeasure;
      }
    }


    #region helpers
    /// <summary>
    /// Überprüft die Messwerte, die von der Datenschicht kommen, auf Plausibilität. Wenn das 
    /// Impedanz-Sample ungültige Länge hat, wird eine CImpedanceMeasureException geworfen.
    /// </summary>
    /// <param name="iMeasurements"></param>
    protected virtual void checkImpedanceSample(IDictionary<ushort, CImpedanceMeasurementData> iMeasurements)
    {
      IList<CBand> illegalBands = new List<CBand>();
      CBand currentBand = null;
      // Alle angeschlossenen Kanäle durchsuchen
      for (ushort unChannel = 0;
          unChannel < CLogicFacade.instance.currentAmplifier.channelCount; unChannel++)
      {
        if (CLogicFacade.instance.model.connector.isChannelConnected(unChannel))
        {
          currentBand = CLogicFacade.instance.model.connector.getBand(unChannel);
          if (currentBand.doMeasure
              && iMeasurements[unChannel].impedanceSample.LongLength !=
              CLogicFacade.instance.currentAmplifier.getChannelAt(unChannel).measure.impedanceCount)
          {
            illegalBands.Add(currentBand);
          }
        }
      }

      if (0 < illegalBands.Count)
      {
        throw new CImpedanceMeasureException(illegalBands, eIMPEDANCE_MEASURE_EXCEPTION_CAUSE.E_ILLEGAL_NR_OF_VALUES);
      }
    }
    #endregion helpers

    [OnDeserialized()]
    internal void OnDeserializedMethod(StreamingContext context)
    {
      // Files up to version 1 kept one model-wide temperature measurement; it is moved into each
      // band once and then dropped.
      if ((CLogicFacade.instance.serializationFacade.modelFileHeader.version <= 1)
          && (m_temperatureMeasure != null))
      {
        foreach (CBand band in m_lBand)
        {
          band.convertToNewTemperatureMeasurementStructure(this);
        }
        m_temperatureMeasure = null;
      }
    }

    #endregion //Methods

    #region Attributes

    /// <summary>
    /// Liste der Bänder im Modell
    /// </summary>
    private IList<CBand> m_lBand;
    /// <summary>
    /// Liste der Kabel im Modell
    /// </summary>
    private IList<CCable> m_lCable;
    /// <summary>
    /// Verbindung der aktuell angeschlossenen Bänder
    /// <see cref="CConnector" />
    /// </summary>
    private CConnector m_connector;
    /// <summary>
    /// Herstellername des Lautsprechers.
    /// </summary>
    private string m_strManufacture = "";
    /// <summary>
    /// Name/Type des Lautsprechers.
    /// </summary>
    private string m_strModel = "";
    /// <summary>
    /// Host texr des Models.
    /// </summary>
    private string m_strHosttext = "";
    /// <summary>
    /// Feature Zählklassen des POB.
    /// </summary>
    private double[] m_arCount_feat;
    #endregion //Attributes

    // obsolete: is converted to bands' v1.2TemperatureMeasurementList.
    [Obsolete]
    private CTemperatureMeasure m_temperatureMeasure;
  }
}
