using System;
using System.Collections.Generic;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
#else
using SydeMex.Common;
#endif
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
	/// <summary>
    /// Список иерархий
	/// </summary>
    public class THierarchies : List<THierarchy>, IStreamedObject
	{
	  private TDimension fDimension = null;
	  /// <summary>
	  /// Создание объекта
	  /// </summary>
      /// <param name="ADimension">Измерение, которому принадлежат иерархии</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal THierarchies(TDimension ADimension)
	  {
		fDimension = ADimension;
	  }
	  /// <summary>
      /// Измерение, которому принадлежат иерархии
	  /// </summary>	
      public TDimension Dimension
	  {
        [MethodImpl(MethodImplOptions.NoInlining)]
		get { return fDimension; }
	  }
	  /// <summary>
      /// Найти иерархию по уникальному имени
	  /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
	  public THierarchy Find(string UniqueName)
	  {
		foreach (THierarchy Hier in this)
		  if (Hier.FUniqueName == UniqueName) return Hier;
		return null;
	  }
	  /// <summary>
	  /// Найти иерархию по отображаемому имени
	  /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public THierarchy FindByDisplayName(string DisplayName)
	  {
        foreach (THierarchy Hier in this)
		{
			if (string.Compare(Hier.DisplayName, DisplayName, StringComparison.CurrentCultureIgnoreCase) == 0)
				return Hier;
		}
	    return null;
	  }
	  #region IStreamedObject Members
      /// <summary>
      /// Sending structure information
      /// </summary>
      /// <param name="writer">Writer object</param>
      /// <param name="options">Options</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      void IStreamedObject.WriteStream(System.IO.BinaryWriter writer, object options)
	  {
        TStreamUtils.WriteList(writer, this);
	  }
      /// <summary>
      /// Read structure from stream
      /// </summary>
      /// <param name="reader">Reader object</param>
      /// <param name="options">Options</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      void IStreamedObject.ReadStream(System.IO.BinaryReader reader, object options)
	  {
		TStreamUtils.CheckTag(reader, Tags.tgList);
		Clear();
		bool LastFound = false;
		while (!LastFound)
		{
		  Tags CurTag = TStreamUtils.ReadTag(reader);
		  switch (CurTag)
		  {
		    case Tags.tgList_Count:
		      TStreamUtils.ReadInt32(reader);
		      break;
		    case Tags.tgList_Item:
		      THierarchy Hier = new THierarchy(fDimension);
              TStreamUtils.ReadStreamedObject(reader, Hier);
		      Add(Hier);
		      break;
		    case Tags.tgLast:
		      LastFound = true;
		      break;
		    default:
		      TStreamUtils.SkipValue(reader);
		      break;
		  }
		}
	  }

      /// <summary>
      /// Индексатор
      /// </summary>
      public THierarchy this[string UniqueName]
      {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get { return Find(UniqueName); }
      }
		
      #endregion
  }
}
