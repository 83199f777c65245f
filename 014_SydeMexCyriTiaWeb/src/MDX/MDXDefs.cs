/*
 * Declares the MDX enumerations; five are public and two internal, and all use implicit values
 * counted from 0 in declaration order.
 */
using System;
using System.Runtime.CompilerServices;

namespace MDX
{
  public enum MDXFunctionOpt
  {
    /// <summary>
    /// Unknown is 0, so a field of this type that is never assigned reads as Unknown.
    /// </summary>
    Unknown,
    Deprecated, //  obsolete
    Bad,        //  may be bad
    Normal,     //  normal
    Optimized
  }

  public enum MessageType
  {
    Informational,
    Warning,
    Error
  }

  public enum OutputFormat
  {
    Text,
    HTML,
    RTF,
  }

  public enum MDXDataType
  {

    /// <summary>
    /// Unknown is 0 and is therefore the default value.
    /// </summary>
    Unknown,
    Number,
    String,
    Member,
    Tuple,
    Set,
    Level,
    Hierarchy,
    Dimension,
    Missing,
    Flag
  }

  public enum MDXSyntaxForm
  {
    Function,
    Method,
    Property
  }

  internal enum MDXFuncCategoryName
  {
    Navigation,
    Metadata,
    Other,
    Set,
    Statistical,
    String,
    Time,
    UI,
    Value
  }

  internal enum MDXConstruct
  {
    /// <summary>
    /// Unknown is 0 and is therefore the default value.
    /// </summary>
    Unknown,
    Expression,
    Statement,
    Script,
  }
}
