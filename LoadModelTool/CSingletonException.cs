using System;

namespace LoadModelTool
{
  /// <summary>
  /// Exception-Klasse für das Singleton der CLogic
  /// </summary>
  public class CSingletonException : Exception
  {
    /// <summary>
    /// Konstruktor für die Singleton-Exceptionklasse
    /// </summary>
    public CSingletonException()
      : base()
    {
    }
    /// <summary>
    /// Konstruktor für die Singleton-Exceptionklasse
    /// </summary>
    /// <param name="strMessage">Fehlerbeschreibung</param>
    public CSingletonException(string strMessage)
      : base(strMessage)
    {
    }
  }
}
