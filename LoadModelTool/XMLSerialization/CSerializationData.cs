using System.Xml.Serialization;
using System;

/// Diese Liste enthält alle für die XML-Serialisierung benötigten Klassen, mit ihrem XML-Mapping.
/// Tag Modelfile.model is the root tag and has three subtags Info, Preset and ModelData
///   - The info Class has all the informations of the creator
///   - The Preset contains the bandconfiguration (simulating a fullsize pob)
///   - The ModelData is the raw Memory, with checksums
namespace LoadModelTool.XMLSerialization
{
  [Serializable()]
  public class CInformation
  {
    /// <summary>
    /// Filename of the Application (f.e. "ModelManager.exe")
    /// </summary>
    public string CreatedBy;
    /// <summary>
    /// Describes the Copyright of the Application 
    /// </summary>
    public string Copyright;
    /// <summary>
    /// Version of the used Application (f.e. "3.5.41.0")
    /// </summary>
    public string FileVersion;
    /// <summary>
    /// Original FileName (f.e. "ModelManager.exe"
    /// </summary>
    public string OriginalName;
    /// <summary>
    /// Date and Time of Conversion  (f.e. "2008-09-24 16:05:38.387")
    /// </summary>
    public string CreationDateAndTime;
    /// <summary>
    /// Name of the Computer on which the Application is executed
    /// </summary>
    public string ComputerName;
    /// <summary>
    /// Domain of the User
    /// </summary>
    public string UserDomainName;
    /// <summary>
    /// The name of the User executing the Application
    /// </summary>
    public string UserName;
  }

  //Root Tag "Model"
  //whithin the Model: The InfoClass "Information", The P20 Data (Bands, Parameters and Chunks)
  //and The Modeldata (Binaryfile)
  [Serializable()]
  public class Model
  {
    /// <summary>
    /// Checksum is stored as an XML attribute of the root Model element.
    /// </summary>
    [XmlAttribute]
    public string checksum;
    public CInformation Information;
    public CPreset Preset;
    public CModelData ModelData;
  }


  public class CModelData
  {
    [XmlAttribute()]
    public string Version;
    /// <summary>
    /// Model data is held as a string in the XML file; Version is an attribute beside it.
    /// </summary>
    public string Data;
  }


  [Serializable()]
  public class CChunk
  {
    [XmlAttribute()]
    public string type;
    public Data[] DataList;
  }

  [Serializable()]
  public class Band
  {
    [XmlAttribute()]
    public string name;
    /// <summary>
    /// Index is kept as text in the file like the other attributes.
    /// </summary>
    [XmlAttribute()]
    public string index;

    public Parameter[] ParameterList;
  }

  [Serializable()]
  public class Parameter
  {
    [XmlAttribute()]
    public string name;
    [XmlAttribute()]
    public string baseAddress;
    /// <summary>
    /// Base address and channel offset are stored as text; any parsing happens elsewhere.
    /// </summary>
    [XmlAttribute()]
    public string channelOffset;

    public string Address;
    public string Length;

    public CChunk Chunk;
  }

  [Serializable()]
  public class Data
  {
    /// <summary>
    /// Parameterless constructor needed by XmlSerializer.
    /// </summary>
    public Data()
    {
    }
    public Data(string strValue)
    {
      Value = strValue;
    }

    public string Value;
  }

  /// <summary>
  /// P20 Preset mapping
  /// </summary>
  [Serializable()]
  public class CPreset
  {
    /// <summary>
    /// Subtag of Band is the name (PLLAmplifier F480 Band1 2 Step)
    /// Subtag of Parameter is the type (PLLAmplifier F480) 
    /// Subtag of Chunk is the type 
    /// </summary>
    public Band[] BandList;

    [XmlAttribute()]
    public string P20ModelFormat;
    [XmlAttribute()]
    public string Version;
  }
}
