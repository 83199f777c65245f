/*
 * Links grid positions to the per-cell actions that conditional rule groups produce. A TOICell
 * stands for one column/row position: it fetches its ICell from the TCellSet on first use, holds
 * the actions attached to it and caches its numeric value. A TConditionalAction is one rule group,
 * made of a rectangle, the TOICell objects inside it, the command that made its actions and a
 * description. Disposing a group detaches its action from cells it may share with other groups.
 * TConditionalPerformedActionsList stores such groups and writes each one inside its own "item"
 * element.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.ComponentModel;
using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
  /// <summary>
  /// One pooled grid position; the same object can carry actions from several rule groups at once,
  /// and each action points back to its group through Parent.
  /// </summary>
  internal class TOICell : IIsDisposable, IDisposable
  {
    private ICell _Cell;
    private TSpanData _SpanData;
    private TCellSet _CellSet;
    private Point _Location;
    private List<TOIActionEmpty> _OIActions;
    private bool _IsDisposed = false;
    private double? _ToDouble = null;

    public TOICell(int ACol, int ARow, TCellSet ACellSet)
    {
      // X holds the column and Y the row, the order in which the Cell getter passes them to Cells.
      _Location = new Point(ACol, ARow);
      _CellSet = ACellSet;
      _OIActions = new List<TOIActionEmpty>();
    }

    public ICell Cell
    {
      get
      {
        // Resolved once and then cached; after Close both fields are null, so the getter returns
        // null.
        if (_Cell == null && _CellSet != null)
        {
          _Cell = _CellSet.Cells(_Location.X, _Location.Y);
        }
        return _Cell;
      }
    }

    public Point Location 
    {
      get
      {
        return _Location;
      }
    }

    public List<TOIActionEmpty> OIActions 
    {
      get
      {
        return _OIActions;
      }
    }

    public TOIActionEmpty this[int index]
    {
      get
      {
        return _OIActions[index];
      }
    }

    public TSpanData SpanData
    {
      get
      {
        return _SpanData;
      }
      set
      {
        _SpanData = value;
      }
    }

    public double ToDouble()
    {
      if (_ToDouble.HasValue)
        return _ToDouble.Value;

      _ToDouble = 0;
      IDataCell dataCell = Cell as IDataCell;
      if (dataCell == null)
        return 0;
      if (dataCell.Data == null)
        return 0;

      double parsed = 0;
      Type dataType = dataCell.Data.GetType();
      if (dataType == typeof(double))
      {
        _ToDouble = (double)dataCell.Data;
        return _ToDouble.Value;
      }
      if (dataType == typeof(DateTime))
      {
        DateTime date = (DateTime)dataCell.Data;
        _ToDouble = date.ToOADate();
        return _ToDouble.Value;
      }
      if (dataType == typeof(string))
      {
        double.TryParse((string)dataCell.Data, out parsed);
        _ToDouble = parsed;
        return _ToDouble.Value;
      }
      _ToDouble = Convert.ToDouble(dataCell.Data);
      return _ToDouble.Value;
    }

    #region IsDisposed Members

    public bool IsDisposed
    {
      get { return _IsDisposed; }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Close runs before the flag is set; afterwards OIActions returns null and every action that
    /// was on the cell has been disposed.
    /// </summary>
    public void Dispose()
    {
      Close();
      _IsDisposed = true;
    }

    #endregion

    #region Close

    protected virtual void Close()
    {
      _Cell = null;
      _CellSet = null;
      // Disposes every attached action, including those that belong to other groups sharing this
      // cell.
      foreach (TOIActionEmpty act in _OIActions)
      {
        act.Dispose();
      }
      _OIActions.Clear();
      _OIActions = null;
      _SpanData = null;
      _ToDouble = null;
    }

    #endregion

    public override string ToString()
    {
      return Cell.Value;
    }
  }

  public class TConditionalPerformedActionsList : List<TConditionalAction>, IXmlSerializable
  {
    #region IXmlSerializable Members

    XmlSchema IXmlSerializable.GetSchema()
    {
      return null;
    }

    /// <summary>
    /// Expects the reader to be on the first "item" element or on an empty element; on any other
    /// element the list stays empty and the reader does not move. Each item is unwrapped,
    /// deserialized with the TConditionalAction serializer and added; the loop stops at the first
    /// end element and leaves it unread.
    /// </summary>
    void IXmlSerializable.ReadXml(XmlReader reader)
    {
      Clear();
      XmlSerializer ser = TxmlSerializator.GetXmlSerializer(typeof(TConditionalAction));
      if (reader.IsEmptyElement)
      {
        reader.Skip();
        return;
      }
      if (reader.Name != "item")
        return;
      while (reader.NodeType != XmlNodeType.EndElement)
      {
        reader.ReadStartElement("item");
        TConditionalAction current = (TConditionalAction)ser.Deserialize(reader);
        reader.ReadEndElement();
        // Skips whitespace so the loop test sees the next item or the closing element.
        reader.MoveToContent();
        Add(current);
      }
    }

    /// <summary>
    /// Wraps each group in an "item" element, which is the shape ReadXml reads back.
    /// </summary>
    void IXmlSerializable.WriteXml(XmlWriter writer)
    {
      XmlSerializer ser = TxmlSerializator.GetXmlSerializer(typeof(TConditionalAction));
      foreach (TConditionalAction item in this)
      {
        writer.WriteStartElement("item");
        ser.Serialize(writer, item);
        writer.WriteEndElement();
      }
    }

    #endregion
  }

  public class TConditionalAction : IXmlSerializable, IIsDisposable, IDisposable
  {
    /// <summary>
    /// Grid area in columns and rows that the group covers; it stays empty when the parameterless
    /// constructor is used.
    /// </summary>
    private Rectangle _Rect;
    private List<TOICell> _cells;
    private List<TOIActionEmpty> _acts;
    private TActionMakerEmpty _ActionMaker;
    private TActionMakerStats _ActionMakerStat;
    private TConditionalCommand _Command;
    private string _Description;
    private bool _IsDisposed = false;

    public TConditionalCommand Command 
    {
      get { return _Command; }
      set { _Command = value; }
    }

    /// <summary>
    /// The cast of ActionMaker is cached once it is non-null, so assigning a different ActionMaker
    /// later does not refresh it; a null cast is retried on each read.
    /// </summary>
    internal TActionMakerStats ActionMakerStat
    {
      get
      {
        if (_ActionMakerStat == null)
        {
          _ActionMakerStat = _ActionMaker as TActionMakerStats;
        }
        return _ActionMakerStat;
      }
    }

    internal TActionMakerEmpty ActionMaker 
    {
      get { return _ActionMaker; }
      set { _ActionMaker = value; }
    }

    internal List<TOIActionEmpty> Actions
    {
      get
      {
        return _acts;
      }
    }

    internal List<TOICell> Cells
    {
      get
      {
        return _cells;
      }
    }

    /// <summary>
    /// Starts with empty cell and action lists and a new command; Rect stays empty.
    /// </summary>
    public TConditionalAction()
    {
      _cells = new List<TOICell>();
      _acts = new List<TOIActionEmpty>();
      _Command = new TConditionalCommand();
    }

    public TConditionalAction(Rectangle ARect) : this()
    {
      _Rect = ARect;
    }

    internal void Add(TOICell ACell)
    {
      _cells.Add(ACell);
    }

    public string Description
    {
      get { return _Description; }
      set { _Description = value; }
    }

    public Rectangle Rect 
    {
      get { return _Rect; }
      set { _Rect = value; }
    }

    public override string ToString()
    {
      return _Description;
    }

    #region IXmlSerializable Members

    XmlSchema IXmlSerializable.GetSchema()
    {
      return null;
    }

    /// <summary>
    /// Accepts an element named after the runtime type (so a subclass uses its own name) or a
    /// "TConditionalPerformedActions" element. It then fills this instance through TxmlSerializator
    /// and consumes the matching end element.
    /// </summary>
    void IXmlSerializable.ReadXml(XmlReader reader)
    {
      string MyName = this.GetType().Name;
      if (MyName == reader.Name)
      {
        reader.ReadStartElement(MyName);
      }
      else
      {
        reader.ReadStartElement("TConditionalPerformedActions");
      }
      TxmlSerializator.DeSerialize(reader, this);
      reader.ReadEndElement();
    }

    void IXmlSerializable.WriteXml(XmlWriter writer)
    {
      TxmlSerializator.Serialize(writer, this);
    }

    #endregion

    #region IsDisposed Members

    public bool IsDisposed
    {
      get { return _IsDisposed; }
    }

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
      Close();
      _IsDisposed = true;
    }

    #endregion

    #region Close

    /// <summary>
    /// Detaches this group from its cells without disposing them. Cells holding one action or none
    /// are skipped; from each of the others only the first action whose Parent is this group is
    /// removed, and that action is not disposed.
    /// </summary>
    protected virtual void Close()
    {
      _ActionMaker = null;
      _acts = null;
      foreach (TOICell cell in _cells)
      {
        if (!cell.IsDisposed)
        {
          if (cell.OIActions.Count <= 1)
            continue;
          TOIActionEmpty OIAction = null;
          foreach (TOIActionEmpty oiact in cell.OIActions)
          {
            if (ReferenceEquals(oiact.Parent, this))
            {
              OIAction = oiact;
              break;
            }
          }
          if (OIAction != null)
            cell.OIActions.Remove(OIAction);
        }
      }
      _cells.Clear();
      _cells = null;
    }

    #endregion
  }
}
