/*
 * Holds log records: a Log keeps an array of Event entries, each with a time, exception text,
 * message and stack trace.
 */
using System.Xml.Serialization;
using System;

namespace LoadModelTool.XMLSerialization
{
  [Serializable()]
  public class Event
  {
    public DateTime Time;
    public string Exception;
    public string Message;
    public string StackTrace;
  }

  [Serializable()]
  public class Log
  {
    public Event[] Events;
  }
}
