namespace LoadModelTool
{
  /// <summary>
  /// Generische Klasse um 2 Werte zu speichern
  /// </summary>
  public class CPair<A, B>
  {
    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="first">Erste Messgröße</param>
    /// <param name="second">Zweite Messgröße</param>
    public CPair(A first, B second)
    {
      // Values are fixed at construction; there are no setters.
      m_first = first;
      m_second = second;
    }
    /// <summary>
    /// Get first
    /// </summary>
    public virtual A first
    {
      get
      {
        return m_first;
      }
    }
    /// <summary>
    /// Get second
    /// </summary>
    public virtual B second
    {
      get
      {
        return m_second;
      }
    }
    /// <summary>
    /// Erste Messgröße
    /// </summary>
    private A m_first;
    /// <summary>
    /// Zweite Messgröße
    /// </summary>
    private B m_second;
  }

}
