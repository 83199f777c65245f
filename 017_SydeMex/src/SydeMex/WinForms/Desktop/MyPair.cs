/*
 * Wraps a value and an optional helper object and writes them as a tagged record: a start tag, a
 * tagged entry for each non-null field, then an end tag. Reading checks the start tag and loops
 * over tags until the end tag, so fields may come in any order or be absent.
 */
namespace SydeMex.WinForms.Desktop {
  using System;
  using System.IO;

  using SydeMex.Common;

  /// <summary>
  /// Класс для хранения данных, для которых нет серилизационного шаблона.
  /// </summary>
  [System.Serializable]
  internal class MyPair: IStreamedObject {
    
    /// <summary>
    /// A null field is left out of the stream, and on reading it keeps whatever it held before.
    /// </summary>
    internal object fValue;
    internal object fHelper;

    public MyPair() {
    }

    internal MyPair( object Value, object Helper ) {
      fValue = Value;
      fHelper = Helper;
    }

    internal MyPair( object Value ) {
      fValue  = Value;
    }

    #region IStreamedObject Members

    public void WriteStream( BinaryWriter writer, object options ) {

      TStreamUtils.WriteTag( writer, Tags.tgMyPair );

      if( fValue != null ) {
        TStreamUtils.WriteTag( writer, Tags.tgMyPair_Value );
        TStreamUtils.WriteObject( writer, fValue );
      }

      if( fHelper != null ) {
        TStreamUtils.WriteTag( writer, Tags.tgMyPair_Helper );
        TStreamUtils.WriteObject( writer, fHelper );
      }

      TStreamUtils.WriteTag( writer, Tags.tgMyPair_EOT );

    }

    public void ReadStream( BinaryReader reader, object options ) {
      TStreamUtils.CheckTag( reader, Tags.tgMyPair );
      bool ex = false;
      // Only the end tag stops the loop; any unknown tag has its value skipped so the remaining
      // entries still load.
      while( !ex ) {
        switch( TStreamUtils.ReadTag( reader ) ) {
          
          case Tags.tgMyPair_Value:
            fValue = TStreamUtils.ReadObject( reader );
            break;
         
          case Tags.tgMyPair_Helper:
            fHelper = TStreamUtils.ReadObject( reader );
            break;

          case Tags.tgMyPair_EOT:
            ex = true;
            break;

          default:
            TStreamUtils.SkipValue( reader );
            break;
        }
      }
    }

    #endregion
  }

}
