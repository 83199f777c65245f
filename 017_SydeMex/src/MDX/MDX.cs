using System;
namespace MDX {
/// <summary>
/// Defines a value that indicates the MDX syntax form.
/// </summary>
public enum MDXSyntaxForm
{
    /// <summary>
    /// The MDX syntax form is a function, for example Floor(1.234, 2).
    /// </summary>
    Function,
    /// <summary>
    /// The MDX syntax form is a method, for example (1.234).Floor(2).
    /// </summary>
    Method,
    /// <summary>
    /// The MDX syntax form is a property, for example Time.CurrMember.
    /// </summary>
    Property
}

/// <summary>
/// Defines a value that indicates the data type (result type) of an MDX expression.
/// </summary>
public enum MDXDataType
{
    /// <summary>
    /// The MDX expression is of an unknown data type.
    /// </summary>
    Unknown,
    /// <summary>
    /// The MDX expression is of the Number data type.
    /// </summary>
    Number,
    /// <summary>
    /// The MDX expression is of the String data type.
    /// </summary>
    String,
    /// <summary>
    /// The MDX expression is of the Member data type.
    /// </summary>
    Member,
    /// <summary>
    /// The MDX expression is of the Tuple data type.
    /// </summary>
    Tuple,
    /// <summary>
    /// The MDX expression is of the Set data type.
    /// </summary>
    Set,
    /// <summary>
    /// The MDX expression is of the Level data type.
    /// </summary>
    Level,
    /// <summary>
    /// The MDX expression is of the Hierarchy data type.
    /// </summary>
    Hierarchy,
    /// <summary>
    /// The MDX expression is of the Dimension data type.
    /// </summary>
    Dimension,
    /// <summary>
    /// Reserved for internal use.
    /// </summary>
    Missing,
    /// <summary> 
    /// Reserved for client applications that may be implemented in the future.
    /// </summary>
    Flag
}

/// <summary>
/// Defines a value that indicates the quality level of an MDX function or method.
/// </summary>
public enum MDXFunctionOpt
{
    /// <summary>
    /// The quality of the function is unknown.
    /// </summary>
    Unknown,
    /// <summary>
    /// The function is outdated and is provided for backward compatibility purposes only.
    /// Use other function(s) instead.
    /// </summary>
    Deprecated,
    /// <summary>
    /// The function is provided for backward compatibility purposes only.
    /// Use other function(s) for new queries.
    /// </summary>
    Bad,
    /// <summary>
    /// The function is of normal behavior.
    /// </summary>
    Normal,
    /// <summary>
    /// The function speeds up query execution.
    /// </summary>
    Optimized
}

/// <summary>
/// Defines a value that indicates one of three built-in MDX message types.
/// </summary>
public enum MessageType
{
    /// <summary>
    /// Informational.
    /// </summary>
    Informational,
    /// <summary>
    /// Warning.
    /// </summary>
    Warning,
    /// <summary>
    /// Error.
    /// </summary>
    Error
}

/// <summary>
/// Defines a value that indicates the output format in putting MDX specifications to strings.
/// </summary>
public enum OutputFormat
{
    /// <summary>
    /// Text.
    /// </summary>
    Text,
    /// <summary>
    /// HTML.
    /// </summary>
    HTML,
    /// <summary>
    /// RTF.
    /// </summary>
    RTF
}

/// <summary>
/// Defines a value that indicates the MDX construct type.
/// </summary>
enum MDXConstruct
{
    /// <summary>
    /// Unknown.
    /// </summary>
    Unknown,
    /// <summary>
    /// Expression.
    /// </summary>
    Expression,
    /// <summary>
    /// Statement.
    /// </summary>
    Statement,
    /// <summary>
    /// Script.
    /// </summary>
    Script
}

/// <summary>
/// Defines a value that indicates the function category.
/// </summary>
enum MDXFuncCategoryName
{
    /// <summary>
    /// Navigation.
    /// </summary>
    Navigation,
    /// <summary>
    /// Metadata.
    /// </summary>
    Metadata,
    /// <summary>
    /// Other.
    /// </summary>
    Other,
    /// <summary>
    /// Set.
    /// </summary>
    Set,
    /// <summary>
    /// Statistical.
    /// </summary>
    Statistical,
    /// <summary>
    /// String.
    /// </summary>
    String,
    /// <summary>
    /// Time.
    /// </summary>
    Time,
    /// <summary>
    /// User interface.
    /// </summary>
    UI,
    /// <summary>
    /// Value. 
    /// </summary>
    Value
}
}//namespace MDX
