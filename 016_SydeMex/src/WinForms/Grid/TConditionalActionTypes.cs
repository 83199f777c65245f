/*
 * Keeps a list of conditional actions for a grid and reads and writes it as XML, with each action
 * wrapped in its own "item" element. A TConditionalAction groups a rectangle, the cells it
 * touches, a command, a description and an action maker, and it converts its own members to and
 * from XML through TxmlSerializator. Disposing an action detaches it from the cells it was linked
 * to before its lists are dropped.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using System.Xml;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
 public class TConditionalPerformedActionsList : List<TConditionalAction>, IXmlSerializable
 {
  public TConditionalPerformedActionsList() { }

  #region
  System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
  {
   return null;
  }

  /// <summary>
  /// Clears the list first, so reading replaces the contents rather than adding to them. An empty
  /// element is skipped. If the current node is not "item", the method returns without reading
  /// anything.
  /// </summary>
  void IXmlSerializable.ReadXml(XmlReader reader)
  {
   this.Clear();

   XmlSerializer C_serializer = TxmlSerializator.GetXmlSerializer(typeof(TConditionalAction));
	
   if (reader.IsEmptyElement ) 
   {
    reader.Skip();
    return;
   } 

   if (reader.Name != "item") return;

   // Each pass reads one item element and its action. MoveToContent skips whitespace, so the loop
   // test then sees either the next item or the list's closing tag. That closing tag is left for
   // the caller to read.
   while (reader.NodeType != XmlNodeType.EndElement)
   {
	  reader.ReadStartElement("item");
	  TConditionalAction action = (TConditionalAction)C_serializer.Deserialize(reader);
			
	  reader.ReadEndElement();
	  reader.MoveToContent();
			
	  base.Add(action);
   }
  }

  void IXmlSerializable.WriteXml(XmlWriter writer)
  {
   // The serializer is fetched once per call and reused for every action.
   XmlSerializer C_serializer = TxmlSerializator.GetXmlSerializer(typeof(TConditionalAction));
   foreach (TConditionalAction item in this)
   {
    writer.WriteStartElement("item");
    C_serializer.Serialize(writer, item);
    writer.WriteEndElement();
   }
  }

  #endregion
 }


 public class TConditionalAction : IXmlSerializable, SydeMex.Common.IIsDisposable
 {
  #region Private Fields
  private Rectangle FRect;
  private List<TOICell> FCells;
  private List<TOIActionEmpty> FActions;
  private TActionMakerEmpty FActionMaker;
  private TActionMakerStats FActionMakerStat; 
  private TConditionalCommand FCommand;
  private string FDescription;
  private bool FIsDisposed = false;


  #endregion Private Fields

  #region
  public TConditionalCommand Command { get { return FCommand; } set { FCommand = value; } }
  /// <summary>
  /// Set on the first read to the maker cast to TActionMakerStats. It stays null while the maker is
  /// of another type.
  /// </summary>
  internal TActionMakerStats ActionMakerStat { get { if (FActionMakerStat == null) FActionMakerStat = FActionMaker as TActionMakerStats; return FActionMakerStat; } }
  internal TActionMakerEmpty ActionMaker { get { return FActionMaker ; } set { FActionMaker = value ; } }
  internal List<TOIActionEmpty> Actions { get { return FActions;} }
  internal List<TOICell> Cells { get { return FCells; } }

  #endregion

  #region Public methods


  public TConditionalAction()
  {
   FCells = new List<TOICell>();
   FActions = new List<TOIActionEmpty>();
   FCommand = new TConditionalCommand();
  }

  public TConditionalAction(Rectangle ARect)
   : this()
  {
   FRect = ARect;
  }

  internal void Add(TOICell  ACell) { FCells.Add(ACell); }

  public string Description { get { return FDescription; } set { FDescription = value; } }

  public Rectangle Rect { get { return FRect; } set { FRect = value; } }

  public override string ToString()
  {
   return this.FDescription;
  }

  #endregion Public methods

  #region Serialization

  #region IXmlSerializable Members
  System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
  {
   return null;
  }

  /// <summary>
  /// Accepts a start element named after the runtime type or one named
  /// "TConditionalPerformedActions". Any other name makes ReadStartElement throw an XmlException.
  /// </summary>
  void IXmlSerializable.ReadXml(XmlReader reader)
  {
   string vClassName = this.GetType().Name;
   if (vClassName == reader.Name)
    reader.ReadStartElement(vClassName);
   else
    reader.ReadStartElement("TConditionalPerformedActions");

   TxmlSerializator.DeSerialize(reader, this);
   reader.ReadEndElement();
  }

  void IXmlSerializable.WriteXml(XmlWriter writer)
  {
   TxmlSerializator.Serialize(writer, this);
  }

  #endregion

  #endregion Serialization
  #region IIsDisposable Members

  public bool IsDisposed { get { return FIsDisposed; } }

  public void Dispose()
  {
   this.Close();
   this.FIsDisposed = true;
  }

  /// <summary>
  /// In each cell that is not disposed and holds more than one action, removes the first action
  /// whose Parent is this one. A cell holding a single action keeps it.
  /// </summary>
  protected virtual void Close()
  {
   FActionMaker = null;
   FActions = null;
   foreach (TOICell vCell in FCells)
    if (!vCell.IsDisposed  && vCell.OIActions.Count >1 )
    {
     TOIActionEmpty vOIActionToRemove = null;
     foreach (TOIActionEmpty vOIA in vCell.OIActions)
      if (vOIA.Parent == this) {
       vOIActionToRemove = vOIA;
       break;
      }
     if (vOIActionToRemove != null) vCell.OIActions.Remove(vOIActionToRemove);
    }
   FCells.Clear();
   FCells = null;
  }

  #endregion
 }
}
