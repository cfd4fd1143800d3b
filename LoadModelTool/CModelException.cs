using System;

namespace LoadModelTool
{
  /// <summary>
  /// Bestimmte CModel / CLogicFacade Methoden geben Fehler dieser Klasse zurück
  /// </summary>
  public class CModelException : Exception
  {
    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="eModelException">
    /// Fehlertyp</param>
    /// <param name="message">
    /// Fehlermeldung</param>
    /// <see cref="eMODEL_EXCEPTION"/>
    public CModelException(eMODEL_EXCEPTION eModelException, string message)
      : base(message)
    {
      // Kept so callers can react to the error kind without parsing the message.
      m_eModelException = eModelException;
    }
    /// <summary>
    /// Fehlertyp
    /// </summary>
    public eMODEL_EXCEPTION errorCode
    {
      get { return m_eModelException; }
    }
    /// <summary>
    /// Fehlerwert
    /// </summary>
    private eMODEL_EXCEPTION m_eModelException;
  }
}
