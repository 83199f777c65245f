  /*
   * Holds part of the OLAP grid control: a session-state container that saves and restores the
   * whole grid, a context-menu builder for member cells, a properties submenu helper, an editing
   * flag kept in ViewState, and a key/index comparer. SessionStateData.Init serializes the grid
   * with its IStreamedObject writer, deflate-compresses the bytes into an in-memory stream and
   * records the cube control's ID and the uncompressed length. Restore later finds that cube on
   * the page, decompresses into a buffer sized from the stored length and reads the grid back.
   * Init must therefore run before WriteStream or Restore, since both rely on the stream it fills.
   * Menu items carry pipe-separated command strings that hold the clicked cell's column and row.
   */
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.IO;
  using System.Drawing.Design;
  using System.Runtime.CompilerServices;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.HtmlControls;
  using System.Web.UI.WebControls;
  using System.Web.Caching;
  using System.Xml.Serialization;
  using SydeMex.CyriTia.Common;
  using System.ComponentModel;
  
  namespace SydeMex.CyriTia.Web {
  
      /// <summary>
      /// <b>TOLAPGridGeneric</b> is a component used to display the multidimensional data in a tabular representation
      /// </summary>
      /// <remarks>
      /// <para><b>TOLAPGridGeneric</b> is a component used to display the multidimensional data in a tabular representation.
      /// <b>TOLAPGridGeneric</b> displays the results of the query or the complex analytical data calculation. The performance
      /// of a component is high and does not depend on the amount of data being calculated (since the data stays inside the
      /// <b>OLAP server</b> - see the "Technical overview" section).<br></br>
      /// <a href="demo://TGrid$TOLAPGrid types of reports$TCyriTia introduction$Creating a report using CyriTia">Learn more</a></para>
      /// </remarks>
      /// <example>
      /// <para>This is an example of a simple report template which shows the data from the Sales cube (extracted from Foodmart, 
      /// the common sample database). The structure is Quarter &gt; Country &gt; State.</para>
      /// <code>
      /// example:OLAPGridExample
      /// </code>
      /// </example>
      public abstract partial class TOLAPGridGeneric : TCustomOLAPGrid
      {
          /// <exclude/>
          internal static StoredImagesProvider images = new StoredImagesProvider();

          /// <summary>
          /// Makes the protected static hex decoder of XmlSerializationReader callable through
          /// DecodeBytes, so a hex string becomes a byte array. The two overrides are empty only
          /// because the base class declares them abstract.
          /// </summary>
          internal class MyXmlSerializationReader : XmlSerializationReader
          {
              public byte[] DecodeBytes(string s)
              {
                  return XmlSerializationReader.ToByteArrayHex(s);
              }

              protected override void InitCallbacks()
              {
              }

              protected override void InitIDs()
              {
              }
          }

          [Serializable]
          internal partial class SessionStateData : IStreamedObject
          {
              /// <summary>
              /// Holds the deflate-compressed grid stream, the ID used to find the cube control
              /// again, and the uncompressed byte count that Restore needs to size its buffer.
              /// </summary>
              MemoryStream ms;
              string CubeID;
              int length;

              /// <summary>
              /// Gives the cube a chance to store its own session data first, then writes the grid
              /// into a temporary buffer and compresses that buffer into ms. For example, if the
              /// grid writes 10000 bytes, length becomes 10000 and ms holds the compressed form of
              /// those bytes.
              /// </summary>
              internal void Init(TOLAPGridGeneric grid)
              {
                  var cube = grid.Cube;
                  if (cube != null)
                      cube.InitSessionData(grid);

                  // An empty ID is stored when there is no cube, and Restore then searches for a
                  // control with that empty ID.
                  CubeID = grid.Cube != null ? grid.Cube.ID : "";

                  var buf = new MemoryStream();
                  var bw = new BinaryWriter(buf);
                  ((IStreamedObject)grid).WriteStream(bw, null);

                  // Convert.ToInt32 throws OverflowException if the serialized grid were larger
                  // than int.MaxValue bytes.
                  length = Convert.ToInt32(buf.Length);

                  // ToArray copies the bytes, so the reference to the temporary stream is dropped
                  // right after.
                  var bb = buf.ToArray();
                  buf = null;

                  this.ms = new MemoryStream();
                  // The third argument (leaveOpen = true) keeps ms open when the deflate stream is
                  // closed, so ms can still be written out and rewound later.
                  var ds = new System.IO.Compression.DeflateStream(ms, System.IO.Compression.CompressionMode.Compress,
                                                                   true);
                  ds.Write(bb, 0, bb.Length);
                  ds.Flush();
                  // Closing the deflate stream writes its final block. Without this call the
                  // compressed data in ms would be incomplete.
                  ds.Close();
              }

              /// <summary>
              /// Reads the stream to its end in 4096-byte requests, each placed at the current
              /// offset. Every request needs buffer.Length &gt;= offset + 4096, including the last
              /// request, which returns 0, so the caller must leave 4096 spare bytes past the data.
              /// totalCount always equals offset. Restore ignores the returned value.
              /// </summary>
              private int ReadAllBytesFromStream(Stream stream, byte[] buffer)
              {
                  int offset = 0;
                  int totalCount = 0;
                  const int bufferLen = 4096;
                  while (true)
                  {

                      int bytesRead = stream.Read(buffer, offset, bufferLen);
                      if (bytesRead == 0)
                      {
                          break;
                      }
                      offset += bytesRead;
                      totalCount += bytesRead;
                  }
                  return totalCount;
              }

              /// <summary>
              /// Rebuilds the grid from the saved state. It returns early, leaving IsRestored
              /// false, when the cube cannot be found or its metadata no longer matches. A
              /// successful run sets IsRestored, so later calls do nothing.
              /// </summary>
              internal void Restore(TOLAPGridGeneric grid)
              {
                  if (grid.IsRestored)
                      return;

                  // Looks for the cube among the page's controls first, then falls back to a
                  // recursive search from the grid's own lookup helper.
                  TCyriTia cube = (TCyriTia)grid.Page.FindControl(CubeID);
                  if (cube == null)
                      cube = grid.FindControlRecursive(null, CubeID) as TCyriTia;

                  // Without a cube there is nothing to bind the grid data to, so the grid stays
                  // unrestored.
                  if (cube == null)
                      return;

                  // The cube is restored and attached before the grid's stream is read. The
                  // metadata check below then compares against the restored cube.
                  cube.RestoreCube();
                  grid.Cube = cube;

                  // BeginUpdate is paired with EndUpdate in the finally block, so the update is
                  // closed on the reconnect return and on exceptions too.
                  grid.BeginUpdate();
                  try
                  {
                      // Init left ms positioned at its end, so it has to be rewound before it is
                      // decompressed.
                      ms.Position = 0;

                      var ds = new System.IO.Compression.DeflateStream(ms, System.IO.Compression.CompressionMode.Decompress);
                      // The 4096 extra bytes satisfy ReadAllBytesFromStream's requirement. With
                      // length 10000 the buffer is 14096 bytes, and the final zero-length read
                      // lands at offset 10000. The grid reader consumes only what it needs, so the
                      // trailing zeros are never read.
                      var bb = new byte[length + 4096];
                      ReadAllBytesFromStream(ds, bb);
                      var ms2 = new MemoryStream(bb);

                      ms2.Position = 0;
                      var br = new BinaryReader(ms2);
                      ((IStreamedObject)grid).ReadStream(br, null);

                      // If the grid was saved against different cube metadata, the grid reconnects
                      // instead, and the relinking below is skipped.
                      if (grid.FMetadataGuid != grid.Cube.FMetadataGuid)
                      {
                          grid.DoReconnect();
                          return;
                      }

                      // Points the deserialized layout and cell set back at this grid instance
                      // before the cell set finishes its own restore.
                      grid.FLayout.fGrid = grid;
                      if (grid.FCellSet != null)
                      {
                          grid.FCellSet.FGrid = grid;
                          grid.FCellSet.RestoreAfterSerialization(grid);
                      }
                      grid.FActive = cube.Active;

                      if (grid.FCellSet != null)
                      {
                          // A non-negative FValueSortedColumn means a value sort was saved. The
                          // cell set is rebuilt first and then the sort column is reassigned, so
                          // the sort is applied again to the rebuilt data.
                          int i = grid.CellSet.FValueSortedColumn;
                          if (i >= 0)
                          {
                              grid.CellSet.Rebuild();
                              grid.CellSet.ValueSortedColumn = i;
                          }
                      }
                      // Set only after every step has succeeded, so the early returns above leave
                      // the grid marked as not restored.
                      grid.IsRestored = true;
                  }
                  finally
                  {
                      grid.EndUpdate();
                  }
              }

              #region IStreamedObject Members

              /// <summary>
              /// Writes the state as a tag sequence: the compressed stream, then the cube ID, then
              /// the uncompressed length, closed by an end tag. Anything that reads this state has
              /// to follow the same tag order.
              /// </summary>
              void IStreamedObject.WriteStream(BinaryWriter writer, object options)
              {
                  TStreamUtils.WriteTag(writer, Tags.tgASPGridSessionState);
                  TStreamUtils.WriteStream(writer, ms, Tags.tgASPGridSessionState_Stream);
                  TStreamUtils.WriteTag(writer, Tags.tgASPGridSessionState_CubeId);
                  TStreamUtils.WriteString(writer, CubeID);
                  TStreamUtils.WriteTag(writer, Tags.tgASPGridSessionState_Length);
                  TStreamUtils.WriteInt32(writer, length);
                  TStreamUtils.WriteTag(writer, Tags.tgASPGridSessionState_EOT);
              }
              #endregion
          }

          [Category("Behavior"), DefaultValue(false),
          Description("If True, then for the data cells the item appears in the context menu, which allows editing a value of the current cell")]
          public bool AllowEditing
          {
              // The flag is just the presence of the key. Assigning false removes the key instead
              // of storing false, which matches DefaultValue(false) for an absent entry.
              get { return ViewState["AllowEditing"] != null; }
              set
              {
                  if (value)
                      this.ViewState["AllowEditing"] = true;
                  else
                      this.ViewState.Remove("AllowEditing");
              }
          }

          /// <summary>
          /// Fills the shared mnu menu for a member cell in a fixed order. It adds
          /// calculated-member edit/delete, URL cube actions, drill commands, then hide,
          /// top/bottom, properties and filter items, then the comment item, and finally grouping
          /// items. Server commands have the form "verb|...|column|row". The client calls
          /// customThreshold receives row before column, while modifyComment, createGroup and
          /// renameGroup receive cellID.
          /// </summary>
          [MethodImpl(MethodImplOptions.NoInlining)]
          private void RenderMemberPopup(IMemberCell mc)
          {
              // Identifies the cell as "column|row". For example, StartColumn 3 and StartRow 7
              // give "3|7".
              string cellID = mc.StartColumn.ToString() + '|' + mc.StartRow.ToString();
              TPossibleDrillActions pda = mc.PossibleDrillActions;
              TGenericMenuItem menuItem = null;
              // Only calculated members with a non-empty expression get the edit and delete items.
              // Their commands carry the level's and the member's unique names instead of cell
              // coordinates.
              if (mc.Member is TCalculatedMember)
              {
                  var cm = (TCalculatedMember)mc.Member;
                  if (!string.IsNullOrEmpty(cm.Expression))
                  {
                      menuItem = new TGenericMenuItem(TGenericMenuActionType.ShowDialog, RadarUtils.GetResStr("rsEditCalcMember", fPreferredLang), ImageUrl("Member_edit.gif"), "editcalculatedmember|" + cm.Level.UniqueName + "|" + cm.UniqueName);
                      mnu.Add(menuItem);
                      menuItem = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rsDeleteCalcMember", fPreferredLang), ImageUrl("Member_delete.gif"), "deletecalculatedmember|" + cm.Level.UniqueName + "|" + cm.UniqueName);
                      mnu.Add(menuItem);
                  }
              }

              // Only URL-type cube actions become items, each opening its expression in a new
              // window through the "_blank" target.
              foreach (TCubeAction extension in mc.CubeActions)
              {
                  if (extension.ActionType == TCubeActionType.caURL)
                  {
                      menuItem = new TGenericMenuItem(TGenericMenuActionType.RedirectTo, extension.Caption, "", extension.Expression);
                      menuItem.TargetPage = "_blank";
                      mnu.Add(menuItem);
                  }
              }

              // menuItem is non-null only if an item was added above, so the separator appears
              // only after a non-empty section.
              if (menuItem != null)
                  mnu.AddSeparator();
  
              // Drill commands are "drill|letter|column|row", with a different letter (c, p, l, h)
              // for each drill kind allowed by the cell's PossibleDrillActions flags.
              if (AllowDrilling)
              {
                  if ((pda & TPossibleDrillActions.esCollapsed) == TPossibleDrillActions.esCollapsed)
                  {
                      menuItem = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("repDrillUp", fPreferredLang), "", "drill" + "|" + "c" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      mnu.Add(menuItem);
                  }
                  if ((pda & TPossibleDrillActions.esParentChild) == TPossibleDrillActions.esParentChild)
                  {
                      menuItem = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("repDrillChildren", fPreferredLang), "", "drill" + "|" + "p" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      mnu.Add(menuItem);
                  }
                  if ((pda & TPossibleDrillActions.esNextLevel) == TPossibleDrillActions.esNextLevel)
                  {
                      menuItem = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("repDrillLevel", fPreferredLang), "", "drill" + "|" + "l" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      // The next-level item is created but added only when drilling to the next
                      // hierarchy is not also possible. When both flags are set, only the
                      // hierarchy item is shown.
                      if ((pda & TPossibleDrillActions.esNextHierarchy) != TPossibleDrillActions.esNextHierarchy)
                          mnu.Add(menuItem);
                  }
                  if ((pda & TPossibleDrillActions.esNextHierarchy) == TPossibleDrillActions.esNextHierarchy)
                  {
                      menuItem = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("repDrillHierarchy", fPreferredLang), "", "drill" + "|" + "h" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      mnu.Add(menuItem);
                  }
                  // This separator is added whenever drilling is allowed, even if no drill flag
                  // matched.
                  mnu.AddSeparator();
              }
  
              // Hide items refer to the clicked cell by coordinates, and their action is
              // RefreshAll rather than RefreshData.
              if (mc.Member.Level.Hierarchy.AllowFilter)
              {
                  menuItem = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, RadarUtils.GetResStr("repHideMember", fPreferredLang), ImageUrl("HideThis.gif"), "hidethis" + "|" + mc.StartColumn + "|" + mc.StartRow);
                  mnu.Add(menuItem);
                  menuItem = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, RadarUtils.GetResStr("repHideExcept", fPreferredLang), ImageUrl("HideExcept.gif"), "hideexcept" + "|" + mc.StartColumn + "|" + mc.StartRow);
                  mnu.Add(menuItem);
                  menuItem = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, RadarUtils.GetResStr("repHideMembersAbove", fPreferredLang), ImageUrl("HideAbove.gif"), "hideabove" + "|" + mc.StartColumn + "|" + mc.StartRow);
                  mnu.Add(menuItem);
                  menuItem = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, RadarUtils.GetResStr("repHideMembersBelow", fPreferredLang), ImageUrl("HideBelow.gif"), "hidebelow" + "|" + mc.StartColumn + "|" + mc.StartRow);
                  mnu.Add(menuItem);
                  // The top/bottom submenus are built only when IsFilterAllowed returns false for
                  // a first-ten value filter and the cell set is in cmGrid mode.
                  if (!Cube.IsFilterAllowed(new TFilter(null,
                                     TOLAPFilterType.ftOnValue,
                                     null,
                                     TOLAPFilterCondition.fcFirstTen, "0", "0")) &&
                      (this.CellsetMode == TCellsetMode.cmGrid))
                  {
                      menuItem = new TGenericMenuItem(RadarUtils.GetResStr("repShowOnlyTop", fPreferredLang));
                      mnu.Add(menuItem);

                      TGenericMenuItem item;
                      // Fixed thresholds are sent as "showtop|N|column|row", with counts 1, 3, 5
                      // and 10 and percentages 10% to 75%. For example, choosing 5 on the cell at
                      // column 2, row 4 sends "showtop|5|2|4".
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "1", "", "showtop" + "|" + "1" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "3", "", "showtop" + "|" + "3" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "5", "", "showtop" + "|" + "5" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "10", "", "showtop" + "|" + "10" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      menuItem.ChildItems.AddSeparator();
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "10%", "", "showtop" + "|" + "10%" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "25%", "", "showtop" + "|" + "25%" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "50%", "", "showtop" + "|" + "50%" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "75%", "", "showtop" + "|" + "75%" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      // The "Other" item asks the client for a custom threshold. It passes the
                      // prompt texts, the "showtop" verb, then row and column in that order.
                      item = new TGenericMenuItem(TGenericMenuActionType.RedirectTo, RadarUtils.GetResStr("repOther", fPreferredLang), "",
                          "javascript:$find('" + this.ClientID + "').customThreshold('" + RadarUtils.GetResStr("repShowOnlyTop", fPreferredLang) + "','" +
                              RadarUtils.GetResStr("repOtherPrompt", fPreferredLang) + "','" + "showtop" + "','" + mc.StartRow + "','" +
                              mc.StartColumn + "')");
                      menuItem.ChildItems.Add(item);

                      mnu.AddSeparator();
                      menuItem = new TGenericMenuItem(RadarUtils.GetResStr("repShowOnlyBottom", fPreferredLang));
                      mnu.Add(menuItem);

                      // Mirrors the top submenu, using the "showbottom" verb and the bottom
                      // prompt.
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "1", "", "showbottom" + "|" + "1" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "3", "", "showbottom" + "|" + "3" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "5", "", "showbottom" + "|" + "5" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "10", "", "showbottom" + "|" + "10" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      menuItem.ChildItems.AddSeparator();
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "10%", "", "showbottom" + "|" + "10%" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "25%", "", "showbottom" + "|" + "25%" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "50%", "", "showbottom" + "|" + "50%" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, "75%", "", "showbottom" + "|" + "75%" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RedirectTo, RadarUtils.GetResStr("repOther", fPreferredLang), "",
                              "javascript:$find('" + this.ClientID + "').customThreshold('" + RadarUtils.GetResStr("repShowOnlyBottom", fPreferredLang) + "','" +
                              RadarUtils.GetResStr("repOtherPrompt", fPreferredLang) + "','" + "showbottom" + "','" + mc.StartRow + "','" +
                              mc.StartColumn + "')");
                      menuItem.ChildItems.Add(item);
                  }
                  // FillPropertiesMenu reads level.CubeLevel.InfoAttributes, so it is called only
                  // when the member, its level and the cube level all exist.
                  if (mc.Member != null && mc.Member.Level != null && mc.Member.Level.CubeLevel != null)
                  {
                      FillPropertiesMenu(mc.Member.Level, mnu);
                  }
                  // The filter menu is added for every filterable hierarchy, whether or not the
                  // top/bottom or properties items were added.
                  FillFilterMenu(mnu, mc.Member.Level, null, null, "");
              }
              mnu.AddSeparator();

              // The existing comment is escaped with JsStringLiteral before it is embedded in the
              // quoted client call. The resource prompt is inserted without escaping.
              string onclick = "javascript:$find('" + this.ClientID + "').modifyComment('" + cellID + "','" + RadarUtils.GetResStr("rsCommentCellPrompt", fPreferredLang) + "','" + JsStringLiteral(mc.Comment) + "')";
              menuItem = new TGenericMenuItem(TGenericMenuActionType.RedirectTo, RadarUtils.GetResStr("rsCommentCell", fPreferredLang), ImageUrl("EditComment.gif"), onclick);
              mnu.Add(menuItem);

              // Grouping items appear only for hierarchies that allow regrouping. "Create new
              // group" is always offered there.
              if (mc.Member.Level.Hierarchy.AllowRegroup)
              {
                  // Lists the groups available for the member's parent. An empty list suppresses
                  // every move-to-group submenu.
                  IList<TGroupMember> groups = mc.Member.Level.CreateGroupList(mc.Member.Parent);
                  onclick = "javascript:$find('" + this.ClientID + "').createGroup('" + cellID + "','" + RadarUtils.GetResStr("repEnterGroupName", fPreferredLang)
                      + "','" + RadarUtils.GetResStr("repNewGroupName", fPreferredLang) + "')";
                  menuItem = new TGenericMenuItem(TGenericMenuActionType.RedirectTo, RadarUtils.GetResStr("repCreateNewGroup", fPreferredLang), ImageUrl("NewGroup.gif"), onclick);
                  mnu.Add(menuItem);

                  if (groups.Count > 0)
                  {
                      // Group members cannot be moved into groups. "Move this" and "move all"
                      // apply only to common members, while "except" and "below" apply to any
                      // non-group member. Each group becomes a child item whose command carries
                      // the group's unique name.
                      if (mc.Member.MemberType != TMemberType.mtGroup)
                      {
                          if (mc.Member.MemberType == TMemberType.mtCommon)
                          {
                              menuItem = new TGenericMenuItem(RadarUtils.GetResStr("repMoveMemberToGroup", fPreferredLang));
                              menuItem.ImageUrl = ImageUrl("GroupThis.gif");
                              mnu.Add(menuItem);
                              foreach (TGroupMember gr in groups)
                              {
                                  TGenericMenuItem item = new TGenericMenuItem(TGenericMenuActionType.RefreshData,
                                      gr.DisplayName, "", "groupthis" + "|" + gr.UniqueName + "|" + mc.StartColumn + "|" + mc.StartRow);
                                  menuItem.ChildItems.Add(item);
                              }
                          }
                          menuItem = new TGenericMenuItem(RadarUtils.GetResStr("repMoveExceptToGroup", fPreferredLang));
                          menuItem.ImageUrl = ImageUrl("GroupExcept.gif");
                          mnu.Add(menuItem);

                          foreach (TGroupMember gr in groups)
                          {
                              TGenericMenuItem item = new TGenericMenuItem(TGenericMenuActionType.RefreshData,
                                  gr.DisplayName, "", "groupexcept" + "|" + gr.UniqueName + "|" + mc.StartColumn + "|" + mc.StartRow);
                              menuItem.ChildItems.Add(item);
                          }

                          menuItem = new TGenericMenuItem(RadarUtils.GetResStr("repMoveBelowToGroup", fPreferredLang));
                          menuItem.ImageUrl = ImageUrl("GroupBelowThis.gif");
                          mnu.Add(menuItem);

                          foreach (TGroupMember gr in groups)
                          {
                              TGenericMenuItem item = new TGenericMenuItem(TGenericMenuActionType.RefreshData,
                                  gr.DisplayName, "", "groupbelow" + "|" + gr.UniqueName + "|" + mc.StartColumn + "|" + mc.StartRow);
                              menuItem.ChildItems.Add(item);
                          }

                          if (mc.Member.MemberType == TMemberType.mtCommon)
                          {
                              menuItem = new TGenericMenuItem(RadarUtils.GetResStr("repMoveAllToGroup", fPreferredLang));
                              menuItem.ImageUrl = ImageUrl("GroupAll.gif");
                              mnu.Add(menuItem);
                              foreach (TGroupMember gr in groups)
                              {
                                  TGenericMenuItem item = new TGenericMenuItem(TGenericMenuActionType.RefreshData,
                                      gr.DisplayName, "", "groupall" + "|" + gr.UniqueName + "|" + mc.StartColumn + "|" + mc.StartRow);
                                  menuItem.ChildItems.Add(item);
                              }
                          }

                      }
                  }
                  // On a group cell, delete is offered only when the group is Deleteable, while
                  // clear and rename are always offered. The rename prompt is pre-filled with the
                  // escaped current display name.
                  if (mc.Member.MemberType == TMemberType.mtGroup)
                  {
                      TGroupMember group = mc.Member as TGroupMember;
                      if (group.Deleteable)
                      {
                          menuItem = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("repDeleteGroup", fPreferredLang),
                                  ImageUrl("DeleteGroup.gif"), "deletegroup" + "|" + mc.StartColumn + "|" + mc.StartRow);
                          mnu.Add(menuItem);
                      }

                      menuItem = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("repClearGroup", fPreferredLang),
                                  ImageUrl("ClearGroup.gif"), "cleargroup" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      mnu.Add(menuItem);

                      onclick = "javascript:$find('" + this.ClientID + "').renameGroup('" + cellID + "','" + RadarUtils.GetResStr("repEnterGroupName", fPreferredLang)
                          + "','" + JsStringLiteral(group.DisplayName) + "')";
                      menuItem = new TGenericMenuItem(TGenericMenuActionType.RedirectTo, RadarUtils.GetResStr("repRenameGroup", fPreferredLang), ImageUrl("RenameGroup.gif"), onclick);
                      mnu.Add(menuItem);
                  }
                  // A member whose parent is a group can be taken back out of that group with
                  // "ungroupthis".
                  if (mc.Member.Parent != null && mc.Member.Parent.MemberType == TMemberType.mtGroup)
                  {
                      menuItem = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("repMoveFromGroup", fPreferredLang),
                          "", "ungroupthis" + "|" + mc.StartColumn + "|" + mc.StartRow);
                      mnu.Add(menuItem);
                  }
              }
          }
  
          private static string JsStringLiteral(string s)
          {
              return HttpUtility.JavaScriptStringEncode(s).Replace("%", "\\u0025");
          }

          /// <summary>
          /// Event handler that only records that page initialization has finished, by setting
          /// _initCompleted.
          /// </summary>
          private void PageInitCompleted(object sender, EventArgs e) {
            this._initCompleted = true;
          }

          /// <summary>
          /// Returns null here. Derived grids can override it to supply per-cell drawing arguments.
          /// </summary>
          [MethodImpl(MethodImplOptions.NoInlining)]
          internal virtual DrawCellEventArgs OnDrawCell(ICell cell)
          {
              return null;
          }

          /// <summary>
          /// Adds two submenus for a level's info attributes, one for showing them in the report
          /// and one for showing them in tooltips. "Show all" and "hide all" appear only when there
          /// is more than one attribute. Each attribute item's boolean argument is true when its
          /// current display mode matches that submenu. With no attributes nothing is added, not
          /// even the separator.
          /// </summary>
          [MethodImpl(MethodImplOptions.NoInlining)]
          private void FillPropertiesMenu(TLevel level, TGenericMenu mnu)
          {
              TInfoAttributes fInfoAttributes = level.CubeLevel.InfoAttributes;
              if (fInfoAttributes.Count > 0)
              {
                  mnu.AddSeparator();
                  TGenericMenuItem item;
                  TGenericMenuItem menuItem = new TGenericMenuItem(RadarUtils.GetResStr("rsShowPropertiesReport", fPreferredLang));
                  if (fInfoAttributes.Count > 1)
                  {
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rsShowAllProperties", fPreferredLang), "", "showinfos" + "|" + "showallinreport" + "|" + level.UniqueName);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rsHideAllProperties", fPreferredLang), "", "showinfos" + "|" + "hideallinreport" + "|" + level.UniqueName);
                      menuItem.ChildItems.Add(item);
                      menuItem.ChildItems.AddSeparator();
                  }
                  foreach (TInfoAttribute attr in fInfoAttributes)
                  {
                      // Report items identify the attribute by its FUniqueName, whereas the
                      // tooltip items below use its DisplayName.
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, attr.DisplayName, attr.DisplayMode == AttributeDispalyMode.AsColumn, "showinfos" + "|" + "showattrep" + "|" + level.UniqueName + "|" + attr.FUniqueName);
                      menuItem.ChildItems.Add(item);
                  }
                  mnu.Add(menuItem);

                  menuItem = new TGenericMenuItem(RadarUtils.GetResStr("rsShowPropertiesTooltip", fPreferredLang));
                  if (fInfoAttributes.Count > 1)
                  {
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rsShowAllProperties", fPreferredLang), "", "showinfos" + "|" + "showallintt" + "|" + level.UniqueName);
                      menuItem.ChildItems.Add(item);
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rsHideAllProperties", fPreferredLang), "", "showinfos" + "|" + "hideallintt" + "|" + level.UniqueName);
                      menuItem.ChildItems.Add(item);
                      menuItem.ChildItems.AddSeparator();
                  }
                  foreach (TInfoAttribute attr in fInfoAttributes)
                  {
                      item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, attr.DisplayName, attr.DisplayMode == AttributeDispalyMode.AsTooltip, "showinfos" + "|" + "showatttt" + "|" + level.UniqueName + "|" + attr.DisplayName);
                      menuItem.ChildItems.Add(item);
                  }
                  mnu.Add(menuItem);
              }
          }
         
          [MethodImpl(MethodImplOptions.NoInlining)]
          protected override void OnPreRender(EventArgs e)
          {
              // Measures are initialized before the base pre-render runs, so they are ready for
              // whatever that pass renders.
              Measures.InitMeasures();
              base.OnPreRender(e);
          }

          /// <exclude/>
          internal class KeyIndexComparer : Comparer<KeyValuePair<object, int>>
          {
              /// <exclude/>
              public override int Compare(KeyValuePair<object, int> x, KeyValuePair<object, int> y)
              {
                  // Orders pairs by key, breaking ties by the int value in ascending order. For
                  // example, ("a", 3) compared with ("a", 1) returns 1. The key of x must
                  // implement IComparable, otherwise c is null and CompareTo throws
                  // NullReferenceException.
                  var c = x.Key as IComparable;
                  var res = c.CompareTo(y.Key);
                  if (res != 0)
                      return res;

                  if (x.Value < y.Value)
                      return -1;

                  if (x.Value > y.Value)
                      return 1;

                  return 0;
              }
          }

      }
  }
