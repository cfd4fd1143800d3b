using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace LoadModelTool
{
  /// <summary>
  /// Holds one impedance curve with its metadata. Raw samples are serialized; normalized samples
  /// and the feature are rebuilt after load.
  /// </summary>
  [SuppressMessage("Microsoft.Usage", "CA2235:MarkAllNonSerializableFields")]
  [Serializable]
  public class CImpedanceMeasure : ISampleMeasure, IHashable
  {
    #region Methods

    #region Constructors
    public CImpedanceMeasure()
    {
      m_lSample = new List<CComplex>();
      m_arNormalizedSample = null;
      m_fMaxMagnitude = 0.0;
      m_fMaxPhase = 0.0;
      m_bUseInModel = false;
      // One speaker by default, so normalized samples equal raw samples until a group size is set.
      m_unSpeakersInParallel = 1;
    }
    #endregion //Constructors

    public string getHashString()
    {
      MemoryStream stream = new MemoryStream();
      BinaryFormatter serializationObject = new BinaryFormatter();
      serializationObject.Serialize(stream, this);
      stream.Position = 0;
      return CModel.calculateMD5String(stream);
    }

    public virtual CComplex[] samples
    {
      // Returns the normalized samples, not the raw ones set through the setter, and null until
      // samples or a group size were set.
      get { return m_arNormalizedSample; }
      set
      {
        CComplex[] arSamples = value;
        m_lSample.Clear();
        // Always false right after Clear.
        if (m_lSample.Count > 0)
        {
          throw new ArgumentException("CImpedanceMeasure.samples.set : measurement is NOT empty! Illegal operation! May only set new impedance measurement samples in an empty CImpedanceMeasure object.");
        }
        // A null value throws here, after the old samples are already cleared.
        for (int i = 0; i < arSamples.Length; i++)
        {
          m_lSample.Add(arSamples[i]);
        }
        // Order matters: the feature is computed from the normalized samples, which must be built
        // first.
        calculateMaxMagnitudeAndMaxPhase();
        calculateNormalizedSamples();
        calculateSamplesFeature();
      }
    }
    /// <summary>
    /// Get number of impedance samples.
    /// </summary>
    public virtual int sampleLength
    {
      get { return m_lSample.Count; }
    }
    /// <summary>
    /// Get/Set user name which has performed the measurement.
    /// </summary>
    public virtual string user
    {
      get
      {
        return m_strUser;
      }
      set
      {
        m_strUser = value;
      }
    }
    /// <summary>
    /// Get/Set speaker serial number.
    /// </summary>
    public virtual string serialNumber
    {
      get
      {
        return m_strSerialNumber;
      }
      set
      {
        m_strSerialNumber = value;
      }
    }
    /// <summary>
    /// Get/Set comment of the measurement.
    /// </summary>
    public virtual string comment
    {
      get
      {
        return m_strComment;
      }
      set
      {
        m_strComment = value;
      }
    }
    /// <summary>
    /// Get/Set date of the measurement.
    /// </summary>
    public virtual DateTime date
    {
      get
      {
        return m_date;
      }
      set
      {
        m_date = value;
      }
    }
    /// <summary>
    /// Get/Set ambient temperature of the measurement.
    /// </summary>
    public virtual uint ambientTemperature
    {
      get
      {
        return m_unTemperature0;
      }
      set
      {
        m_unTemperature0 = value;
      }
    }
    /// <summary>
    /// DCR of one speaker. When measured in a group, the overall DCR is calculated as 
    /// <see cref="rdc0"/> = <see cref="numberOfSpeakersInParallel"/> * m_fRdc0
    /// </summary>
    public virtual uint numberOfSpeakersInParallel
    {
      get
      {
        return m_unSpeakersInParallel;
      }
      set
      {
        m_unSpeakersInParallel = value;
        // Rebuilds normalized samples so they follow the new group size, and the feature that
        // is derived from them.
        calculateNormalizedSamples();
        calculateSamplesFeature();
      }
    }
    /// <summary>
    /// DCR of <see cref="numberOfSpeakersInParallel"/>.
    /// </summary>
    public virtual double rdc0
    {
      get
      {
        // Stored value is per speaker; e.g. 4 speakers and 2.0 stored give 8.0.
        return m_unSpeakersInParallel * m_fRdc0;
      }
      set
      {
        m_fRdc0 = value;
      }
    }
    /// <summary>
    /// Serial number if the amplifier the measurement was performed with.
    /// </summary>
    public uint amplifierSerialNumber
    {
      get
      {
        return m_unAmplifierSerialNumber;
      }
      set
      {
        m_unAmplifierSerialNumber = value;
      }
    }
    /// <summary>
    /// DICO version used the measurement was performed with.
    /// </summary>
    public string DICOVersion
    {
      get
      {
        return m_strDICOVersion;
      }
      set
      {
        m_strDICOVersion = value;
      }
    }
    /// <summary>
    /// P20 application version used the measurement was performed with.
    /// </summary>
    public string applicationVersion
    {
      get
      {
        return m_strApplicationVersion;
      }
      set
      {
        m_strApplicationVersion = value;
      }
    }
    /// <summary>
    /// If <c>true</c> this measurement is being used when the data engine generates a new 
    /// speaker model POB. If <c>false</c> the measurement is not being used to generate 
    /// a new POB.
    /// </summary>
    public virtual bool useInModel
    {
      get
      {
        return m_bUseInModel;
      }
      set
      {
        m_bUseInModel = value;
      }
    }
    /// <summary>
    /// Get maximum magnitude of the impedance measurement.
    /// </summary>
    public virtual double maxMagnitude
    {
      get
      {
        // Scaled like the normalized samples, e.g. 3 speakers and a raw maximum of 5.0 give 15.0.
        return m_unSpeakersInParallel * m_fMaxMagnitude;
      }
    }
    /// <summary>
    /// Get maximum phase of the impedance measurement.
    /// </summary>
    public virtual double maxPhase
    {
      get
      {
        return m_fMaxPhase;
      }
    }

    public virtual CFeature samplesFeature
    {
      get
      {
        return m_samplesFeature;
      }
    }

    /// <summary>
    /// Berechnet die maximale Magnitude & Phase mit den Samples gemäß unterem Code
    /// </summary>
    public virtual void calculateMaxMagnitudeAndMaxPhase()
    {
      CComplex csCurrentSample = null;
      m_fMaxMagnitude = 0.0;
      m_fMaxPhase = 0.0;
      for (int i = 0; i < m_lSample.Count; i++)
      {
        csCurrentSample = m_lSample[i];
        // Magnitude maximum only considers the first 119 samples; phase maximum uses all samples
        // and takes the absolute value.
        if ((i <= 118) && (csCurrentSample.magnitude > m_fMaxMagnitude))
        {
          m_fMaxMagnitude = csCurrentSample.magnitude;
        }
        if (Math.Abs(csCurrentSample.phase) > m_fMaxPhase)
        {
          m_fMaxPhase = Math.Abs(csCurrentSample.phase);
        }
      }
    }

    [OnDeserialized()]
    internal void OnDeserializedMethod(StreamingContext context)
    {
      // Files of format version 0 or older may lack the group size and the stored maxima, so
      // defaults are set and maxima recomputed.
      if (CLogicFacade.instance.serializationFacade.modelFileHeader.version <= 0)
      {
        // assuming a single speaker for all measurements that were created before 
        // model file format V.1
        if (m_unSpeakersInParallel == 0)
        {
          m_unSpeakersInParallel = 1;
        }
        // calculate max phase and magnitude
        calculateMaxMagnitudeAndMaxPhase();
      }

      // Normalized samples and feature are not serialized and must be rebuilt on every load.
      calculateNormalizedSamples();
      calculateSamplesFeature();
    }

    /// <summary>
    /// Gibt eine Kopie der relevanten Felder des Objektes in den Stream aus.
    /// </summary>
    public void getSnapshotForDetectionOfChanges(Stream stream)
    {
      BinaryFormatter binaryFormatter = new BinaryFormatter();
      // Null strings are skipped rather than written, so a null and a missing field give the same
      // snapshot.
      if (null != m_strSerialNumber)
      {
        binaryFormatter.Serialize(stream, m_strSerialNumber);
      }
      if (null != m_strComment)
      {
        binaryFormatter.Serialize(stream, m_strComment);
      }
      binaryFormatter.Serialize(stream, m_date);
      binaryFormatter.Serialize(stream, m_bUseInModel);
    }

    #endregion //Methods

    #region Class Implementation

    private void calculateNormalizedSamples()
    {
      // With no samples the normalized array is empty as well.
      m_arNormalizedSample = new CComplex[m_lSample.Count];
      for (int i = 0; i < m_lSample.Count; i++)
      {
        m_arNormalizedSample[i] =
            new CComplex(m_unSpeakersInParallel * m_lSample[i].magnitude, m_lSample[i].phase, eCOMPLEX_TYPE.E_MAGNITUDE_PHASE);
      }
    }

    private void calculateSamplesFeature()
    {
      // Without samples there is nothing to derive a feature from.
      if (samples.Length == 0)
      {
        m_samplesFeature = null;
        return;
      }
      double[] arMagnitudes = new double[samples.Length];
      for (int i = 0; i < samples.Length; i++)
      {
        double fMagnitude = samples[i].magnitude;
        // NaN magnitudes are passed on as 0 so they do not spoil the feature.
        if (double.IsNaN(fMagnitude))
        {
          arMagnitudes[i] = 0;
        }
        else
        {
          arMagnitudes[i] = fMagnitude;
        }
      }
      m_samplesFeature = CLogicFacade.instance.bandVerificationFacade.calculateSamplesFeature(
          arMagnitudes);
    }

    #region Attributes

    /// <summary>
    /// Member fuer Wiederstandsgang
    /// </summary>
    private IList<CComplex> m_lSample;
    /// <summary>
    /// Wer hat gemessen ?
    /// </summary>
    private string m_strUser;
    /// <summary>
    /// Serial number.
    /// </summary>
    private string m_strSerialNumber;
    /// <summary>
    /// Zusatzinfos zu Messungen
    /// </summary>
    private string m_strComment;
    /// <summary>
    /// Wann ?
    /// </summary>
    private System.DateTime m_date;
    /// <summary>
    /// Temperatur zu Beginn der Messung
    /// </summary>
    private uint m_unTemperature0;

    /// <summary>
    /// Number of speakers messured together
    /// </summary>
    private uint m_unSpeakersInParallel;
    /// <summary>
    /// Rdc.
    /// </summary>
    private double m_fRdc0;

    private uint m_unAmplifierSerialNumber;
    private string m_strDICOVersion;
    private string m_strApplicationVersion;

    /// <summary>
    /// Gibt an, ob das Measurement zur Anpassung des 18°C POBs herangezogen wird.
    /// </summary>
    private bool m_bUseInModel;

    [NonSerialized]
    private CComplex[] m_arNormalizedSample;

    /// <summary>
    /// Maximum der Magnitude. Berechnet mit 'calculateMaxMagnitudeAndMaxPhase'
    /// </summary>
    private double m_fMaxMagnitude;
    /// <summary>
    /// Maximum der Phase. Berechnet mit 'calculateMaxMagnitudeAndMaxPhase'
    /// </summary>
    private double m_fMaxPhase;
    [NonSerialized]
    private CFeature m_samplesFeature;
    #endregion //Attributes
    #endregion //Class Implementation
  }
}
